/*
 * Base for view models that mirror a host lathe tool-data model, built like NativeBackedViewModel
 * but on NativeToolDataModel and NativeToolDataObserver. The constructor wraps the model in a
 * record, reads the same pointer as its observable proxy and attaches an observer. Subclasses
 * register destroyers for their properties. Dispose(true) runs those destroyers once, then
 * disposes the observer, then the model record, with finally blocks keeping the chain going after
 * a failure. Error reporting always answers empty, and events are combined under a lock on the
 * instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    /// <summary>
    /// View model wrapper for BriraTro.ToolpathLatheToolData
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class NativeToolDataBackedViewModel : IViewModelBase, IDisposable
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
        /// Owns the native record; RawNativeModel reads the model pointer back through it.
        /// </summary>
        protected readonly NativeToolDataModel         m_spNativeModel;

        /// <summary>
        /// Aliases the native model pointer as its proxy; the observer and subclasses use it, and
        /// nothing releases it separately.
        /// </summary>
        protected unsafe IObservableModelProxy
                                                       *m_pModelProxy;

        /// <summary>
        /// Raised by subclass destroyers during teardown; this class neither reads nor clears it.
        /// </summary>
        protected bool                                 m_InPropertyDestroyer;

        private readonly NativeToolDataObserver        m_spModelObserver;

        private bool                                   m_IsDisposed;

        /// <summary>
        /// Multicast delegate of destroyers, invoked in registration order and then dropped.
        /// </summary>
        private Action                                 m_PropertyDestroyer;

        #endregion //fields

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe NativeToolDataBackedViewModel(IToolpathLatheToolData* pNativeModel)
        {
            m_spNativeModel = new NativeToolDataModel(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*) pNativeModel;
            m_spModelObserver = new NativeToolDataObserver(m_pModelProxy);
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
                // The flag is set before this call, so a destroyer that re-enters Dispose cannot
                // run the list twice.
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
            // Synchronized locks on this instance, so parallel add and remove calls cannot
            // overwrite each other's change to the field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChanged = (PropertyChangedEventHandler) Delegate.Combine(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChanged = (PropertyChangedEventHandler) Delegate.Remove(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null-conditional reads the field once, so a handler removed on another thread
            // cannot cause a null invocation.
            m_PropertyChanged?.Invoke(sender, e);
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
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Combine(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Remove(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            m_ErrorsChanged?.Invoke(sender, e);
        }
        #endregion //notifications

        #region error info
        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        /// <summary>
        /// Always empty, as is each per-property error below; GetErrors returns null.
        /// </summary>
        string IDataErrorInfo.Error => string.Empty;

        string IDataErrorInfo.this[string propertyName] => string.Empty;

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }
        #endregion //error info
        #region user api impl
        [Browsable(false)]
        public unsafe IToolpathLatheToolData* RawNativeModel
        {
            get
            {
                // Valid only while the record exists; after Dispose the record field is null.
                IToolpathLatheToolData* model = m_spNativeModel.GetModelPointer();
                GC.KeepAlive(this);
                return model;
            }
        }
        #endregion //user api impl

        #region impl
        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares method and target, so a repeat registration of the same
            // method on the same instance is ignored.
            bool alreadyRegistered = m_PropertyDestroyer != null
                && Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) != -1;
            if (!alreadyRegistered)
            {
                m_PropertyDestroyer = (Action) Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }
        #endregion //impl

        #region IDisposable impl
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer path does no work in this class.
            if (!disposing)
            {
                return;
            }

            try
            {
                ReleaseModel();
            }
            finally //continue destructor chain
            {
                try
                {
                    // The observer is disposed before the model record whose proxy it observes,
                    // and the inner finally still disposes the record if this throws.
                    m_spModelObserver.Dispose();
                }
                finally
                {
                    m_spNativeModel.Dispose();
                }
            }
        }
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
