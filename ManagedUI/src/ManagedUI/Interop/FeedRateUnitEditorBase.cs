/*
 * Abstract editor surface for a feed-rate unit value: the value itself, state flags, standard and
 * recent value collections, and the enter and delete commands. It opens two NativeFeedRateObserver
 * records on the proxy the base constructor set up. Derived classes supply the mapping from a
 * native value to a collection entry through AddCollectionValue and RemoveCollectionValue.
 * Dispose(true) detaches and resets both observers first, then runs the base disposal, which fires
 * the destroyers and releases the model observer and handle. Only after that does it dispose the
 * two observer objects, recent before standard.
 */
using BriraTro.ViewModels;
using NativeLayout;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace ManagedUI.Interop
{
    /// <summary>
    /// The nq specifier shows the DebuggerDisplay string without surrounding quotes.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class FeedRateUnitEditorBase : EditableModelBase, IDisposable
    {
        #region Members

        /// <summary>
        /// Separate from the base class's private flag; it only guards ReleaseValueObservers.
        /// </summary>
        private bool m_IsDisposed = false;
        private ICommand m_EnterKeyCommand;
        private ICommand m_DeleteCommand;
        private ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit m_Value;
        private ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> m_StandardValues;
        private ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> m_RecentValues;
        private readonly NativeFeedRateObserver m_spStandardValuesObserver;
        private readonly NativeFeedRateObserver m_spRecentValuesObserver;

        #endregion

        /// <summary>
        /// Attaches the standard and recent value observers to the model's proxy. The value
        /// commands have no callbacks here; the host answers them.
        /// </summary>
        protected unsafe FeedRateUnitEditorBase(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
        {
            // The base constructor has already run, so m_pModelProxy holds the host pointer; both
            // observers are built from that same pointer.
            m_spStandardValuesObserver = new NativeFeedRateObserver(m_pModelProxy);
            m_spRecentValuesObserver = new NativeFeedRateObserver(m_pModelProxy);
            m_StandardValues = new ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit>();
            m_RecentValues = new ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit>();
            // Registered before any derived constructor body runs, so this destroyer fires ahead
            // of any that a derived class adds.
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        /// <summary>
        /// Each derived editor decides how the value behind the native pointer becomes a collection
        /// entry.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> collection, NativeFeedRateValue* spValue);

        protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> collection, NativeFeedRateValue* spValue);

        #region IDisposable Members

        /// <summary>
        /// Module1.DetachFeedRateUnitValuesObserver receives each observer's proxy pointer before reset clears it, so that call
        /// sees it while it is still held.
        /// </summary>
        private unsafe void ReleaseValueObservers()
        {
            // A second call returns here, so each observer is detached and reset at most once.
            if (m_IsDisposed)
                return;
            // op_MemberSelection reads the proxy pointer stored at the start of the observer
            // record.
            Module1.DetachFeedRateUnitValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();
            Module1.DetachFeedRateUnitValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
            m_spRecentValuesObserver.reset();

            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }

        #endregion

        #region IObservableModel Members

        private void RegisterPropertyDestroyers()
        {
        }

        #endregion

        #region IViewModelBase Members

        [CategoryAttribute("EditableValue")]
        [DisplayNameAttribute("EnterKeyCommand")]
        public ICommand EnterKeyCommand
        {
            get { return m_EnterKeyCommand; }
        }

        private void DestroyEnterKeyCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var command = m_EnterKeyCommand;
            m_EnterKeyCommand = null;
            RaisePropertyChanged("EnterKeyCommand");
            if (command as IDisposable != null)
            {
                (command as IDisposable).Dispose();
            }
        }

        [CategoryAttribute("EditableValue")]
        [DisplayNameAttribute("DeleteCommand")]
        public ICommand DeleteCommand
        {
            get { return m_DeleteCommand; }
        }

        /// <summary>
        /// Setting stores the field and raises no PropertyChanged; a derived override replaces both
        /// accessors.
        /// </summary>
        [CategoryAttribute("EditableValue")]
        public virtual ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                m_Value = value;
            }
        }

        [CategoryAttribute("EditableValue")]
        public bool IsEnabled { get; set; }

        [CategoryAttribute("EditableValue")]
        public bool IsReadOnly { get; set; }

        [CategoryAttribute("EditableValue")]
        public bool IsHardLocked { get; set; }

        [CategoryAttribute("EditableValue")]
        public bool IsSoftLocked { get; set; }

        [CategoryAttribute("EditableValue")]
        public bool HasSyntaxError { get; set; }

        [CategoryAttribute("EditableValue")]
        public bool HasValue { get; set; }

        /// <summary>
        /// The setter swaps the collection reference without notification and does nothing to the
        /// old collection.
        /// </summary>
        [CategoryAttribute("EditableValue")]
        public ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> StandardValues
        {
            get
            {
                return m_StandardValues;
            }

            set
            {
                m_StandardValues = value;
            }
        }

        [CategoryAttribute("EditableValue")]
        public bool UseRecentValues { get; set; }

        [CategoryAttribute("EditableValue")]
        public bool CanRemoveRecentValues { get; set; }

        [CategoryAttribute("EditableValue")]
        public ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> RecentValues
        {
            get
            {
                return m_RecentValues;
            }

            set
            {
                m_RecentValues = value;
            }
        }

        #endregion

        #region Protected Methods

        protected virtual String DebuggerDisplay
        {
            get
            {
                // Value.ToString gives the enum member name, or the number when no member matches,
                // so an undefined value 7 displays as {7}.
                var returnVal = "{" + Value.ToString() + "}";
                GC.KeepAlive(this);
                return returnVal;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Detaching happens while the model handle and the model observer are still
                    // held, since base disposal comes after.
                    ReleaseValueObservers();
                }
                finally
                {

                    try
                    {
                        base.Dispose(true /*disposing*/);
                    }
                    finally
                    {
                        try
                        {
                            // The observer objects are disposed last, after base disposal, and in
                            // reverse order of construction.
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                m_spStandardValuesObserver.Dispose();
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }
            else
            {
                try
                {

                }
                finally
                {
                    // With disposing false only the base call runs, and the base releases nothing
                    // in that case.
                    base.Dispose(false /*disposing*/);
                }
            }
        }

        #endregion
    }
}
