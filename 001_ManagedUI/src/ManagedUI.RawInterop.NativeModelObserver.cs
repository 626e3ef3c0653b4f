using System;

public sealed partial class NativeModelObserver : IDisposable
{
   private unsafe NativeLayout.Record16_104* pPtr;

   public unsafe void reset()
   {
      NativeMethods.ResetModelObserver(pPtr);
   }

   /// <summary>
   /// DestroyNative runs only on explicit disposal; the finalizer uses FinalizeNative instead.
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
