/*
 * Owns a native observer record for a spindle-origin proxy: created in the constructor, passed to
 * the native module by reset, and deleted with the pointer nulled on Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using NativeLayout;

public sealed partial class SpindleOriginModelObserver : IDisposable
{
    private unsafe SpindleOriginModelObserverRecord* pPtr;

    public unsafe SpindleOriginModelObserver( IObservableModelProxy* proxy )
    {
        pPtr = ( SpindleOriginModelObserverRecord* )NativeMethods.NewObserverRecord( proxy );
    }

    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord( pPtr ); pPtr = null; }
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }

    public unsafe void reset()
    {
        NativeModule.ResetSpindleOriginObserver( pPtr );
        GC.KeepAlive( this );
    }

    /// <summary>
    /// Both branches free the record the same way, because ReleaseOnFinalize just calls
    /// ReleaseOnDispose.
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
