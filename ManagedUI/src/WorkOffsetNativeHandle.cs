/*
 * Owns a native model record made from a work-offset method's proxy and returns the method pointer
 * stored first in that record. GetWorkOffsetPointer and op_MemberSelection read it identically;
 * reset passes the record to native code, and Dispose deletes it and sets the field to null.
 */
using System;
using System.Runtime.ExceptionServices;
using NativeLayout;

public sealed partial class WorkOffsetNativeHandle : IDisposable
{
    private unsafe NativeWorkOffsetModel* pPtr;

    public unsafe WorkOffsetNativeHandle( IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* model )
    {
        // The method is cast to its observable proxy because the record is built from the proxy
        // type.
        pPtr = ( NativeWorkOffsetModel* )NativeMethods.NewModelRecord( ( IObservableModelProxy* )model );
    }

    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord( pPtr ); pPtr = null; }
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }

    public unsafe IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* GetWorkOffsetPointer()
    {
        // The read happens before GC.KeepAlive, so the handle stays reachable until the pointer is
        // in hand.
        IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pMethod = *( IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod** )pPtr;
        GC.KeepAlive( this );
        return pMethod;
    }

    public unsafe IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* op_MemberSelection()
    {
        IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pMethod = *( IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod** )pPtr;
        GC.KeepAlive( this );
        return pMethod;
    }

    public unsafe void reset()
    {
        NativeModule.ResetWorkOffsetModel( pPtr );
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
