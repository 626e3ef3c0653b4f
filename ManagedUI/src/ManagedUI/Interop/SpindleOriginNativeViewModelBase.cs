/*
 * Base class for view models bound to a host spindle origin, built like the chain base: a
 * SpindleOriginNativeHandle holds the model and a SpindleOriginModelObserver watches its proxy.
 * Derived classes queue teardown actions through RegisterPropertyDestroyer. Dispose(true) runs
 * them once, then releases the observer and then the handle, each later step in a finally. Event
 * subscription is locked per instance, and the error members return empty strings and a null error
 * list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public partial class SpindleOriginNativeViewModelBase : IViewModelBase, IDisposable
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
        /// Readonly handle released in Dispose; RawNativeModel reads the spindle-origin pointer
        /// through it.
        /// </summary>
        protected readonly global::SpindleOriginNativeHandle
        m_spNativeModel;

        /// <summary>
        /// Proxy view of the model passed to the constructor, used to attach the observer; no
        /// reference is taken for it.
        /// </summary>
        protected unsafe global::IObservableModelProxy*
        m_pModelProxy;

        /// <summary>
        /// Set by derived destroyers once they start tearing down their property.
        /// </summary>
        protected bool
        m_InPropertyDestroyer;

        private readonly global::SpindleOriginModelObserver
        m_spModelObserver;

        private bool
        m_IsDisposed;

        /// <summary>
        /// Multicast teardown delegate; each action appears at most once and runs in the order
        /// added.
        /// </summary>
        private Action
        m_PropertyDestroyer;

        private void PostConstruct() {}

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe SpindleOriginNativeViewModelBase( global::IToolpathLatheSpindleOrigin* pNativeModel )
        {
            m_spNativeModel = new global::SpindleOriginNativeHandle( pNativeModel );
            // Every host model begins with its observable proxy.
            m_pModelProxy = ( global::IObservableModelProxy* )pNativeModel;
            // The observer is attached after the handle is created and is released before it in
            // Dispose.
            m_spModelObserver = new global::SpindleOriginModelObserver( m_pModelProxy );
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // Synchronized add and remove lock the instance, so concurrent subscriptions
                // cannot overwrite each other's combined delegate.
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
            // The local copy keeps the null check and the call on the same delegate even if
            // another thread unsubscribes in between.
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

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool
        HasErrors
        {
            // With no setter or initializer this reads false unless a derived class overrides it.
            get;
        }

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
        public unsafe global::IToolpathLatheSpindleOrigin*
        RawNativeModel
        {
            get
            {
                global::IToolpathLatheSpindleOrigin* pModel = m_spNativeModel.GetSpindlePointer();
                GC.KeepAlive( this );
                return pModel;
            }
        }

        protected void RegisterPropertyDestroyer( Action destroyer )
        {
            // Example: registering DestroyPitchProperty from one instance twice leaves a single
            // entry, because delegates from the same method and target compare equal.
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
                // Marked disposed before the actions run, so a repeated Dispose cannot run them
                // again even after one threw.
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
            // Only disposing true releases anything; with false this method does nothing.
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
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        // The handle is released last, in a finally, so a throw while disposing
                        // the observer still frees the model record.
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
