/*
 * Wraps one native editable feed-rate model for data binding. The constructor takes a
 * RetractFeedRateUnitHandle on the model pointer and a RetractFeedRateUnitObserver on the same
 * pointer viewed as its proxy. It also exposes change and error events whose add and remove
 * accessors lock on the instance. Derived editors register destroyer delegates, and Dispose(true)
 * runs them once, then disposes the observer and then the handle. Each later step sits in a
 * finally, so it still runs if an earlier one throws, while Dispose(false) releases nothing here.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public partial class EditableModelBase : IViewModelBase, IDisposable
    {
        #region Members

        public static string IsInvalidPropertyName = "IsInvalid";
        public static string ErrorSeverity = "Error";
        public static string WarningSeverity = "Warning";
        public static string InformationSeverity = "Information";
        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        protected readonly global::RetractFeedRateUnitHandle m_spNativeModel;
        protected unsafe IObservableModelProxy* m_pModelProxy = null;
        /// <summary>
        /// Set to true by each property destroyer in the derived editors as it runs; they reach it
        /// through protected access.
        /// </summary>
        protected bool m_InPropertyDestroyer = false;
        private readonly RetractFeedRateUnitObserver m_spModelObserver;
        /// <summary>
        /// Guards ReleaseModel so the destroyers run at most once, however often Dispose(true) is
        /// called.
        /// </summary>
        private bool m_IsDisposed = false;
        /// <summary>
        /// Multicast delegate of the registered destroyers, invoked in registration order and
        /// cleared after the first run.
        /// </summary>
        private Action m_PropertyDestroyer;

        #endregion

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe EditableModelBase(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* pNativeModel)
        {
            // The handle is created first; RawNativeModel reads the model pointer back through it.
            m_spNativeModel = new global::RetractFeedRateUnitHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new RetractFeedRateUnitObserver(m_pModelProxy);
        }

        #region IObservableModel Members

        private void RegisterPropertyDestroyers()
        {
        }

        #region Protected Methods

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized on an instance accessor locks this object, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler; Combine and Remove each build a new
            // delegate rather than changing the old one.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value); }
        }
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying to a local means a handler removed on another thread between the null test
            // and the call cannot turn the call into a null invocation.
            var handler = m_PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        public virtual bool HasErrors { get; }
        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value); }
        }
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            var handler = m_ErrorsChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        public virtual void RaisePropertyChanged(String propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public void RaiseErrorsChanged(String propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        String IDataErrorInfo.Error
        {
            get { return String.Empty; }
        }

        String IDataErrorInfo.this[String propertyName]
        {
            get { return String.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(String propertyName)
        {
            return null;
        }
        #endregion

        #region Public Properties

        public bool IsInvalid { get; }
        [BrowsableAttribute(false)]
        public unsafe IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* RawNativeModel
        {
            get
            {
                // Keeping this object reachable until the pointer has been read keeps the handle
                // it holds alive across the read.
                var returnVal = m_spNativeModel.GetPointer();
                GC.KeepAlive(this);
                return returnVal;
            }
        }

        #endregion

        #region Protected Methods

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegates compare equal by target and method, so the same method on the same
            // instance is added once. For example, the base and derived command destroyers give a
            // list of two, and registering either again still leaves two.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseModel()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                // If a destroyer throws, the rest of the list is skipped and, because m_IsDisposed
                // is already true, not retried; the exception reaches Dispose, whose finally
                // blocks still release the observer and handle.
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
            if (disposing)
            {
                try
                {
                    ReleaseModel();
                }
                finally
                {

                    try
                    {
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

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to call a finalizer for this object, since the native records
            // have already been released.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion

        #endregion
    }
}
