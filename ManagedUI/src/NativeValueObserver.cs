/*
 * Owns a native value-observer record built from a model proxy and exposes the selection pointer
 * stored at the record's start through op_MemberSelection. EditableSelectionViewModel passes that
 * pointer to NativeMethods.Disconnect and then calls reset; Dispose deletes the record through
 * DestroyNative.
 */
using System;

public sealed partial class NativeValueObserver : IDisposable
{
   private unsafe NativeLayout.NativeValueObserverRecord* pPtr;

   public unsafe NativeValueObserver(IObservableModelProxy* proxy)
   {
      // Uses the same NewObserverRecord call as NativeModelObserver, but reads the result as a
      // value-observer record.
      pPtr = (NativeLayout.NativeValueObserverRecord*)NativeMethods.NewObserverRecord(proxy);
   }

   private unsafe void DestroyNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
   private void FinalizeNative() { DestroyNative(); }

   public unsafe ManagedUI.Interop.NativeSelection* op_MemberSelection()
   {
      return *(ManagedUI.Interop.NativeSelection**)pPtr;
   }

   public unsafe void reset()
   {
      NativeMethods.ResetValueObserver(pPtr);
   }

   /// <summary>
   /// Explicit disposal destroys the native object; the finalizer path finalizes it, which destroys it
   /// too.
   /// </summary>
   protected void Dispose(bool disposing)
   {
      if (disposing)
      {
         DestroyNative();
      }
      else
      {
         FinalizeNative();
      }
   }

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
}
