/*
 * Owns a native model record built from a spindle origin's proxy and reads the origin pointer back
 * from the record's first field. GetSpindlePointer and op_MemberSelection return that same
 * pointer; reset hands the record to native code, and Dispose deletes it and nulls the field.
 */
using System;
using System.Runtime.ExceptionServices;
using NativeLayout;

public sealed partial class SpindleOriginNativeHandle : IDisposable
{
    private unsafe NativeSpindleOriginModel* pPtr;

    public unsafe SpindleOriginNativeHandle( IToolpathLatheSpindleOrigin* model )
    {
        pPtr = ( NativeSpindleOriginModel* )NativeMethods.NewModelRecord( ( IObservableModelProxy* )model );
    }

    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord( pPtr ); pPtr = null; }
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }

    public unsafe IToolpathLatheSpindleOrigin* GetSpindlePointer()
    {
        // GC.KeepAlive after the read keeps the handle reachable until the pointer has been taken
        // from the record.
        IToolpathLatheSpindleOrigin* pOrigin = *( IToolpathLatheSpindleOrigin** )pPtr;
        GC.KeepAlive( this );
        return pOrigin;
    }

    public unsafe IToolpathLatheSpindleOrigin* op_MemberSelection()
    {
        IToolpathLatheSpindleOrigin* pOrigin = *( IToolpathLatheSpindleOrigin** )pPtr;
        GC.KeepAlive( this );
        return pOrigin;
    }

    public unsafe void reset()
    {
        NativeModule.ResetSpindleOriginModel( pPtr );
        GC.KeepAlive( this );
    }

    /// <summary>
    /// Disposing and non-disposing paths release identically.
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
