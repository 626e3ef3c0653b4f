/*
 * Specialises EditableValueBase for the turret index position enum. Native values become
 * TurretIndexPosition entries by reading the native record's memory as the enum. A command
 * parameter string becomes the current value through Enum.Parse. The assign command is a
 * CommunityToolkit RelayCommand created in the constructor. A registered destroyer nulls it,
 * announces the change and disposes it if it is disposable.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using BriraTro.ViewModels;

namespace ManagedUI.Interop
{
    /// <summary>
    /// Contains a combobox of predefined values and an entry that
    /// description an arbitrary value which should not exist in 
    /// the predefined value set but may have been the default
    /// value for newly inserted toolpath statements.
    /// </summary>
    public class EditableEnumValue : EditableValueBase
    {
        #region fields

        private bool               m_IsDisposed;
        private ICommand           m_AssignValueCommand;

        #endregion //fields

        public unsafe EditableEnumValue(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* pNativeModel)
            : base(pNativeModel)
        {
            // No CanExecute predicate is given; the command's parameter reaches
            // OnAssignValueCommand as a string.
            m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }

        #region destruction

        /// <summary>
        /// Flips the flag at most once; Dispose below sets the same flag on its own.
        /// </summary>
        private void MarkDisposed()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }

        private void OnDisposed()
        {
        }

        #endregion //destruction

        #region user api impl
        [Browsable(false)]
        [DisplayName("AssignValueCommand")]
        public ICommand AssignValueCommand => m_AssignValueCommand;

        /// <summary>
        /// Overrides the m_Value-backed property of EditableValueBase with its own storage, so the
        /// base field stays at its default. DebuggerDisplay reads the virtual Value and therefore
        /// shows this one.
        /// </summary>
        public override ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition Value { get; set; }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> collection,
            NativeLayout.NativeTurretIndexPositionValue* spValue)
        {
            // Reinterprets the memory at spValue as a TurretIndexPosition, so the native value
            // must begin with an int-sized number. A 0 adds Left and a 1 adds Right; any other
            // number is added as an unnamed enum value.
            collection.Add(*(ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition*)spValue);
        }

        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> collection,
            NativeLayout.NativeTurretIndexPositionValue* spValue)
        {
            // ObservableCollection.Remove drops only the first equal entry and does nothing when
            // the value is absent.
            collection.Remove(*(ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition*)spValue);
        }
        #endregion //user api impl

        #region impl
        private void DestroyAssignValueCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_AssignValueCommand;
            m_AssignValueCommand = null;
            RaisePropertyChanged("AssignValueCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Enum.Parse here is case-sensitive and accepts names or numbers. "Right" or "1" sets
        /// Right. "right" or an unknown name throws ArgumentException, and a null string throws
        /// ArgumentNullException; in each of those cases Value stays unchanged.
        /// </summary>
        private void OnAssignValueCommand(string value)
        {
            Value = (ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition)Enum.Parse(
                typeof(ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition),
                value);
            // Keeps this instance reachable until the assignment has finished.
            GC.KeepAlive(this);
        }
        #endregion //impl
        #region IDisposable impl
        /// <summary>
        /// Dispose(true) sets the flag and always continues into EditableValueBase.Dispose, which
        /// detaches the value observers.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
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
                finally //continue destructor chain
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally //continue destructor chain
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion //IDisposable impl
    }
}
