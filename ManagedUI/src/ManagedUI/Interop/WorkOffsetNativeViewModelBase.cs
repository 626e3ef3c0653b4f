/*
 * Base class for view models bound to an editable work-offset method of a spindle origin. A
 * WorkOffsetNativeHandle holds the model and a WorkOffsetModelObserver watches the same address
 * taken as its proxy. Derived classes queue teardown actions through RegisterPropertyDestroyer.
 * Dispose(true) runs those actions once, then releases the observer and, in a nested finally, the
 * handle. PropertyChanged and ErrorsChanged keep their handlers in private fields behind locked
 * add and remove accessors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public partial class WorkOffsetNativeViewModelBase : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        private PropertyChangedEventHandler
        m_PropertyChanged;

        private EventHandler<DataErrorsChangedEventArgs>
        m_ErrorsChanged;

        /// <summary>
        /// The handle from the constructor, released last in Dispose; RawNativeModel reads the
        /// method pointer through it.
        /// </summary>
        protected readonly global::WorkOffsetNativeHandle
        m_spNativeModel;

        /// <summary>
        /// The model address seen as its observable proxy; the observer is built on it, and it is
        /// not released separately.
        /// </summary>
        protected unsafe global::IObservableModelProxy*
        m_pModelProxy;

        /// <summary>
        /// Set by derived destroyers when their property teardown begins.
        /// </summary>
        protected bool
        m_InPropertyDestroyer;

        private readonly global::WorkOffsetModelObserver
        m_spModelObserver;

        private bool
        m_IsDisposed;

        /// <summary>
        /// Teardown actions from derived classes, combined so they run in the order registered.
        /// </summary>
        private Action
        m_PropertyDestroyer;

        private void PostConstruct() {}

        /// <summary>
        /// Takes a counted reference to the host's editable value and attaches an observer to its
        /// proxy; Dispose releases both.
        /// </summary>
        public unsafe WorkOffsetNativeViewModelBase( global::IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pNativeModel )
        {
            m_spNativeModel = new global::WorkOffsetNativeHandle( pNativeModel );
            // Every host model begins with its observable proxy.
            m_pModelProxy = ( global::IObservableModelProxy* )pNativeModel;
            // The observer is created after the handle and disposed before it.
            m_spModelObserver = new global::WorkOffsetModelObserver( m_pModelProxy );
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // The instance lock on add and remove keeps two concurrent subscribers from both
                // reading the old delegate and dropping one handler.
                m_PropertyChanged = ( PropertyChangedEventHandler )Delegate.Combine( m_PropertyChanged, value );
                GC.KeepAlive( this );
            }
            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                m_PropertyChanged = ( PropertyChangedEventHandler )Delegate.Remove( m_PropertyChanged, value );
                GC.KeepAlive( this );
            }
        }

        protected virtual void raise_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Copying the delegate first means a concurrent unsubscribe cannot turn it null
            // between the check and the call.
            var handler = m_PropertyChanged;
            if ( handler != null )
            {
                handler( sender, e );
            }
        }

        public virtual void RaisePropertyChanged( string propertyName )
        {
            raise_PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
        }

        public virtual bool
        HasErrors
        {
            // No setter or initializer, so this reads false unless a derived class overrides it.
            get;
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                m_ErrorsChanged = ( EventHandler<DataErrorsChangedEventArgs> )Delegate.Combine( m_ErrorsChanged, value );
                GC.KeepAlive( this );
            }
            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                m_ErrorsChanged = ( EventHandler<DataErrorsChangedEventArgs> )Delegate.Remove( m_ErrorsChanged, value );
                GC.KeepAlive( this );
            }
        }

        protected virtual void raise_ErrorsChanged( object sender, DataErrorsChangedEventArgs e )
        {
            var handler = m_ErrorsChanged;
            if ( handler != null )
            {
                handler( sender, e );
            }
        }

        public void RaiseErrorsChanged( string propertyName )
        {
            raise_ErrorsChanged( this, new DataErrorsChangedEventArgs( propertyName ) );
        }

        public bool
        IsInvalid
        {
            // Get-only, not virtual and not assigned by this constructor, so after construction it
            // reads false.
            get;
        }

        /// <summary>
        /// Error, the indexer and GetErrors report no error text for any property: empty strings
        /// and a null list.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[ string propertyName ]
        {
            get { return string.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors( string propertyName )
        {
            return null;
        }

        [Browsable( false )]
        public unsafe global::IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod*
        RawNativeModel
        {
            get
            {
                global::IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pModel = m_spNativeModel.GetWorkOffsetPointer();
                GC.KeepAlive( this );
                return pModel;
            }
        }

        protected void RegisterPropertyDestroyer( Action destroyer )
        {
            // Example: a second registration of the same destroyer method on the same instance
            // finds it in the invocation list and adds nothing.
            if ( m_PropertyDestroyer == null || Array.LastIndexOf( m_PropertyDestroyer.GetInvocationList(), destroyer ) == -1 )
            {
                m_PropertyDestroyer = ( Action )Delegate.Combine( m_PropertyDestroyer, destroyer );
            }
            GC.KeepAlive( this );
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void FinalRelease()
        {
            if ( !m_IsDisposed )
            {
                // The flag is set before the actions run, so repeating Dispose never reruns them,
                // even if one threw.
                m_IsDisposed = true;
                if ( m_PropertyDestroyer != null )
                {
                    m_PropertyDestroyer();
                }
                m_PropertyDestroyer = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            // Only disposing true releases anything here.
            if ( disposing )
            {
                try
                {
                    FinalRelease();
                }
                finally
                {
                    try
                    {
                        // Disposed inside the outer finally, so a throw from a destroyer still
                        // releases the observer and then the handle.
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
            Dispose( true );
            GC.SuppressFinalize( this );
            GC.KeepAlive( this );
        }
    }
}
