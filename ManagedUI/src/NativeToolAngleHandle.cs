/*
 * Holds a native record that keeps a reference to a tool-angle model. GetNativeToolAngle and
 * op_MemberSelection both read the model pointer back from the record's first field, and Dispose
 * deletes the record through DestroyNative.
 */
using System;

public sealed partial class NativeToolAngleHandle : IDisposable
{
   private unsafe NativeLayout.NativeToolAngleRecord* pPtr;

   public unsafe NativeToolAngleHandle(IToolpathLatheToolAngle* model)
   {
      // The model is viewed as its observable proxy when the record is created, the same cast
      // ViewModelBase makes.
      pPtr = (NativeLayout.NativeToolAngleRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
   }

   private unsafe void DestroyNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
   private void FinalizeNative() { DestroyNative(); }

   public unsafe IToolpathLatheToolAngle* GetNativeToolAngle()
   {
      // Valid only before DestroyNative runs, because that sets pPtr to null.
      return *(IToolpathLatheToolAngle**)pPtr;
   }

   public unsafe IToolpathLatheToolAngle* op_MemberSelection()
   {
      return *(IToolpathLatheToolAngle**)pPtr;
   }

   public unsafe void reset()
   {
      NativeMethods.ResetToolAngle(pPtr);
   }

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
