/*
 * Owns one native observer record created from a model proxy. The constructor asks NativeMethods
 * for the record, reset passes it to ResetModelObserver, and both Dispose paths delete it through
 * DestroyNative, which also nulls the pointer.
 */
using System;

public sealed partial class NativeModelObserver : IDisposable
{
   private unsafe NativeLayout.NativeModelObserverRecord* pPtr;

   public unsafe NativeModelObserver(IObservableModelProxy* proxy)
   {
      pPtr = (NativeLayout.NativeModelObserverRecord*)NativeMethods.NewObserverRecord(proxy);
   }

   /// <summary>
   /// The pointer is nulled after deletion so this object no longer refers to the freed record.
   /// </summary>
   private unsafe void DestroyNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
   private void FinalizeNative() { DestroyNative(); }

   public unsafe void reset()
   {
      NativeMethods.ResetModelObserver(pPtr);
   }

   /// <summary>
   /// Explicit disposal runs DestroyNative; the finalizer uses FinalizeNative, which calls it.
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
