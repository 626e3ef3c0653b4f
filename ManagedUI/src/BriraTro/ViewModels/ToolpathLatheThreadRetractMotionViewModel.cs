/*
 * Edits a lathe thread retract motion through three editors: the retract method, a feed rate value
 * and the unit the feed rate is defined by. It also exposes the list of every FeedRateUnit value.
 * The constructor wraps two sub-models reached through the native model pointer in the nested
 * editor classes. It creates a standalone double editor for the feed rate and registers a
 * destroyer right after each editor is built. Each destroyer clears its field, raises
 * PropertyChanged and then disposes the old editor. The enums near the end supply the unit and
 * method values.
 */
using System.Collections.Generic;

namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadRetractMotionViewModel : ManagedUI.Interop.RetractMotionModelBase
    {
        #region Fields

        private bool m_IsDisposed;

        /// <summary>
        /// Wraps the native RetractUsing sub-model. It is null once its destroyer has run.
        /// </summary>
        private EditableRetractMethodViewModel m_RetractUsing;

        private ManagedUI.Interop.EditableDoubleViewModel m_FeedRate;

        private EditableFeedRateUnitViewModel m_DefineFeedRateBy;

        /// <summary>
        /// Holds the array assigned in the constructor. It is exposed only as a sequence and
        /// replaced only through the private setter.
        /// </summary>
        private IEnumerable<FeedRateUnit> m_FeedRateUnits;

        #endregion

        /// <summary>
        /// Creates the editors over the host model's sub-models; the feed rate is a plain value.
        /// </summary>
        public unsafe ToolpathLatheThreadRetractMotionViewModel(IToolpathLatheThreadRetractMotion* pNativeModel) : base(pNativeModel)
        {
            // The native pointer is dereferenced here and again for DefineFeedRateBy, so
            // pNativeModel must be valid for the whole constructor. Each editor is registered for
            // destruction immediately after it is created.
            m_RetractUsing = new EditableRetractMethodViewModel(pNativeModel->RetractUsing);
            RegisterPropertyDestroyer(DestroyRetractUsingProperty);
            m_FeedRate = new ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyFeedRateProperty);
            m_DefineFeedRateBy = new EditableFeedRateUnitViewModel(pNativeModel->DefineFeedRateBy);
            RegisterPropertyDestroyer(DestroyDefineFeedRateByProperty);
            // Every feed rate unit is a choice.
            FeedRateUnits = (FeedRateUnit[])System.Enum.GetValues(typeof(FeedRateUnit));
        }

        #region Properties

        #region RetractUsing

        /// <summary>
        /// Returns null after its destroyer has run, so bindings must tolerate a null editor.
        /// </summary>
        public EditableRetractMethodViewModel RetractUsing => m_RetractUsing;

        /// <summary>
        /// Nulls the field before notifying, so a handler re-reading RetractUsing sees null. The
        /// editor is disposed only after the notification. The FeedRate and DefineFeedRateBy
        /// destroyers follow the same order.
        /// </summary>
        private void DestroyRetractUsingProperty()
        {
            m_InPropertyDestroyer = true;
            EditableRetractMethodViewModel viewModelToDispose = m_RetractUsing;
            m_RetractUsing = null;
            RaisePropertyChanged("RetractUsing");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region FeedRate

        public ManagedUI.Interop.EditableDoubleViewModel FeedRate => m_FeedRate;

        private void DestroyFeedRateProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_FeedRate;
            m_FeedRate = null;
            RaisePropertyChanged("FeedRate");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region DefineFeedRateBy

        public EditableFeedRateUnitViewModel DefineFeedRateBy => m_DefineFeedRateBy;

        private void DestroyDefineFeedRateByProperty()
        {
            m_InPropertyDestroyer = true;
            EditableFeedRateUnitViewModel viewModelToDispose = m_DefineFeedRateBy;
            m_DefineFeedRateBy = null;
            RaisePropertyChanged("DefineFeedRateBy");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region FeedRateUnits

        /// <summary>
        /// Filled once by the constructor with all FeedRateUnit values as Enum.GetValues returns
        /// them, sorted by underlying value. With the implicit values 0, 1 and 2 that order is
        /// UnitsPerRevolution, UnitsPerMinute, MicroUnits.
        /// </summary>
        public IEnumerable<FeedRateUnit> FeedRateUnits
        {
            get
            {
                return m_FeedRateUnits;
            }
            private set
            {
                // This is a reference comparison. Assigning the same array again raises nothing,
                // while a new array with identical contents still raises FeedRateUnits. The
                // constructor's assignment replaces null, so it raises once.
                if (m_FeedRateUnits != value)
                {
                    m_FeedRateUnits = value;
                    RaisePropertyChanged("FeedRateUnits");
                }
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Both branches pass the same disposing value to the base from inside finally, so the base
        /// call runs even if the flag update throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        #region Types

        /// <summary>
        /// Members take implicit values: UnitsPerRevolution 0, UnitsPerMinute 1, MicroUnits 2.
        /// Inserting or reordering members changes these numbers and the order of FeedRateUnits.
        /// </summary>
        public enum FeedRateUnit
        {
            UnitsPerRevolution,
            UnitsPerMinute,
            MicroUnits,
        }

        /// <summary>
        /// Implicit values are RapidMoves 0 and FeedRate 1. This FeedRate member is an enum value,
        /// unrelated to the FeedRate property above.
        /// </summary>
        public enum RetractMethod
        {
            RapidMoves,
            FeedRate,
        }

        #endregion

        #region BriraTro.ViewModels.ToolpathLatheThreadRetractMotionViewModel.EditableRetractMethodViewModel

        /// <summary>
        /// Wraps the native retract-method sub-model. Its behaviour comes from RetractMethodEditor,
        /// and this class only adds a disposed flag around the base Dispose.
        /// </summary>
        public class EditableRetractMethodViewModel : ManagedUI.Interop.RetractMethodEditor
        {
            #region Fields

            private bool m_IsDisposed;

            #endregion

            /// <summary>
            /// The pointer is handed straight to the base; nothing else is stored here.
            /// </summary>
            public unsafe EditableRetractMethodViewModel(IToolpathLatheThreadRetractMotion.IEditableRetractMethod* pNativeModel) : base(pNativeModel)
            {
            }

            #region Methods

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        if (!m_IsDisposed)
                        {
                            m_IsDisposed = true;
                        }
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }
                else
                {
                    try
                    {
                    }
                    finally
                    {
                        base.Dispose(false);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region BriraTro.ViewModels.ToolpathLatheThreadRetractMotionViewModel.EditableFeedRateUnitViewModel

        /// <summary>
        /// Same shape as EditableRetractMethodViewModel, but over the feed-rate-unit sub-model and
        /// FeedRateUnitEditor.
        /// </summary>
        public class EditableFeedRateUnitViewModel : ManagedUI.Interop.FeedRateUnitEditor
        {
            #region Fields

            private bool m_IsDisposed;

            #endregion

            public unsafe EditableFeedRateUnitViewModel(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
            {
            }

            #region Methods

            /// <summary>
            /// Like the outer class, it forwards both the disposing and the non-disposing call to
            /// the base from finally.
            /// </summary>
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        if (!m_IsDisposed)
                        {
                            m_IsDisposed = true;
                        }
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }
                else
                {
                    try
                    {
                    }
                    finally
                    {
                        base.Dispose(false);
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
