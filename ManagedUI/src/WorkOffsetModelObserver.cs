/*
 * Owns a native observer record for a work-offset proxy: made in the constructor, handed to the
 * native module's work-offset reset, and deleted with the pointer nulled on Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using NativeLayout;

public sealed partial class WorkOffsetModelObserver : IDisposable
{
    private unsafe WorkOffsetModelObserverRecord* pPtr;

    public unsafe WorkOffsetModelObserver( IObservableModelProxy* proxy )
    {
        pPtr = ( WorkOffsetModelObserverRecord* )NativeMethods.NewObserverRecord( proxy );
    }

    /// <summary>
    /// ReleaseOnFinalize forwards to ReleaseOnDispose, so both Dispose branches free the record the
    /// same way.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord( pPtr ); pPtr = null; }
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }

    public unsafe void reset()
    {
        NativeModule.ResetWorkOffsetObserver( pPtr );
        GC.KeepAlive( this );
    }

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
