/*
 * Specializes the editable value for OvercutUnit. An assign command parses a string into the enum
 * and stores it in Value. The two collection hooks copy native entries into or out of the standard
 * and recent value lists. The command has a destroyer registered, so base disposal clears it,
 * notifies and then disposes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using OvercutUnit = BriraTro.ViewModels.ToolpathLatheThreadOvercutViewModel.OvercutUnit;

namespace ManagedUI.Interop
{
    public partial class EditableEnumValueViewModel : EditableValueViewModel
    {
        private bool m_IsDisposed;
        private ICommand m_AssignValueCommand;

        public unsafe EditableEnumValueViewModel(IToolpathLatheThreadOvercut.IEditableOvercutUnit* pNativeModel) : base(pNativeModel)
        {
            // RelayCommand<string> from CommunityToolkit.Mvvm runs OnAssignValueCommand with the
            // command parameter.
            m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<OvercutUnit> collection, NativeLayout.CollectionValuePtr* spValue) { collection.Add(*(OvercutUnit*)spValue); }
        /// <summary>
        /// ObservableCollection.Remove drops the first equal entry and does nothing if none
        /// matches.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<OvercutUnit> collection, NativeLayout.CollectionValuePtr* spValue) { collection.Remove(*(OvercutUnit*)spValue); }

        [Browsable(false)]
        [DisplayName("AssignValueCommand")]
        public ICommand AssignValueCommand
        {
            get { return m_AssignValueCommand; }
        }

        private void DestroyAssignValueCommandProperty()
        {
            m_InPropertyDestroyer = true;

            ICommand command = m_AssignValueCommand;
            m_AssignValueCommand = null;

            RaisePropertyChanged("AssignValueCommand");

            IDisposable disposable = command as IDisposable;

            if (disposable != null)
                disposable.Dispose();
        }

        /// <summary>
        /// An auto-property with its own storage, so the base's m_Value field is bypassed; because
        /// the property is virtual, the base's DebuggerDisplay reads this one.
        /// </summary>
        public override OvercutUnit Value { get; set; }

        /// <summary>
        /// Enum.Parse is case-sensitive and accepts names or numbers. "Revolutions" and "1" both
        /// give Revolutions, and "7" gives an undefined (OvercutUnit)7. A null or an unknown name
        /// throws.
        /// </summary>
        private void OnAssignValueCommand(string value)
        {
            Value = (OvercutUnit)Enum.Parse(typeof(OvercutUnit), value);
        }

        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    if (!m_IsDisposed)
                        m_IsDisposed = true;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
