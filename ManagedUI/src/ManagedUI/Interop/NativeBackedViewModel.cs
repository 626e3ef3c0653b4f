/*
 * Base for view models that mirror a host lathe tool-selection model. The constructor wraps the
 * model pointer in a native record, reads that same pointer as the model's observable proxy, and
 * attaches an observer to it. Subclasses expose properties and register one destroyer per
 * property. Dispose(true) runs those destroyers once through ReleaseModel, then disposes the
 * observer and finally the model record, each inside a finally so the later steps still run after
 * a failure. The class also carries the PropertyChanged and ErrorsChanged plumbing and reports no
 * validation errors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    /// <summary>
    /// View model wrapper for BriraTro.ToolpathLatheToolSelection
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class NativeBackedViewModel : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;

        public static string ErrorSeverity;

        public static string WarningSeverity;

        public static string InformationSeverity;
        #region fields

        private                                        PropertyChangedEventHandler
                                                       m_PropertyChanged;

        private                                        EventHandler<DataErrorsChangedEventArgs>
                                                       m_ErrorsChanged;

        /// <summary>
        /// Owns the native model record; RawNativeModel reads the model pointer back through it.
        /// </summary>
        protected readonly NativeToolSelectionModel    m_spNativeModel;

        /// <summary>
        /// Aliases the native model pointer; it is not released separately, and it is only valid
        /// while the host object lives.
        /// </summary>
        protected unsafe IObservableModelProxy
                                                       *m_pModelProxy;

        /// <summary>
        /// Set by subclass destroyers during teardown; this class neither reads nor clears it.
        /// </summary>
        protected bool                                 m_InPropertyDestroyer;

        private readonly NativeToolSelectionObserver   m_spModelObserver;

        private bool                                   m_IsDisposed;

        /// <summary>
        /// Multicast delegate of subclass destroyers, invoked in the order they were registered.
        /// </summary>
        private Action                                 m_PropertyDestroyer;

        #endregion //fields

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe NativeBackedViewModel(IToolpathLatheToolSelection* pNativeModel)
        {
            m_spNativeModel = new NativeToolSelectionModel(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*) pNativeModel;
            m_spModelObserver = new NativeToolSelectionObserver(m_pModelProxy);
        }

        #region destruction

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseModel()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                // The flag is set before the call, so a destroyer that re-enters Dispose cannot
                // run the list a second time. The delegate is then dropped, and with it the
                // references to the destroyers.
                m_PropertyDestroyer?.Invoke();
                m_PropertyDestroyer = null;
            }
        }

        private void OnDisposed()
        {
        }

        #endregion //destruction

         #region notifications
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler in the read, combine and write of the field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChanged = (PropertyChangedEventHandler) Delegate.Combine(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChanged = (PropertyChangedEventHandler) Delegate.Remove(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the check and the call cannot cause a null invocation.
            var handler = m_PropertyChanged;
            handler?.Invoke(sender, e);
        }
        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Combine(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Remove(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            var handler = m_ErrorsChanged;
            handler?.Invoke(sender, e);
        }
        #endregion //notifications

        #region error info
        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        /// <summary>
        /// Always empty, as is each per-property error below; GetErrors returns null rather than an
        /// empty sequence.
        /// </summary>
        string IDataErrorInfo.Error => string.Empty;

        string IDataErrorInfo.this[string propertyName] => string.Empty;

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }
        #endregion //error info
        #region user api impl
        /// <summary>
        /// Reads the pointer through the record, so it is only usable until Dispose deletes that
        /// record.
        /// </summary>
        [Browsable(false)]
        public unsafe IToolpathLatheToolSelection
            *RawNativeModel =>
         m_spNativeModel.GetModelPointer();
       #endregion //user api impl

        #region impl
        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares target and method, so the same method on the same
            // instance is skipped while an equal method on another instance is added. Registering
            // DestroyToolSlotProperty twice leaves one entry.
            if(m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer =
                    (Action) Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }
        #endregion //impl

        #region IDisposable impl
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose(false) does nothing in this class.
            if (disposing)
            {
                try
                {
                    ReleaseModel();
                }
                finally //continue destructor chain
                {
                        try
                        {
                            // The observer is disposed before the model record whose proxy it
                            // observes.
                            m_spModelObserver.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                m_spNativeModel.Dispose();
                            }
                            finally
                            {
                            }
                        }
                }
            }
        }
        /// <summary>
        /// SuppressFinalize follows Dispose(true), so the finalizer path is skipped once managed
        /// cleanup has run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion //IDisposable impl

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
