/*
 * Presents a host editable contour modification value as a view model whose Value is a
 * ToolpathLatheLeadViewModel.ContourModificationType. The constructor passes the native pointer to
 * ContourModificationViewModelBase, builds a command that takes a string, and registers that
 * command's teardown with the base, so the base's dispose path clears it. Collection add and
 * remove read each native value in place as the enum. Disposing marks this level done before
 * handing off to base.Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using BriraTro.ViewModels.Toolpath;
using NativeLayout;

namespace ManagedUI.Interop
{
    public class EditableContourModificationBase : ContourModificationViewModelBase
    {
        private bool m_IsDisposed = false;
        /// <summary>
        /// Built in the constructor and cleared only by DestroyAssignValueCommandProperty.
        /// </summary>
        private ICommand m_AssignValueCommand;

        private unsafe void DoDispose()
        {
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
            }
        }

        private unsafe void DoFinalize()
        {
        }

        [DisplayName("AssignValueCommand")]
        [Browsable(false)]
        public ICommand AssignValueCommand => this.m_AssignValueCommand;

        private void DestroyAssignValueCommandProperty()
        {
            // The field is nulled before the change is raised, so a listener that reads
            // AssignValueCommand during the event sees null. The old command is disposed last, and
            // only if it implements IDisposable.
            this.m_InPropertyDestroyer = true;
            ICommand command = this.m_AssignValueCommand;
            this.m_AssignValueCommand = null;
            this.RaisePropertyChanged("AssignValueCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }

        public override ToolpathLatheLeadViewModel.ContourModificationType Value { get; set; }

        public unsafe EditableContourModificationBase(global::IToolpathLatheLead.IEditableContourModificationType* pNativeModel) : base(pNativeModel)
        {
            this.m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(this.OnAssignValueCommand);
            this.RegisterPropertyDestroyer(this.DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType> collection, ContourValuePointer* spValue) { collection.Add(*(ToolpathLatheLeadViewModel.ContourModificationType*)spValue); }
        /// <summary>
        /// ObservableCollection.Remove drops only the first equal entry and does nothing when none
        /// matches.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType> collection, ContourValuePointer* spValue) { collection.Remove(*(ToolpathLatheLeadViewModel.ContourModificationType*)spValue); }

        private void OnAssignValueCommand(string value)
        {
            // Enum.Parse uses the runtime type of the current Value and accepts a member name or a
            // number. For example, "3" gives the value 3 even if no member has it. An unknown name
            // throws ArgumentException, and null throws ArgumentNullException.
            this.Value = (ToolpathLatheLeadViewModel.ContourModificationType)Enum.Parse(this.Value.GetType(), value);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    if (!this.m_IsDisposed)
                    {
                        this.m_IsDisposed = true;
                    }
                }
                finally
                {
                    // This sits in a finally block so the base release still runs if the step
                    // above throws.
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
    }
}
