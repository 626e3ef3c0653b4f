/*
 * Base class for view models bound to a host thread-shape chain. The constructor wraps the chain
 * in a ChainNativeHandle and builds a ChainModelObserver on the same address taken as its proxy.
 * Derived classes add teardown actions through RegisterPropertyDestroyer. Dispose(true) runs those
 * actions once, then disposes the observer and last the handle, each later step in a finally so an
 * earlier throw cannot skip it. Events use explicit delegate fields with synchronized add and
 * remove accessors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public partial class ChainNativeViewModelBase : IViewModelBase, IDisposable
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
        /// Readonly, so the handle taken in the constructor is the one Dispose releases;
        /// RawNativeModel reads the chain pointer through it.
        /// </summary>
        protected readonly global::ChainNativeHandle
        m_spNativeModel;

        /// <summary>
        /// Same address as the chain passed in, reinterpreted as its proxy; assigning it takes no
        /// reference of its own.
        /// </summary>
        protected unsafe global::IObservableModelProxy*
        m_pModelProxy;

        /// <summary>
        /// Set to true by derived destroyers as they tear down their property.
        /// </summary>
        protected bool
        m_InPropertyDestroyer;

        private readonly global::ChainModelObserver
        m_spModelObserver;

        private bool
        m_IsDisposed;

        /// <summary>
        /// Multicast delegate of derived teardown actions, invoked in registration order.
        /// </summary>
        private Action
        m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe ChainNativeViewModelBase( global::IToolpathLatheThreadCustomShapeChain* pNativeModel )
        {
            m_spNativeModel = new global::ChainNativeHandle( pNativeModel );
            // Every host model begins with its observable proxy.
            m_pModelProxy = ( global::IObservableModelProxy* )pNativeModel;
            // The observer is built on the proxy after the handle exists, and Dispose releases
            // them in the reverse order.
            m_spModelObserver = new global::ChainModelObserver( m_pModelProxy );
            PostConstruct();
        }

        private void PostConstruct() {}

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // Synchronized locks the instance around add and remove, so two threads
                // subscribing at once cannot lose a handler in the combine-and-store.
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
            // Copying to a local keeps a concurrent unsubscribe between the null check and the
            // call from leaving a null delegate to invoke.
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

        [Browsable( false )]
        public unsafe global::IToolpathLatheThreadCustomShapeChain*
        RawNativeModel
        {
            get
            {
                global::IToolpathLatheThreadCustomShapeChain* pModel = m_spNativeModel.GetChainPointer();
                GC.KeepAlive( this );
                return pModel;
            }
        }

        protected void RegisterPropertyDestroyer( Action destroyer )
        {
            // Delegate equality compares target and method, so registering the same method of the
            // same instance twice adds it once; for example, two calls with DestroyPitchProperty
            // leave one entry.
            if ( m_PropertyDestroyer == null || Array.LastIndexOf( m_PropertyDestroyer.GetInvocationList(), destroyer ) == -1 )
            {
                m_PropertyDestroyer = ( Action )Delegate.Combine( m_PropertyDestroyer, destroyer );
            }
            GC.KeepAlive( this );
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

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

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void FinalRelease()
        {
            // The flag is set before the actions run, so a second Dispose skips them even if one
            // of them threw.
            if ( !m_IsDisposed )
            {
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
            // With disposing false nothing is released here.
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
                        // Observer before handle: the observer is released while the model it
                        // watches is still referenced.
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

        public void RaiseErrorsChanged( string propertyName )
        {
            raise_ErrorsChanged( this, new DataErrorsChangedEventArgs( propertyName ) );
        }
    }
}
