/*
 * Owns a native model record built from a chain's observable proxy and reads the chain pointer
 * back out of it. GetChainPointer and op_MemberSelection return the same value; reset passes the
 * record to native code, and Dispose deletes it and nulls the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using NativeLayout;

public sealed partial class ChainNativeHandle : IDisposable
{
    private unsafe NativeChainModel* pPtr;

    public unsafe ChainNativeHandle( IToolpathLatheThreadCustomShapeChain* pChain )
    {
        pPtr = ( NativeChainModel* )NativeMethods.NewModelRecord( ( IObservableModelProxy* )pChain );
    }

    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord( pPtr ); pPtr = null; }
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }

    public unsafe IToolpathLatheThreadCustomShapeChain* GetChainPointer()
    {
        // The record's first field is read as the chain pointer; GC.KeepAlive holds the handle
        // reachable until that read is done.
        IToolpathLatheThreadCustomShapeChain* pChain = *( IToolpathLatheThreadCustomShapeChain** )pPtr;
        GC.KeepAlive( this );
        return pChain;
    }

    public unsafe IToolpathLatheThreadCustomShapeChain* op_MemberSelection()
    {
        IToolpathLatheThreadCustomShapeChain* pChain = *( IToolpathLatheThreadCustomShapeChain** )pPtr;
        GC.KeepAlive( this );
        return pChain;
    }

    public unsafe void reset()
    {
        NativeModule.ResetChainModel( pPtr );
        GC.KeepAlive( this );
    }

    /// <summary>
    /// Either branch deletes the record the same way.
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
