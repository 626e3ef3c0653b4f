/*
 * Base for view models over a native parameter model. It owns a model handle and an observer
 * handle for the model's proxy, raises property and error change events, and keeps the destroyers
 * that subclasses register for their properties. Dispose(true) runs the destroyers once, then
 * deletes the observer record and then the model record. Each step sits in a finally, so later
 * steps still run if one throws. Dispose(false) releases nothing here, because each handle has its
 * own finalizer. The error interfaces answer with empty strings or null.
 */
using System;
using System.ComponentModel;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public unsafe partial class NativeParametersViewModelBase : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        protected readonly NativeParametersHandle m_spNativeModel;
        /// <summary>
        /// A raw pointer to the same address as the native model; nothing here releases it.
        /// </summary>
        protected IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly NativeParametersObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        /// <summary>
        /// A multicast delegate of the registered destroyers, invoked in registration order.
        /// </summary>
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public NativeParametersViewModelBase(IToolpathLatheThreadParameters* pNativeModel)
        {
            m_spNativeModel = new NativeParametersHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new NativeParametersObserverHandle(m_pModelProxy);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the event to a local keeps the null check and the call on one snapshot, even if
        /// a handler unsubscribes in between.
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(sender, args);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected virtual void OnErrorsChanged(object sender, DataErrorsChangedEventArgs args)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = ErrorsChanged;

            if (handler != null)
                handler(sender, args);
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        string IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }

        /// <summary>
        /// Hidden from property grids; the getter returns the model pointer stored at the start of
        /// the record that the handle holds.
        /// </summary>
        [Browsable(false)]
        public IToolpathLatheThreadParameters* RawNativeModel
        {
            get { return m_spNativeModel.GetNativeParameters(); }
        }

        /// <summary>
        /// Delegate equality compares target and method, so registering
        /// DestroyStartPositionProperty twice on one instance adds it only once.
        /// </summary>
        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
                m_PropertyDestroyer += destroyer;
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void DisposeViewModel()
        {
            // The flag is set before the destroyers run, so a nested Dispose call skips them. If
            // one destroyer throws, the rest of the list is skipped and never retried.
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

        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    DisposeViewModel();
                }
                finally
                {
                    try
                    {
                        // Each handle's own Dispose suppresses its finalizer, so no record is
                        // deleted a second time at collection.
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
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            OnErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
