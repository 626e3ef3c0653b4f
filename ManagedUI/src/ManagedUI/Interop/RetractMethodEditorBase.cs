/*
 * Abstract editor surface for a retract-method value: the value, state flags, standard and recent
 * value collections, and the enter and delete commands. Two RetractMethodValuesObserver records
 * are opened on the inherited proxy pointer. Derived classes say how a native value becomes a
 * collection entry through AddCollectionValue and RemoveCollectionValue. Dispose(true) first
 * detaches and resets both observers, then calls the inherited disposal, and last disposes the
 * observer objects, recent before standard. Each step sits in a finally, so later steps still run
 * if one throws.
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
    /// nq drops the quotes around the DebuggerDisplay string in the debugger.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class RetractMethodEditorBase : RetractMethodModelBase, IDisposable
    {
        #region Members

        /// <summary>
        /// Own flag, used only to make ReleaseValueObservers run once.
        /// </summary>
        private bool m_IsDisposed = false;
        private ICommand m_EnterKeyCommand;
        private ICommand m_DeleteCommand;
        private ToolpathLatheThreadRetractMotionViewModel.RetractMethod m_Value;
        private ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> m_StandardValues;
        private ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> m_RecentValues;
        private readonly RetractMethodValuesObserver m_spStandardValuesObserver;
        private readonly RetractMethodValuesObserver m_spRecentValuesObserver;

        #endregion

        /// <summary>
        /// Attaches the standard and recent value observers to the model's proxy. The value
        /// commands have no callbacks here; the host answers them.
        /// </summary>
        protected unsafe RetractMethodEditorBase(IToolpathLatheThreadRetractMotion.IEditableRetractMethod* pNativeModel) : base(pNativeModel)
        {
            // Both observers are built from the same inherited m_pModelProxy.
            m_spStandardValuesObserver = new RetractMethodValuesObserver(m_pModelProxy);
            m_spRecentValuesObserver = new RetractMethodValuesObserver(m_pModelProxy);
            m_StandardValues = new ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod>();
            m_RecentValues = new ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod>();
            // Registered in this constructor, before any derived constructor body runs.
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        /// <summary>
        /// Derived classes choose how the native value maps to a collection entry;
        /// RetractMethodEditor reads it as the enum.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> collection, NativeRetractValue* spValue);

        protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> collection, NativeRetractValue* spValue);

        #region IDisposable Members

        /// <summary>
        /// Each observer hands its current pointer to Module1.DetachRetractMethodValuesObserver before reset clears it, so that
        /// call sees the pointer while it is still held.
        /// </summary>
        private unsafe void ReleaseValueObservers()
        {
            // Repeat calls return here, so detach and reset happen at most once per instance.
            if (m_IsDisposed)
                return;
            // The standard observer is detached first, then the recent one; each detach precedes
            // that observer's own reset.
            Module1.DetachRetractMethodValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();
            Module1.DetachRetractMethodValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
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

        [DisplayNameAttribute("EnterKeyCommand")]
        [CategoryAttribute("EditableValue")]
        public ICommand EnterKeyCommand
        {
            get { return m_EnterKeyCommand; }
        }

        /// <summary>
        /// Clears the field and notifies before disposing the old command, so bindings drop it
        /// first; a command that is not IDisposable is simply dropped.
        /// </summary>
        private void DestroyEnterKeyCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var oldValue = m_EnterKeyCommand;
            m_EnterKeyCommand = null;
            RaisePropertyChanged("EnterKeyCommand");
            if (oldValue as IDisposable != null)
            {
                (oldValue as IDisposable).Dispose();
            }
        }

        [DisplayNameAttribute("DeleteCommand")]
        [CategoryAttribute("EditableValue")]
        public ICommand DeleteCommand
        {
            get { return m_DeleteCommand; }
        }

        /// <summary>
        /// A plain field setter: no change notification is raised, and a derived override replaces
        /// both accessors.
        /// </summary>
        [CategoryAttribute("EditableValue")]
        public virtual ToolpathLatheThreadRetractMotionViewModel.RetractMethod Value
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
        /// Assigning a new collection replaces the reference silently and leaves the old collection
        /// as it was.
        /// </summary>
        [CategoryAttribute("EditableValue")]
        public ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> StandardValues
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
        public ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> RecentValues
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
                // Enum ToString yields the member name, or the number if no member matches, so an
                // undefined value 3 shows as {3}.
                var returnVal = "{" + Value.ToString() + "}";
                GC.KeepAlive(this);
                return returnVal;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Without disposing, the observers and collections are left as they are.
            if (disposing)
            {
                try
                {
                    // Detaching comes before the inherited disposal, so it runs while that
                    // disposal has not yet started.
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
                            // The observer objects go last, after the inherited disposal, in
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
                    // When disposing is false only the inherited Dispose(false) is called.
                    base.Dispose(false /*disposing*/);
                }
            }
        }

        #endregion
    }
}
