/*
 * Wraps a native buttress thread-shape model for data binding. The constructor creates a handle
 * over the model pointer and an observer on the same object viewed as an observable proxy.
 * PropertyChanged and ErrorsChanged are stored in explicit delegate fields, which subclasses fire
 * through RaisePropertyChanged and RaiseErrorsChanged. Subclasses register destroyer callbacks,
 * and Dispose(true) runs them once, then disposes the observer and finally the handle. Each step
 * is guarded by finally so later steps still run if an earlier one throws. The validation members
 * defined here report no errors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ParametricButtressViewModelBase : IViewModelBase, IDisposable
    {
        #region Fields

        public static string IsInvalidPropertyName;

        public static string ErrorSeverity;

        public static string WarningSeverity;

        public static string InformationSeverity;

        private PropertyChangedEventHandler m_PropertyChangedHandler;

        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

        /// <summary>
        /// Owns the native model record. It is disposed last, after the observer.
        /// </summary>
        protected readonly global::ParametricButtressHandle m_spNativeModel;

        protected unsafe global::IObservableModelProxy* m_pModelProxy;

        protected bool m_InPropertyDestroyer;

        private readonly global::ParametricButtressObserver m_spModelObserver;

        private bool m_IsDisposed;

        /// <summary>
        /// Multicast delegate holding every registered destroyer in registration order. It is null
        /// before the first registration and set back to null after the destroyers run.
        /// </summary>
        private Action m_PropertyDestroyer;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe ParametricButtressViewModelBase(global::IToolpathLatheThreadCustomShapeParametricButtress* pNativeModel)
        {
            m_spNativeModel = new global::ParametricButtressHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
            // The observer is built from the proxy pointer, so the proxy must be assigned first.
            // Dispose releases the observer before the handle, reversing creation order.
            m_spModelObserver = new global::ParametricButtressObserver(m_pModelProxy);
        }

        #endregion

        #region Events

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls on the event
            // cannot lose a subscription.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChangedHandler += value;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChangedHandler -= value;
                GC.KeepAlive(this);
            }
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_ErrorsChangedHandler += value;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChangedHandler -= value;
                GC.KeepAlive(this);
            }
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public unsafe global::IToolpathLatheThreadCustomShapeParametricButtress* RawNativeModel
        {
            get
            {
                // Reads the model pointer back out of the handle's record. This is valid only
                // while the handle is undisposed.
                global::IToolpathLatheThreadCustomShapeParametricButtress* nativeModel = m_spNativeModel.GetNativeModel();
                GC.KeepAlive(this);
                return nativeModel;
            }
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        string IDataErrorInfo.Error
        {
            // An empty string means no error for the object as a whole.
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // Null, not an empty sequence, is returned for every property name, so callers must
            // handle null.
            return null;
        }

        #endregion

        #region Methods

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copies the delegate to a local so a concurrent remove between the null check and the
            // call cannot leave null to invoke.
            PropertyChangedEventHandler handler = m_PropertyChangedHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChangedHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares target and method, so the same instance method is added
            // only once. For example, registering A, B, A leaves A then B.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer += destroyer;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void OnDisposing()
        {
            // The flag is set before the destroyers run, so a destroyer that throws leaves this
            // marked disposed and a later Dispose will not retry them. Such a throw also skips the
            // remaining destroyers and the reset to null.
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                if (m_PropertyDestroyer != null)
                {
                    m_PropertyDestroyer();
                }
                m_PropertyDestroyer = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Nothing is released when disposing is false.
            if (disposing)
            {
                try
                {
                    OnDisposing();
                }
                finally
                {
                    try
                    {
                        // Nested finally: the handle is disposed even if disposing the observer
                        // throws.
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point. It calls the virtual Dispose(true), so a subclass override runs
        /// first and must call the base for the destroyers, observer and handle to be released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion
    }
}
