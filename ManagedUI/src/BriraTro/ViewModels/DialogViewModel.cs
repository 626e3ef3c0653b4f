using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
    /// <summary>
    /// View model exposing the OK, Cancel and Help commands of a dialog.
    /// </summary>
    public class DialogViewModel : ObservableViewModelBase2, IDisposable
    {
        #region Members
        /// <summary>
        /// Set on the first disposing call only; later calls still reach the base Dispose.
        /// </summary>
        private bool m_IsDisposed;
        private ICommand m_OKCommand;
        private ICommand m_CancelCommand;
        private ICommand m_HelpCommand;
        #endregion

        public unsafe DialogViewModel(IToolpathLatheThreadCustomManager* pNativeModel) : base(pNativeModel)
        {
            // The dialog commands have no callbacks here; the host's dialog window answers them.
            RegisterPropertyDestroyer(DestroyOKCommandProperty);
            RegisterPropertyDestroyer(DestroyCancelCommandProperty);
            RegisterPropertyDestroyer(DestroyHelpCommandProperty);
        }

        #region OKCommand
        /// <summary>
        /// Gets the Command assigned to the OK button.
        /// </summary>
        [DisplayName("OKCommand")]
        public ICommand OKCommand
        {
            get { return m_OKCommand; }
        }   // property OKCommand

        /// <summary>
        /// Destroys the OKCommand property.
        /// </summary>
        private void DestroyOKCommandProperty()
        {
            // Marks the teardown so that the change notification is handled as a destruction, not
            // as an ordinary edit.
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_OKCommand as IDisposable;
            m_OKCommand = null;
            // Raised before disposing so that bound buttons release the command while it is still
            // alive.
            RaisePropertyChanged("OKCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            // Keeps this instance reachable until the destroyer returns.
            GC.KeepAlive(this);
        }   // method DestroyOKCommandProperty
        #endregion

        #region CancelCommand
        /// <summary>
        /// Gets the Command assigned to the Cancel button.
        /// </summary>
        [DisplayName("CancelCommand")]
        public ICommand CancelCommand
        {
            get { return m_CancelCommand; }
        }   // property CancelCommand

        /// <summary>
        /// Destroys the CancelCommand property.
        /// </summary>
        private void DestroyCancelCommandProperty()
        {
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_CancelCommand as IDisposable;
            m_CancelCommand = null;
            RaisePropertyChanged("CancelCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyCancelCommandProperty
        #endregion

        #region HelpCommand
        /// <summary>
        /// Gets the Command assigned to the Help button.
        /// </summary>
        [DisplayName("HelpCommand")]
        public ICommand HelpCommand
        {
            get { return m_HelpCommand; }
        }   // property HelpCommand

        /// <summary>
        /// Destroys the HelpCommand property.
        /// </summary>
        private void DestroyHelpCommandProperty()
        {
            m_InPropertyDestroyer = true;
            IDisposable disposable = m_HelpCommand as IDisposable;
            m_HelpCommand = null;
            RaisePropertyChanged("HelpCommand");
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }   // method DestroyHelpCommandProperty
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
                    // Always reached, so the base can release the native model and its observer.
                    base.Dispose(true);
                }
            }   // if (disposing)
            else
            {
                // Only the base does work on the finalizer path.
                base.Dispose(false);
            }   // else (if not disposing)
        }   // method Dispose(bool)
        #endregion
    }   // class DialogViewModel
}   // namespace
