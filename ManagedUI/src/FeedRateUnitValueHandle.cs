/*
 * Owns a native record created around a feed-rate unit value and gives access to the model pointer
 * stored in the record's first field. Both Dispose paths end in ReleasePointer, which deletes the
 * record and nulls the field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable

public sealed partial class FeedRateUnitValueHandle : IDisposable
{
  private unsafe NativeLayout.NativeValue* pPtr;

  public unsafe FeedRateUnitValueHandle(NativeFeedRateUnitValue* model)
  {
    this.pPtr = (NativeLayout.NativeValue*) NativeMethods.NewModelRecord((IObservableModelProxy*) model);
  }

  private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
  private void FinalizePointer() { this.ReleasePointer(); }

  /// <summary>
  /// Reads the first pointer-sized field of the record, so it is valid only while pPtr is set, that
  /// is, before Dispose; KeepAlive holds this handle reachable until the read is done.
  /// </summary>
  public unsafe NativeFeedRateUnitValue* GetNativePointer()
  {
    NativeFeedRateUnitValue* model = *(NativeFeedRateUnitValue**) this.pPtr;
    GC.KeepAlive(this);
    return model;
  }

  [SpecialName]
  public unsafe NativeFeedRateUnitValue* op_MemberSelection()
  {
    NativeFeedRateUnitValue* model = *(NativeFeedRateUnitValue**) this.pPtr;
    GC.KeepAlive(this);
    return model;
  }

  public unsafe void reset()
  {
    NativeMethods.ResetNativeModel(this.pPtr);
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
