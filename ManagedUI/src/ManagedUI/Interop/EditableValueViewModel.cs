/*
 * Base for an editable value over a native editable-unit sub-model. It holds the current
 * OvercutUnit, a set of state flags, and standard and recent value lists, and keeps two collection
 * observers attached to the model proxy. Subclasses decide how a native collection entry becomes
 * an element of a list. Disposal runs in three stages. First the collection observers are released
 * in native code and their handles reset. Next the base runs the property destroyers and frees its
 * model observer and model handle. Last, the observer handles delete their own records.
 */
using NativeLayout;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using OvercutUnit = BriraTro.ViewModels.ToolpathLatheThreadOvercutViewModel.OvercutUnit;

namespace ManagedUI.Interop
{
    /// <summary>
    /// nq drops the quotes, so a value of Units shows in the debugger as {Units}.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract unsafe class EditableValueViewModel : NativeViewModelBase
    {
        private bool m_IsDisposed;
        private ICommand m_EnterKeyCommand;
        private ICommand m_DeleteCommand;
        private OvercutUnit m_Value;
        private ObservableCollection<OvercutUnit> m_StandardValues;
        private ObservableCollection<OvercutUnit> m_RecentValues;
        private readonly CollectionObserverHandle m_spStandardValuesObserver;
        private readonly CollectionObserverHandle m_spRecentValuesObserver;

        protected EditableValueViewModel(IToolpathLatheThreadOvercut.IEditableOvercutUnit* pNativeModel) : base(pNativeModel)
        {
            // m_pModelProxy is already set here, because the base constructor runs before this
            // body.
            m_spStandardValuesObserver = new CollectionObserverHandle(m_pModelProxy);
            m_spRecentValuesObserver = new CollectionObserverHandle(m_pModelProxy);
            m_StandardValues = new ObservableCollection<OvercutUnit>();
            m_RecentValues = new ObservableCollection<OvercutUnit>();
            // The enter key and delete commands have no callbacks here; the host's editor answers them.
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        /// <summary>
        /// Abstract hooks: the subclass reads spValue and adds or removes the matching element in
        /// the given list.
        /// </summary>
        protected abstract void AddCollectionValue(ObservableCollection<OvercutUnit> collection, CollectionValuePtr* spValue);

        protected abstract void RemoveCollectionValue(ObservableCollection<OvercutUnit> collection, CollectionValuePtr* spValue);

        /// <summary>
        /// Runs its body once. Each observer's collection pointer is read and released before reset
        /// is called on that handle, so reset has to come second.
        /// </summary>
        private void DisposeEditableValue()
        {
            if (m_IsDisposed)
                return;
            NativeMethods.ReleaseCollectionObserver(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();

            NativeMethods.ReleaseCollectionObserver(m_spRecentValuesObserver.op_MemberSelection());
            m_spRecentValuesObserver.reset();

            if (!m_IsDisposed)
                m_IsDisposed = true;
        }

        [Category("EditableValue")]
        [DisplayName("EnterKeyCommand")]
        public ICommand EnterKeyCommand
        {
            get { return m_EnterKeyCommand; }
        }

        private void DestroyEnterKeyCommandProperty()
        {
            m_InPropertyDestroyer = true;

            ICommand command = m_EnterKeyCommand;
            m_EnterKeyCommand = null;

            RaisePropertyChanged("EnterKeyCommand");

            IDisposable disposable = command as IDisposable;

            if (disposable != null)
                disposable.Dispose();
        }

        [DisplayName("DeleteCommand")]
        [Category("EditableValue")]
        public ICommand DeleteCommand
        {
            get { return m_DeleteCommand; }
        }

        [Category("EditableValue")]
        public virtual OvercutUnit Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// These flags, like the lists below, are plain properties, so setting them raises no
        /// PropertyChanged.
        /// </summary>
        [Category("EditableValue")]
        public bool IsEnabled { get; set; }

        [Category("EditableValue")]
        public bool IsReadOnly { get; set; }

        [Category("EditableValue")]
        public bool IsHardLocked { get; set; }

        [Category("EditableValue")]
        public bool IsSoftLocked { get; set; }

        [Category("EditableValue")]
        public bool HasSyntaxError { get; set; }

        [Category("EditableValue")]
        public bool HasValue { get; set; }

        [Category("EditableValue")]
        public ObservableCollection<OvercutUnit> StandardValues
        {
            get { return m_StandardValues; }
            set { m_StandardValues = value; }
        }

        [Category("EditableValue")]
        public bool UseRecentValues { get; set; }

        [Category("EditableValue")]
        public bool CanRemoveRecentValues { get; set; }

        [Category("EditableValue")]
        public ObservableCollection<OvercutUnit> RecentValues
        {
            get { return m_RecentValues; }
            set { m_RecentValues = value; }
        }

        protected virtual string DebuggerDisplay
        {
            get { return "{" + Value.ToString() + "}"; }
        }

        /// <summary>
        /// Nested finally blocks let every later step run even if an earlier one throws. The
        /// observer handles are deleted last, after the base has freed the model handle.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    DisposeEditableValue();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            m_spStandardValuesObserver.Dispose();
                        }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
