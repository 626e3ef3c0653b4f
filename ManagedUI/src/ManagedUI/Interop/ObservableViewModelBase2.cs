using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ObservableViewModelBase2 : IViewModelBase, IDisposable
    {
        #region Members
        #region TreeView
        /// <summary>
        /// These names are shared by every instance, and none is set in this file.
        /// </summary>
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        #endregion
        #endregion

        /// <summary>
        /// Gets the underlying native manager.
        /// </summary>
        [Browsable(false)]
        public unsafe IToolpathLatheThreadCustomManager* RawNativeModel
        {
            get
            {
                // The manager pointer stays valid only while m_spNativeModel is alive, so it must
                // not be used after Dispose.
                IToolpathLatheThreadCustomManager* pManager = m_spNativeModel.GetManager();
                // Stops this object from being collected, and its finalizer from running, before
                // the pointer has been read.
                GC.KeepAlive(this);
                return pManager;
            }
        }   // property RawNativeModel

        public unsafe ObservableViewModelBase2(IToolpathLatheThreadCustomManager* pNativeModel)
        {
            m_spNativeModel = new CustomManagerHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new CustomManagerObserver(m_pModelProxy);
        }

        public virtual bool HasErrors { get; }

        string IDataErrorInfo.Error => string.Empty;

        string IDataErrorInfo.this[string propertyName] => string.Empty;

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName) => null;

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void OnDestroy()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                m_PropertyDestroyer?.Invoke();
                m_PropertyDestroyer = null;
            }
        }

        #region Methods
        /// <summary>
        /// Registers the property destroyer.
        /// </summary>
        /// <param name="destroyer">The destroyer.</param>
        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Adds each destroyer at most once, so a second registration of the same delegate does
            // not tear the property down twice. Delegates compare equal when they have the same
            // target and method.
            if ((null == m_PropertyDestroyer) ||
                (Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1))
            {
                m_PropertyDestroyer += destroyer;
            }
            GC.KeepAlive(this);
        }	// method RegisterPropertyDestroyer
        #endregion

        #region Methods
        /// <summary>
        /// Called when an instance of this class is being disposed of.
        /// </summary>
        /// <remarks>Classes overriding this method should call their base classes since this method
        /// is not called by the finalizer.</remarks>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The properties are destroyed first, while the observer and native model they
                    // may rely on still exist.
                    OnDestroy();
                }
                finally
                {
                    try
                    {
                        // The observer is released before the model it watches; the nested finally
                        // still frees the model if this step throws.
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }   // if (disposing)
        }   // method Dispose(bool)

        /// <summary>
        /// Releases the resources of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization here means a disposed instance does not also run the
            // finalizer path.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }   // method Dispose
        #endregion

        #region Members

        /// <summary>
        /// Set by each Destroy...Property method and never cleared in this class.
        /// </summary>
        protected bool m_InPropertyDestroyer = false;		// Indicates that a property is being destroyed, cause's property change notification to be processed differently

        #region Native Model Members

        /// <summary>
        /// Underlying model used to generate this view model
        /// </summary>
        protected readonly CustomManagerHandle m_spNativeModel;
        protected unsafe IObservableModelProxy* m_pModelProxy;
        private readonly CustomManagerObserver m_spModelObserver;
        #endregion
        #endregion

        #region Helper Classes
        #region Methods
        /// <summary>
        /// Creates the category collection wrapping the native collection.
        /// </summary>
        /// <param name="field">The field receiving the collection.</param>
        /// <param name="collection">The native collection.</param>
        protected unsafe void CreateCategoryCollection(ref ShapeCategoryCollection field, IToolpathLatheThreadCustomShapeParametricCategoryCollection* collection)
        {
            field = new ShapeCategoryCollection((NativeShapeCategoryCollection*)collection);
        }  // method CreateCategoryCollection
        #endregion
        #endregion

        #region PropertyChanged
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                PrivatePropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PrivatePropertyChangedEvent, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                PrivatePropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(PrivatePropertyChangedEvent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot cause a null call.
            PropertyChangedEventHandler handler = PrivatePropertyChangedEvent;
            if (null != handler)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Notifies the property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion	// PropertyChanged

        #region ErrorsChanged
        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                PrivateErrorsChangedEvent = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(PrivateErrorsChangedEvent, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                PrivateErrorsChangedEvent = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(PrivateErrorsChangedEvent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the ErrorsChanged event.
        /// </summary>
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // Copied to a local for the same reason as in raise_PropertyChanged.
            EventHandler<DataErrorsChangedEventArgs> handler = PrivateErrorsChangedEvent;
            if (null != handler)
            {
                handler(sender, e);
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        #endregion	// ErrorsChanged

        #region Members
        private PropertyChangedEventHandler PrivatePropertyChangedEvent;
        private EventHandler<DataErrorsChangedEventArgs> PrivateErrorsChangedEvent;

        private bool m_IsDisposed;
        private Action m_PropertyDestroyer;
        #endregion
    }   // class ObservableViewModelBase2
}   // namespace
