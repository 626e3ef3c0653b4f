/*
 * Owns an observer record that NativeMethods creates on a model proxy; NativeViewModel keeps one
 * per wrapped model and disposes it after its property destroyers and before its native handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable

public sealed partial class FeedRateUnitValueObserver : IDisposable
{
  private unsafe NativeLayout.FeedRateUnitValueObserverRecord* pPtr;

  public unsafe FeedRateUnitValueObserver(IObservableModelProxy* proxy)
  {
    this.pPtr = (NativeLayout.FeedRateUnitValueObserverRecord*) NativeMethods.NewObserverRecord(proxy);
  }

  private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
  private void FinalizePointer() { this.ReleasePointer(); }

  /// <summary>
  /// Resets the observer through the record but keeps the record itself; only Dispose deletes it.
  /// </summary>
  public unsafe void reset()
  {
    NativeMethods.ResetModelObserver(this.pPtr);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      this.ReleasePointer();
    }
    else
    {
      this.FinalizePointer();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
  }
}
