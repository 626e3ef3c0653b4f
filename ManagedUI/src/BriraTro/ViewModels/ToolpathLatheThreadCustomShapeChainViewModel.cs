/*
 * Wraps a host thread-shape chain for binding, exposing a select command, an editable pitch and an
 * editable chain name. The constructor creates the two editors and registers one destroyer per
 * property with ChainNativeViewModelBase. The base invokes them once, in registration order, when
 * the view model is disposed with disposing true. Each destroyer clears its field, raises
 * PropertyChanged so bound views read null, and only then disposes the old value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using NativeLayout;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadCustomShapeChainViewModel : ChainNativeViewModelBase
    {
#region 'structors
        private bool
        m_IsDisposed;

        /// <summary>
        /// Only flips this class's own disposed flag; the properties are torn down by the base
        /// through the registered destroyers.
        /// </summary>
        private void FinalRelease()
        {
            if ( !m_IsDisposed )
            {
                m_IsDisposed = true;
            }
        }
        
        private void PostConstruct() {}        

        public unsafe ToolpathLatheThreadCustomShapeChainViewModel( IToolpathLatheThreadCustomShapeChain* pNativeModel ) : base( pNativeModel )
        {
            m_Pitch = new EditableDoubleViewModel();
            m_ChainName = new EditableStringViewModel();
            // The select command has no callback here; the host's chain selection answers it.
            RegisterPropertyDestroyer( DestroySelectChainCommandProperty );
            // Registration order is teardown order: the select command is cleared first, then
            // pitch, then chain name.
            RegisterPropertyDestroyer( DestroyPitchProperty );
            RegisterPropertyDestroyer( DestroyChainNameProperty );
            PostConstruct();
        }

        /// <summary>
        /// Runs the local release first and the base release in a finally, so the base still runs
        /// the destroyers and frees the observer and native handle if FinalRelease throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                try
                {
                    FinalRelease();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }

#endregion   // 'structors

#region Instance ViewModelProperties

        ICommand
        m_SelectChainCommand;

        [DisplayName( "SelectChainCommand" )]
        public ICommand
        SelectChainCommand
        {
            get
            {
                return m_SelectChainCommand;
            }
        }

        /// <summary>
        /// The field is cleared before PropertyChanged is raised, and the old command is disposed
        /// only when it implements IDisposable.
        /// </summary>
        private void DestroySelectChainCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_SelectChainCommand;
            m_SelectChainCommand = null;
            RaisePropertyChanged( "SelectChainCommand" );
            if ( null != oldValue as IDisposable )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        EditableDoubleViewModel
        m_Pitch;

        public EditableDoubleViewModel Pitch => m_Pitch;

        /// <summary>
        /// Same order as the command destroyer, but the old pitch editor is disposed whenever it
        /// was non-null.
        /// </summary>
        private void DestroyPitchProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_Pitch;
            m_Pitch = null;
            RaisePropertyChanged( "Pitch" );
            if ( null != oldValue )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        EditableStringViewModel
        m_ChainName;

        public EditableStringViewModel ChainName => m_ChainName;

        private void DestroyChainNameProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_ChainName;
            m_ChainName = null;
            RaisePropertyChanged( "ChainName" );
            if ( null != oldValue )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

#endregion // Instance ViewModelProperties


	}
}
