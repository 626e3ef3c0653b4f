using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using BriraTro.ViewModels;

namespace ManagedUI.Interop
{
    /// <summary>
    /// Abstract specialization of EditableValue used for enumerations/strings
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class EditableEnumValueBase2 : StartPointWrapper, IDisposable
    {
        /// <summary>
        /// Derived classes turn each native collection entry into a StartPoint and add it to the
        /// collection.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint> collection, NativeLayout.NativeStartPointValue* spValue);

        /// <summary>
        /// The counterpart of AddCollectionValue, removing the StartPoint that matches a native
        /// entry.
        /// </summary>
        protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint> collection, NativeLayout.NativeStartPointValue* spValue);

        #region Members
        private bool m_IsDisposed;
        private ICommand m_EnterKeyCommand;
        private ICommand m_DeleteCommand;
        /// <summary>
        /// The standard and recent value lists each have their own native observer, and both are
        /// released in Dispose.
        /// </summary>
        private readonly StartPointValuesObserver m_spStandardValuesObserver;
        private readonly StartPointValuesObserver m_spRecentValuesObserver;
        #endregion

        /// <summary>
        /// Attaches the standard and recent value observers to the model's proxy. The value
        /// commands have no callbacks here; the host answers them.
        /// </summary>
        protected unsafe EditableEnumValueBase2(IToolpathLatheThreadMultiStart.IEditableStartPoint* pNativeModel) : base(pNativeModel)
        {
            m_spStandardValuesObserver = new StartPointValuesObserver(m_pModelProxy);
            m_spRecentValuesObserver = new StartPointValuesObserver(m_pModelProxy);
            StandardValues = new ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint>();
            RecentValues = new ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint>();
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        #region EnterKeyCommand
        /// <summary>
        /// Gets the Command assigned to the EnterKey event
        /// </summary>
        [DisplayName("EnterKeyCommand")]
        [Category("EditableValue")]
        public ICommand EnterKeyCommand
        {
            get { return m_EnterKeyCommand; }
        }   // property EnterKeyCommand

        /// <summary>
        /// Destroys the EnterKeyCommand property.
        /// </summary>
        private void DestroyEnterKeyCommandProperty()
        {
            // Marks the teardown so that the change notification is handled as a destruction.
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_EnterKeyCommand as IDisposable;
            m_EnterKeyCommand = null;
            // Raised before disposing so that the key binding drops the command first.
            RaisePropertyChanged("EnterKeyCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyEnterKeyCommandProperty
        #endregion

        #region DeleteCommand
        /// <summary>
        /// Gets the Command assigned to the Delete command
        /// </summary>
        [DisplayName("DeleteCommand")]
        [Category("EditableValue")]
        public ICommand DeleteCommand
        {
            get { return m_DeleteCommand; }
        }   // property DeleteCommand
        #endregion

        #region Value
        /// <summary>
        /// Gets/Sets the property for the EditableValue
        /// </summary>
        [Category("EditableValue")]
        public virtual ToolpathLatheThreadMultiStartViewModel.StartPoint Value
        {
            get { return m_EnumValue; }
            // Assigning here does not raise PropertyChanged, so bindings are not told about the
            // change.
            set { m_EnumValue = value; }
        }   // property Value

        /// <summary>
        /// Used only by this base; EditableEnumValue2 overrides Value with its own storage, so this
        /// field is then bypassed.
        /// </summary>
        ToolpathLatheThreadMultiStartViewModel.StartPoint m_EnumValue;
        #endregion

        #region IsEnabled
        /// <summary>
        /// Gets/Sets the IsEnabled property
        /// </summary>
        [Category("EditableValue")]
        public bool IsEnabled { get; set; }
        #endregion

        #region IsReadOnly
        /// <summary>
        /// Gets/Sets the IsReadOnly property
        /// </summary>
        [Category("EditableValue")]
        public bool IsReadOnly { get; set; }
        #endregion

        #region IsHardLocked
        /// <summary>
        /// Gets/Sets the IsHardLocked property
        /// </summary>
        [Category("EditableValue")]
        public bool IsHardLocked { get; set; }
        #endregion

        #region IsSoftLocked
        /// <summary>
        /// Gets/Sets the IsSoftLocked property
        /// </summary>
        [Category("EditableValue")]
        public bool IsSoftLocked { get; set; }
        #endregion

        #region HasSyntaxError
        /// <summary>
        /// Gets/Sets the HasSyntaxError property
        /// </summary>
        [Category("EditableValue")]
        public bool HasSyntaxError { get; set; }
        #endregion

        #region HasValue
        /// <summary>
        /// Gets/Sets the HasValue property
        /// </summary>
        [Category("EditableValue")]
        public bool HasValue { get; set; }
        #endregion

        #region StandardValues
        /// <summary>
        /// Gets the collection of standard values.
        /// </summary>
        /// <value>The collection of standard values.</value>
        [Category("EditableValue")]
        public ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint> StandardValues { get; set; }
        #endregion

        #region UseRecentValues
        [Category("EditableValue")]
        public bool UseRecentValues { get; set; }
        #endregion

        #region CanRemoveRecentValues
        [Category("EditableValue")]
        public bool CanRemoveRecentValues { get; set; }
        #endregion

        #region RecentValues
        /// <summary>
        /// Gets the collection of recently assigned values.
        /// </summary>
        /// <value>The collection of recently assigned values.</value>
        [Category("EditableValue")]
        public ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint> RecentValues { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the debugger display.
        /// </summary>
        /// <value>The debugger display.</value>
        protected virtual string DebuggerDisplay
        {
            get
            {
                // Shows the current value in braces, for example {Closest}.
                string display = "{" + Value.ToString() + "}";
                GC.KeepAlive(this);
                return display;
            }
        }   // DebuggerDisplay
        #endregion

        #region Methods
        /// <summary>
        /// Called when an instance of this class is being disposed of.
        /// </summary>
        /// <remarks>Classes overriding this method should call their base classes since this method
        /// is not called by the finalizer.</remarks>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The native observers are released before the base disposes the native model
                    // they observe.
                    ReleaseValueObservers();
                }
                finally
                {
                    try
                    {
                        // Nested finally blocks make sure the base and both observer wrappers are
                        // disposed even if an earlier step throws.
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            // Disposed after the base, and in the reverse order of their
                            // declaration.
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            m_spStandardValuesObserver.Dispose();
                        }
                    }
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
            }   // else [if (disposing)]
        }   // method Dispose(bool)
        #endregion

        #region Methods
        /// <summary>
        /// Releases the native observers of the standard and recent values.
        /// </summary>
        private unsafe void ReleaseValueObservers()
        {
            if (m_IsDisposed)
                return;
            // The target is released first, before reset invalidates the pointer that was used to
            // reach it.
            Module1.DetachStartPointValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();
            Module1.DetachStartPointValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
            m_spRecentValuesObserver.reset();

            // This flag is set here rather than in Dispose, so it records that the value
            // observers have been released.
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                // Dispose of Managed resources
            }   // if
        }   // method ReleaseValueObservers
        #endregion
    }   // class EditableEnumValueBase2
}   // namespace
