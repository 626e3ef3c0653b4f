/*
 * Holds a native record that NativeMethods.NewModelRecord creates for a feed rate unit model, and
 * hands out the model pointer stored in that record. Both accessors read the record's first
 * pointer. Dispose deletes the record and nulls the field, and both dispose paths end in the same
 * DoDispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace ManagedUI.Interop
{
    public sealed partial class NativeFeedRateUnitHandle : IDisposable
    {
        private unsafe FeedRateUnitSharedPtr* pPtr;

        public unsafe NativeFeedRateUnitHandle(IToolpathLatheLead.IEditableFeedRateUnit* model)
        {
            this.pPtr = (FeedRateUnitSharedPtr*)NativeMethods.NewModelRecord((global::IObservableModelProxy*)model);
        }

        private unsafe void DoDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
        private void DoFinalize() { this.DoDispose(); }

        public unsafe IToolpathLatheLead.IEditableFeedRateUnit* @get() => *(IToolpathLatheLead.IEditableFeedRateUnit**)this.pPtr;
        [SpecialName]
        public unsafe IToolpathLatheLead.IEditableFeedRateUnit* op_MemberSelection() => *(IToolpathLatheLead.IEditableFeedRateUnit**)this.pPtr;

        public unsafe void reset() => global::Module1.ResetFeedRateUnitPointer(this.pPtr);

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing)
            {
                this.DoDispose();
                return;
            }

            this.DoFinalize();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
