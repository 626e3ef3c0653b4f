/*
 * Owns a native observer record created for a model proxy: the constructor makes it, reset passes
 * it to the chain-observer reset in the native module, and Dispose deletes it and nulls the
 * pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using NativeLayout;

public sealed partial class ChainModelObserver : IDisposable
{
    private unsafe ChainModelObserverRecord* pPtr;

    public unsafe ChainModelObserver( IObservableModelProxy* pProxy )
    {
        pPtr = ( ChainModelObserverRecord* )NativeMethods.NewObserverRecord( pProxy );
    }

    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord( pPtr ); pPtr = null; }
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }

    public unsafe void reset()
    {
        NativeModule.ResetChainObserver( pPtr );
        GC.KeepAlive( this );
    }

    /// <summary>
    /// Both branches do the same, since ReleaseOnFinalize only forwards to ReleaseOnDispose.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void Dispose( bool disposing )
    {
        if ( disposing )
        {
            ReleaseOnDispose();
        }
        else
        {
            ReleaseOnFinalize();
        }
    }

    public void Dispose()
    {
        Dispose( true );
        GC.SuppressFinalize( this );
        GC.KeepAlive( this );
    }
}
