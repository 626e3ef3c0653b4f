using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using BriraTro.ViewModels;

namespace ManagedUI.Interop
{
    /// <summary>
    /// Editable enumeration value that can be assigned through a command.
    /// </summary>
    public class EditableEnumValue2 : EditableEnumValueBase2
    {
        #region Members
        /// <summary>
        /// Kept separate from the base's flag; each level tracks its own disposal.
        /// </summary>
        private bool m_IsDisposed;
        private ICommand m_AssignValueCommand;
        #endregion

        public unsafe EditableEnumValue2(IToolpathLatheThreadMultiStart.IEditableStartPoint* pNativeModel) : base(pNativeModel)
        {
            m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint> collection, NativeLayout.NativeStartPointValue* spValue) { collection.Add(*(ToolpathLatheThreadMultiStartViewModel.StartPoint*)spValue); }
        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheThreadMultiStartViewModel.StartPoint> collection, NativeLayout.NativeStartPointValue* spValue) { collection.Remove(*(ToolpathLatheThreadMultiStartViewModel.StartPoint*)spValue); }

        #region AssignValueCommand
        /// <summary>
        /// Gets the Command assigning a value by its name.
        /// </summary>
        [DisplayName("AssignValueCommand")]
        [Browsable(false)]
        public ICommand AssignValueCommand
        {
            get { return m_AssignValueCommand; }
        }   // property AssignValueCommand

        /// <summary>
        /// Destroys the AssignValueCommand property.
        /// </summary>
        private void DestroyAssignValueCommandProperty()
        {
            // Same teardown order as the other destroyers: flag, clear, notify, dispose.
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_AssignValueCommand as IDisposable;
            m_AssignValueCommand = null;
            RaisePropertyChanged("AssignValueCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyAssignValueCommandProperty

        /// <summary>
        /// Assigns the value named by the command parameter.
        /// </summary>
        /// <param name="value">The name of the value.</param>
        private void OnAssignValueCommand(string value)
        {
            // The name must match a StartPoint member exactly, since the parse is case-sensitive.
            // A null value throws ArgumentNullException, and an empty or unknown name throws
            // ArgumentException. A numeric string such as "1" parses as well, even if no member
            // has that number.
            Value = (ToolpathLatheThreadMultiStartViewModel.StartPoint)Enum.Parse(typeof(ToolpathLatheThreadMultiStartViewModel.StartPoint), value);
            GC.KeepAlive(this);
        }   // method OnAssignValueCommand
        #endregion

        #region Value
        /// <summary>
        /// Gets/Sets the property for the EditableValue
        /// </summary>
        public override ToolpathLatheThreadMultiStartViewModel.StartPoint Value { get; set; }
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
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }   // if
                }
                finally
                {
                    // Always reached, so both value observers and the native model are released.
                    base.Dispose(true);
                }
            }   // if (disposing)
            else
            {
                base.Dispose(false);
            }   // else [if (disposing)]
        }   // method Dispose(bool)
        #endregion
    }   // class EditableEnumValue2
}   // namespace
