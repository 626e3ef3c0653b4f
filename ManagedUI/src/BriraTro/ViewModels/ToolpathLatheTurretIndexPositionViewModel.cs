/*
 * Wraps a host lathe turret-index statement for binding. It exposes the position to index the
 * turret to as an editable enum value, plus an index command. The constructor builds the nested
 * EditableTurretIndexPositionViewModel from the pointer in the native model's IndexTurretTo, then
 * registers one destroyer for the command and one for that value with TurretIndexViewModelBase.
 * Each destroyer nulls its field, raises PropertyChanged and only then disposes the old object.
 * The nested type adds just a disposed flag over EditableEnumValue, which supplies the parsing and
 * the native value mapping.
 */
using System;
using ManagedUI.Interop;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace BriraTro.ViewModels
{
    public class ToolpathLatheTurretIndexPositionViewModel : TurretIndexViewModelBase
    {
        /// <summary>
        /// Contains a combobox of predefines values and an entry that
        /// description an arbitrary value which should not exist in 
        /// the predefined value set but may have been the default
        /// value for newly inserted toolpath statements.
        /// </summary>
        public class EditableTurretIndexPositionViewModel : ManagedUI.Interop.EditableEnumValue
        {
            #region fields

            /// <summary>
            /// Separate from the private flags that EditableEnumValue and EditableValueBase keep
            /// for themselves.
            /// </summary>
            private bool                   m_IsDisposed;
            #endregion //fields

            /// <summary>
            /// Passes the native editable position straight to EditableEnumValue; this type stores
            /// nothing else from it.
            /// </summary>
            public unsafe EditableTurretIndexPositionViewModel(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* pNativeModel)
                : base(pNativeModel)
            {
            }

            #region destruction
            private void ReleaseModel()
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

            #region IDisposable impl
            /// <summary>
            /// Sets this flag, then always continues to EditableEnumValue.Dispose through finally,
            /// with the same disposing value.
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

        /// <summary>
        /// Members take the default numbers Left = 0 and Right = 1. EditableEnumValue reads native
        /// values as this enum, so a native 1 becomes Right.
        /// </summary>
        public enum TurretIndexPosition
        {
            Left,
            Right
        }

        #region fields

        private bool              m_IsDisposed;
        private ICommand          m_EnumIndexTurretToCommand;
        private EditableTurretIndexPositionViewModel
                                  m_IndexTurretTo;

        #endregion //fields

        public unsafe ToolpathLatheTurretIndexPositionViewModel(IToolpathLatheTurretIndexPosition* pNativeModel)
            : base(pNativeModel)
        {
            // Dereferences pNativeModel, so the pointer must be valid here; the child is built
            // from the IndexTurretTo pointer, not from the statement itself.
            m_IndexTurretTo = new EditableTurretIndexPositionViewModel(pNativeModel->IndexTurretTo);
            // The index command has no callback here; the host answers it.
            RegisterPropertyDestroyer(DestroyEnumIndexTurretToCommandProperty);
            RegisterPropertyDestroyer(DestroyIndexTurretToProperty);
        }

        #region destruction
        private void ReleaseModel()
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

        #region commands
        [DisplayName("EnumIndexTurretToCommand")]
        public ICommand EnumIndexTurretToCommand => m_EnumIndexTurretToCommand;
        /// <summary>
        /// Clears the command before announcing and disposes the old one afterwards, so a listener
        /// reacting to the change never reads a disposed command.
        /// </summary>
        private void DestroyEnumIndexTurretToCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_EnumIndexTurretToCommand;
            m_EnumIndexTurretToCommand = null;
            RaisePropertyChanged("EnumIndexTurretToCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }
        #endregion //commands

        #region properties
        public EditableTurretIndexPositionViewModel IndexTurretTo => m_IndexTurretTo;

        /// <summary>
        /// Listeners see IndexTurretTo become null before the old editable value is disposed. The
        /// direct cast works because the nested type derives from EditableValueBase, which declares
        /// IDisposable.
        /// </summary>
        private void DestroyIndexTurretToProperty()
        {
            m_InPropertyDestroyer = true;
            EditableTurretIndexPositionViewModel indexTurretTo = m_IndexTurretTo;
            m_IndexTurretTo = null;
            RaisePropertyChanged("IndexTurretTo");
            ((IDisposable)indexTurretTo)?.Dispose();
            GC.KeepAlive(this);
        }
        #endregion
        #region IDisposable impl
        /// <summary>
        /// Marks this instance, then always chains to TurretIndexViewModelBase.Dispose with the
        /// same disposing value, even if the marking throws.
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
