/*
 * Wraps a native B-axis manager pointer for data binding. The constructor takes a handle on the
 * model, reads the observable proxy at the same address, and attaches an observer handle to it.
 * Subclasses register destroyer delegates, and Dispose(true) runs them once, in registration
 * order, before releasing the observer and then the model handle. PropertyChanged and
 * ErrorsChanged are hand-written events whose add and remove lock on the instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class BAxisManagerNativeViewModelBase : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;

        public static string ErrorSeverity;

        public static string WarningSeverity;

        public static string InformationSeverity;

        private PropertyChangedEventHandler m_PropertyChanged;

        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

        protected readonly global::NativeBAxisManagerHandle m_spNativeModel;

        protected unsafe global::IObservableModelProxy* m_pModelProxy;

        /// <summary>
        /// Each destroyer sets this before clearing its field, so it is already true when that
        /// destroyer's PropertyChanged handlers run.
        /// </summary>
        protected bool m_InPropertyDestroyer;

        private readonly global::NativeObserverHandle m_spModelObserver;

        private bool m_IsDisposed;

        /// <summary>
        /// Multicast chain, invoked in registration order; null until the first registration and
        /// again after Destruct finishes.
        /// </summary>
        private Action m_PropertyDestroyer;

        public unsafe BAxisManagerNativeViewModelBase(global::IToolpathLatheBAxisManager* pNativeModel)
        {
            m_spNativeModel = new global::NativeBAxisManagerHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new global::NativeObserverHandle(m_pModelProxy);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The local copy means a handler removed on another thread between the test and the
            // call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = m_PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Has no setter and no body here, so it reads false; the other error-info members return
        /// empty strings or null.
        /// </summary>
        public virtual bool HasErrors { get; }

        string IDataErrorInfo.Error => string.Empty;

        string IDataErrorInfo.this[string propertyName] => string.Empty;

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName) => null;

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void Destruct()
        {
            // The flag is set before the chain runs, so a second Dispose does not rerun it; if one
            // destroyer throws, the later ones are skipped.
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                m_PropertyDestroyer?.Invoke();
                m_PropertyDestroyer = null;
            }
        }

        [Browsable(false)]
        public unsafe global::IToolpathLatheBAxisManager* RawNativeModel
        {
            get
            {
                global::IToolpathLatheBAxisManager* result = m_spNativeModel.get();
                GC.KeepAlive(this);
                return result;
            }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegates to the same method on the same target compare equal, so registering A, B,
            // A leaves the chain A then B.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Destroyers run while the observer and model are still held; the nested finally
                // blocks release the observer, then the model, even if a destroyer throws.
                try
                {
                    Destruct();
                }
                finally
                {
                    try
                    {
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            // Calls the virtual overload so each subclass level runs before reaching this base's
            // own release.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
