/*
 * Allocates raw native memory, constructs in it a value record that targets a NativeBlock, and
 * exposes that target. Both Dispose paths delete the record and null the pointer.
 */
using NativeLayout;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable

public sealed partial class NativeValueHandle : IDisposable
{
  private unsafe NativeLayout.NativeValueRecord* pPtr;

  private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
  private void FinalizePointer() { this.ReleasePointer(); }

  public unsafe NativeValueHandle(NativeBlock* block)
  {
    NativeValueRecord* memory = (NativeValueRecord*) NativeMethods.@new(16UL);
    // constructed stays false only if ConstructValueHandle throws; the finally then frees the
    // memory with the same byte count it was allocated with, and the exception still propagates. A
    // null allocation leaves pPtr null with nothing to free.
    bool constructed = false;
    try
    {
      if (memory != null)
      {
        this.pPtr = NativeMethods.ConstructValueHandle(memory, block);
        constructed = true;
      }
      else
      {
        this.pPtr = null;
        constructed = true;
      }
    }
    finally
    {
      if (!constructed)
        NativeMethods.delete(memory, 16UL);
    }
  }

  public unsafe NativeBlock* GetNativeTarget()
  {
    // Needs a constructed record, because it reads through pPtr, which is null after a null
    // allocation or after Dispose.
    NativeBlock* target = *(NativeBlock**) this.pPtr;
    GC.KeepAlive(this);
    return target;
  }

  public unsafe void reset()
  {
    NativeMethods.ResetValueHandle(this.pPtr);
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
