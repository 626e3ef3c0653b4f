/*
 * Backs the thread start and end parameters with two editable positions and two commands for
 * selecting them, over a native parameter model held by NativeParametersViewModelBase. The
 * constructor registers four destroyers. On Dispose(true) the base invokes them once in
 * registration order: start position, end position, then the two commands. Only afterwards does it
 * release its observer handle and its native model handle. Each destroyer clears its field and
 * raises a change notification before disposing the old value, so bindings let go first.
 */
using ManagedUI.Interop;
using NativeLayout;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;


namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadParametersViewModel : NativeParametersViewModelBase
    {
        private bool m_IsDisposed;

        private ICommand m_SelectStartPositionCommand;
        private ICommand m_SelectEndPositionCommand;

        private EditableDoubleViewModel m_StartPosition;
        private EditableDoubleViewModel m_EndPosition;

        /// <summary>
        /// The positions are created here without a native counterpart; only the base holds the
        /// native model.
        /// </summary>
        public unsafe ToolpathLatheThreadParametersViewModel( IToolpathLatheThreadParameters* pNativeModel ) : base( pNativeModel )
        {
            m_StartPosition = new EditableDoubleViewModel();
            m_EndPosition = new EditableDoubleViewModel();
            // Each destroyer is a different method, so the base's duplicate check lets all four
            // through.
            RegisterPropertyDestroyer( DestroyStartPositionProperty );
            RegisterPropertyDestroyer( DestroyEndPositionProperty );
            // The select commands have no callbacks here; the host picks the positions on the part.
            RegisterPropertyDestroyer( DestroySelectStartPositionCommandProperty );
            RegisterPropertyDestroyer( DestroySelectEndPositionCommandProperty );
        }

        /// <summary>
        /// Marks this instance and forwards to the base in a finally with the same flag, so base
        /// cleanup still runs even if the marking step throws.
        /// </summary>
        protected override void Dispose( bool bDisposing )
        {
            if ( bDisposing )
            {
                try
                {
                    if ( !m_IsDisposed )
                        m_IsDisposed = true;
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose( false );
                }
            }
        }


        /// <summary>
        /// DisplayName supplies the label that a property grid shows for this command.
        /// </summary>
        [DisplayName( "SelectStartPositionCommand" )]
        public ICommand SelectStartPositionCommand
        {
            get { return m_SelectStartPositionCommand; }
        } // End of 'SelectStartPositionCommand' property

        /// <summary>
        /// The old command is disposed only if it implements IDisposable; a null field gives a null
        /// cast result and is skipped.
        /// </summary>
        private void DestroySelectStartPositionCommandProperty()
        {
            m_InPropertyDestroyer = true;

            ICommand spOldValue = m_SelectStartPositionCommand;
            m_SelectStartPositionCommand = null;

            RaisePropertyChanged( "SelectStartPositionCommand" );

            IDisposable spDispOldValue = spOldValue as IDisposable;

            if (spDispOldValue != null)
                spDispOldValue.Dispose();
        }


        [DisplayName( "SelectEndPositionCommand" )]
        public ICommand SelectEndPositionCommand
        {
            get { return m_SelectEndPositionCommand; }
        } // End of 'SelectEndPositionCommand' property

        private void DestroySelectEndPositionCommandProperty()
        {
            m_InPropertyDestroyer = true;

            ICommand spOldValue = m_SelectEndPositionCommand;
            m_SelectEndPositionCommand = null;

            RaisePropertyChanged( "SelectEndPositionCommand" );

            IDisposable spDispOldValue = spOldValue as IDisposable;

            if (spDispOldValue != null)
                spDispOldValue.Dispose();
        }

        public EditableDoubleViewModel StartPosition => m_StartPosition;

        public EditableDoubleViewModel EndPosition => m_EndPosition;

        /// <summary>
        /// As with the command destroyers, a repeat call finds the field already null and only
        /// raises the notification again.
        /// </summary>
        private void DestroyStartPositionProperty()
        {
            m_InPropertyDestroyer = true;

            EditableDoubleViewModel spOldValue = m_StartPosition;
            m_StartPosition = null;

            RaisePropertyChanged("StartPosition");

            if (spOldValue != null)
                spOldValue.Dispose();
        }

        private void DestroyEndPositionProperty()
        {
            m_InPropertyDestroyer = true;

            EditableDoubleViewModel spOldValue = m_EndPosition;
            m_EndPosition = null;

            RaisePropertyChanged("EndPosition");

            if (spOldValue != null)
                spOldValue.Dispose();
        }
    }
}
