using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
    /// <summary>
    /// View model of the multistart settings of a lathe thread toolpath.
    /// </summary>
    public class ToolpathLatheThreadMultiStartViewModel : ThreadMultiStartModelWrapper
    {
        /// <summary>
        /// Guards the managed part of disposal so that a repeated Dispose call does not run it
        /// twice; the base class is still called every time.
        /// </summary>
        private bool m_IsDisposed;
        private ICommand m_EnumBeforeNextStartCommand;
        private ICommand m_EnumSetFirstStartAtCommand;
        private EditableIntViewModel m_NumberOfStarts;
        private EditableDoubleViewModel m_Pitch;
        private EditableDoubleViewModel m_Lead;
        private EditableStartActionViewModel m_BeforeNextStart;
        private EditableStartPointViewModel m_SetFirstStartAt;

        /// <summary>
        /// Creates the editors over the host model's sub-models; the counts and lengths are plain
        /// values. The two commands have no callbacks here; the host answers them.
        /// </summary>
        public unsafe ToolpathLatheThreadMultiStartViewModel(IToolpathLatheThreadMultiStart* pNativeModel) : base(pNativeModel)
        {
            m_NumberOfStarts = new EditableIntViewModel();
            RegisterPropertyDestroyer(DestroyNumberOfStartsProperty);
            m_Pitch = new EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyPitchProperty);
            m_Lead = new EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyLeadProperty);
            m_BeforeNextStart = new EditableStartActionViewModel(pNativeModel->BeforeNextStart);
            RegisterPropertyDestroyer(DestroyBeforeNextStartProperty);
            m_SetFirstStartAt = new EditableStartPointViewModel(pNativeModel->SetFirstStartAt);
            RegisterPropertyDestroyer(DestroySetFirstStartAtProperty);
            RegisterPropertyDestroyer(DestroyEnumBeforeNextStartCommandProperty);
            RegisterPropertyDestroyer(DestroyEnumSetFirstStartAtCommandProperty);
        }

        #region EnumBeforeNextStartCommand
        /// <summary>
        /// Gets the Command assigned to the long value.
        /// </summary>
        /// <value>The Command assigned to the long value.</value>
        [DisplayName("EnumBeforeNextStartCommand")]
        public ICommand EnumBeforeNextStartCommand
        {
            get { return m_EnumBeforeNextStartCommand; }
        }   // property EnumBeforeNextStartCommand

        /// <summary>
        /// Destroys the EnumBeforeNextStartCommand property.
        /// </summary>
        private void DestroyEnumBeforeNextStartCommandProperty()
        {
            // Set before the change notification so that listeners can tell a property is being
            // torn down rather than given a new value.
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_EnumBeforeNextStartCommand as IDisposable;
            m_EnumBeforeNextStartCommand = null;
            // Notify before disposing so that bindings drop the command while it is still usable;
            // after this event the getter returns null.
            RaisePropertyChanged("EnumBeforeNextStartCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            // Keeps this instance reachable until teardown finishes, so a finalizer cannot run in
            // the middle of it.
            GC.KeepAlive(this);
        }   // method DestroyEnumBeforeNextStartCommandProperty
        #endregion

        #region EnumSetFirstStartAtCommand
        /// <summary>
        /// Gets the Command assigned to the long value.
        /// </summary>
        /// <value>The Command assigned to the long value.</value>
        [DisplayName("EnumSetFirstStartAtCommand")]
        public ICommand EnumSetFirstStartAtCommand
        {
            get { return m_EnumSetFirstStartAtCommand; }
        }   // property EnumSetFirstStartAtCommand

        /// <summary>
        /// Destroys the EnumSetFirstStartAtCommand property.
        /// </summary>
        private void DestroyEnumSetFirstStartAtCommandProperty()
        {
            // Same order as the other destroyers: flag the teardown, clear the field, notify, then
            // dispose the old command.
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_EnumSetFirstStartAtCommand as IDisposable;
            m_EnumSetFirstStartAtCommand = null;
            RaisePropertyChanged("EnumSetFirstStartAtCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyEnumSetFirstStartAtCommandProperty
        #endregion

        #region NumberOfStarts
        public EditableIntViewModel NumberOfStarts => m_NumberOfStarts;

        /// <summary>
        /// Destroys the NumberOfStarts object property.
        /// </summary>
        private void DestroyNumberOfStartsProperty()
        {
            m_InPropertyDestroyer = true;
            // The old editor is held in a local because the field is cleared before the
            // notification is raised.
            EditableIntViewModel oldValue = m_NumberOfStarts;
            m_NumberOfStarts = null;
            // Listeners see null here, before the old editor is disposed, so no binding
            // reads a disposed object.
            RaisePropertyChanged("NumberOfStarts");

            if (oldValue != null)
            {
                ((IDisposable)oldValue).Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyNumberOfStartsProperty
        #endregion

        #region Pitch
        public EditableDoubleViewModel Pitch => m_Pitch;

        /// <summary>
        /// Destroys the Pitch object property.
        /// </summary>
        private void DestroyPitchProperty()
        {
            m_InPropertyDestroyer = true;
            // The old editor is held in a local because the field is cleared before the
            // notification is raised.
            EditableDoubleViewModel oldValue = m_Pitch;
            m_Pitch = null;
            RaisePropertyChanged("Pitch");

            if (oldValue != null)
            {
                ((IDisposable)oldValue).Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyPitchProperty
        #endregion

        #region Lead
        public EditableDoubleViewModel Lead => m_Lead;

        /// <summary>
        /// Destroys the Lead object property.
        /// </summary>
        private void DestroyLeadProperty()
        {
            m_InPropertyDestroyer = true;
            // The old editor is held in a local because the field is cleared before the
            // notification is raised.
            EditableDoubleViewModel oldValue = m_Lead;
            m_Lead = null;
            RaisePropertyChanged("Lead");

            if (oldValue != null)
            {
                ((IDisposable)oldValue).Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyLeadProperty
        #endregion

        #region BeforeNextStart
        public EditableStartActionViewModel BeforeNextStart => m_BeforeNextStart;

        /// <summary>
        /// Destroys the BeforeNextStart object property.
        /// </summary>
        private void DestroyBeforeNextStartProperty()
        {
            m_InPropertyDestroyer = true;
            // The old editor is held in a local because the field is cleared before the
            // notification is raised.
            EditableStartActionViewModel oldValue = m_BeforeNextStart;
            m_BeforeNextStart = null;
            RaisePropertyChanged("BeforeNextStart");

            if (oldValue != null)
            {
                ((IDisposable)oldValue).Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyBeforeNextStartProperty
        #endregion

        #region SetFirstStartAt
        public EditableStartPointViewModel SetFirstStartAt => m_SetFirstStartAt;

        /// <summary>
        /// Destroys the SetFirstStartAt object property.
        /// </summary>
        private void DestroySetFirstStartAtProperty()
        {
            m_InPropertyDestroyer = true;
            // The old editor is held in a local because the field is cleared before the
            // notification is raised.
            EditableStartPointViewModel oldValue = m_SetFirstStartAt;
            m_SetFirstStartAt = null;
            RaisePropertyChanged("SetFirstStartAt");

            if (oldValue != null)
            {
                ((IDisposable)oldValue).Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroySetFirstStartAtProperty
        #endregion

        #region Methods
        /// <summary>
        /// Called when an instance of this class is being disposed of.
        /// </summary>
        /// <remarks>Classes overriding this method should call their base classes since this method
        /// is not called by the finalizer.</remarks>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                        //Dispose of managed resources
                    }   // if
                }
                finally
                {
                    // Runs in a finally block so that the native model and observer owned by the
                    // base are released even if the managed cleanup throws.
                    base.Dispose(true);
                }
            }   // if (disposing)
            else
            {
                try
                {
                    //Dispose of unmanaged resources
                }
                finally
                {
                    // The finalizer path does nothing at this level and hands straight to the
                    // base.
                    base.Dispose(false);
                }
            }   // else (if not disposing)
        }   // method Dispose(bool)
        #endregion

        /// <summary>
        /// Editor for the action taken before the next start; its values correspond to StartAction.
        /// </summary>
        public class EditableStartActionViewModel : AssignableStartActionEditor
        {
            private bool m_IsDisposed;

            public unsafe EditableStartActionViewModel(IToolpathLatheThreadMultiStart.IEditableStartAction* pNativeModel) : base(pNativeModel)
            {
            }


            #region Methods
            /// <summary>
            /// Called when an instance of this class is being disposed of.
            /// </summary>
            /// <remarks>Classes overriding this method should call their base classes since this method
            /// is not called by the finalizer.</remarks>
            [HandleProcessCorruptedStateExceptions()]
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        if (!m_IsDisposed)
                        {
                            m_IsDisposed = true;
                            //Dispose of managed resources
                        }   // if
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }   // if (disposing)
                else
                {
                    try
                    {
                        //Dispose of unmanaged resources
                    }
                    finally
                    {
                        base.Dispose(false);
                    }
                }   // else (if not disposing)
            }   // method Dispose(bool)
            #endregion
        }   // class EditableStartActionViewModel

        /// <summary>
        /// Editor for where the first start lies; the enumeration it edits is StartPoint.
        /// </summary>
        public class EditableStartPointViewModel : EditableEnumValue2
        {
            private bool m_IsDisposed;

            public unsafe EditableStartPointViewModel(IToolpathLatheThreadMultiStart.IEditableStartPoint* pNativeModel) : base(pNativeModel)
            {
            }


            #region Methods
            /// <summary>
            /// Called when an instance of this class is being disposed of.
            /// </summary>
            /// <remarks>Classes overriding this method should call their base classes since this method
            /// is not called by the finalizer.</remarks>
            [HandleProcessCorruptedStateExceptions()]
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        if (!m_IsDisposed)
                        {
                            m_IsDisposed = true;
                            //Dispose of managed resources
                        }   // if
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }   // if (disposing)
                else
                {
                    try
                    {
                        //Dispose of unmanaged resources
                    }
                    finally
                    {
                        base.Dispose(false);
                    }
                }   // else (if not disposing)
            }   // method Dispose(bool)
            #endregion
        }   // class EditableStartPointViewModel

        /// <summary>
        /// The numeric values are fixed explicitly, so reordering these members does not change
        /// what they map to.
        /// </summary>
        public enum StartAction
        {
            Rough = 0,
            RoughAndFinish = 1,
            Alternate = 2
        }   // enumeration StartAction

        /// <summary>
        /// The numeric values are fixed explicitly, so reordering these members does not change
        /// what they map to.
        /// </summary>
        public enum StartPoint
        {
            Furthest = 0,
            Closest = 1
        }   // enumeration StartPoint
    }   // class ToolpathLatheThreadMultiStartViewModel
}   // namespace
