/*
 * Adds OK, Cancel and Help command properties for dialog view models on top of the native-backed
 * base, and hooks their teardown into the base's destroyer chain. The constructor registers one
 * destroyer per command before any subclass constructor body runs, so these three are always first
 * to run when Dispose reaches the base. Each getter returns its field as is, which is null once
 * its destroyer has run.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
    public class DialogViewModelBase2 : BAxisManagerNativeViewModelBase, IDisposable
    {
        private bool m_IsDisposed;

        private ICommand m_OKCommand;

        private ICommand m_CancelCommand;

        private ICommand m_HelpCommand;

        public unsafe DialogViewModelBase2(global::IToolpathLatheBAxisManager* pNativeModel) : base(pNativeModel)
        {
            // The dialog commands have no callbacks here; the host's dialog window answers them.
            RegisterPropertyDestroyer(DestroyOKCommandProperty);
            RegisterPropertyDestroyer(DestroyCancelCommandProperty);
            RegisterPropertyDestroyer(DestroyHelpCommandProperty);
        }

        [DisplayName("OKCommand")]
        public ICommand OKCommand
        {
            get { return m_OKCommand; }
        }

        /// <summary>
        /// The flag is raised and the field cleared before the change is announced, so a binding
        /// that re-reads OKCommand gets null rather than the command about to be disposed; the
        /// command is disposed only if it implements IDisposable.
        /// </summary>
        private void DestroyOKCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_OKCommand;
            m_OKCommand = null;
            RaisePropertyChanged("OKCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }

        [DisplayName("CancelCommand")]
        public ICommand CancelCommand
        {
            get { return m_CancelCommand; }
        }

        /// <summary>
        /// Same steps as the OK destroyer; runs second in the teardown chain.
        /// </summary>
        private void DestroyCancelCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_CancelCommand;
            m_CancelCommand = null;
            RaisePropertyChanged("CancelCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }

        [DisplayName("HelpCommand")]
        public ICommand HelpCommand
        {
            get { return m_HelpCommand; }
        }

        /// <summary>
        /// Third and last of this class's destroyers; any a subclass registers run after it.
        /// </summary>
        private void DestroyHelpCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_HelpCommand;
            m_HelpCommand = null;
            RaisePropertyChanged("HelpCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The finally makes sure the base call runs even if the block above throws; the base's
        /// Dispose(true) is what runs the destroyers and releases the native handles.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
                finally
                {
                    base.Dispose(disposing: true);
                }
            }
            else
            {
                // On the finalizer path only the base call runs, and the base's Dispose does
                // nothing when disposing is false.
                try
                {
                }
                finally
                {
                    base.Dispose(disposing: false);
                }
            }
        }
    }
}
