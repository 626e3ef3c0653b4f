/*
 * Owns a native observer record created from a model proxy. reset passes the record to
 * NativeModule, and Dispose on either path deletes the record and nulls the field.
 */
using System;
using System.Runtime.ExceptionServices;

#region native pointer wrapper

public sealed unsafe partial class NativeToolDataObserver : IDisposable
{
    private NativeLayout.NativeToolDataObserverRecord* pPtr;

    public NativeToolDataObserver(IObservableModelProxy* proxy)
    {
        pPtr = (NativeLayout.NativeToolDataObserverRecord*) NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// The field is nulled after deletion; the finalizer path runs this same step.
    /// </summary>
    private void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void Finalizing_Destructor() { OnDispose(); }

    #region reset
    public void reset()
    {
        NativeModule.ResetToolDataObserver(pPtr);
        GC.KeepAlive(this);
    }
    #endregion
    #region dispose
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        else
        {
            Finalizing_Destructor();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);

        GC.KeepAlive(this);
    }
    #endregion
}

#endregion
