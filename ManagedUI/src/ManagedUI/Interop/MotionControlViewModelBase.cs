using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    /// <summary>
    /// A base class with default implementation for the B-axis basic motion control native model.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MotionControlViewModelBase : IViewModelBase, IDisposable
    {
        protected readonly global::BasicMotionControlHandle m_spNativeModel;
        protected unsafe global::IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly global::ValueObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe MotionControlViewModelBase(global::IToolpathLatheBAxisBasicMotionControl* pNativeModel)
        {
            m_spNativeModel = new global::BasicMotionControlHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new global::ValueObserverHandle(m_pModelProxy);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        string IDataErrorInfo.Error => string.Empty;

        string IDataErrorInfo.this[string propertyName] => string.Empty;

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // A destroyer is added only once, so each property is destroyed once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void DisposeManagedState()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                m_PropertyDestroyer?.Invoke();
                m_PropertyDestroyer = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The destroyers run first, then the observer and the native model are released,
                // each in its own finally block.
                try
                {
                    DisposeManagedState();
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
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
