/*
 * Owns an observer record on a model proxy, whose first field is read as a ValuesObserverProxy.
 * EditableValueBase3 keeps two of these, one for standard units and one for recent units, and
 * detaches each by passing that proxy to ReleaseObserver before calling reset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace ManagedUI.Interop;

public sealed partial class NativeValuesObserver : IDisposable
{
  private unsafe NativeLayout.NativeValuesObserverRecord* pPtr;

  public unsafe NativeValuesObserver(IObservableModelProxy* proxy)
  {
    this.pPtr = (NativeLayout.NativeValuesObserverRecord*) NativeMethods.NewObserverRecord(proxy);
  }

  private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
  private void FinalizePointer() { this.ReleasePointer(); }

  [SpecialName]
  public unsafe ValuesObserverProxy* op_MemberSelection()
  {
    // Reads the record's first field, so it needs pPtr to be set, which holds only until Dispose.
    ValuesObserverProxy* observer = *(ValuesObserverProxy**) this.pPtr;
    GC.KeepAlive(this);
    return observer;
  }

  public unsafe void reset()
  {
    NativeMethods.ResetValuesObserver(this.pPtr);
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
