/*
 * Owns a native record, created from an observable model proxy, that holds a value observer. The
 * member-selection accessor reads the observer pointer from the record's first word, and explicit
 * disposal or finalization deletes the record.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace ManagedUI.Interop
{
    public sealed partial class NativeValueObserverHandle : IDisposable
    {
        /// <summary>
        /// Native record whose first word points to the value observer.
        /// </summary>
        private unsafe NativeValueObserverHandleRecord* pPtr;

        public unsafe NativeValueObserverHandle(global::IObservableModelProxy* proxy)
        {
            this.pPtr = (NativeValueObserverHandleRecord*)NativeMethods.NewObserverRecord(proxy);
        }

        /// <summary>
        /// Deletes the record and nulls the pointer; the finalizer path reaches this through
        /// DoFinalize.
        /// </summary>
        private unsafe void DoDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
        private void DoFinalize() { this.DoDispose(); }

        /// <summary>
        /// Dereferences pPtr, which is null after disposal, so the accessor must be used before
        /// Dispose.
        /// </summary>
        [SpecialName]
        public unsafe ValueObserverNative* op_MemberSelection() => *(ValueObserverNative**)this.pPtr;

        public unsafe void reset() => global::Module1.ResetValueObserver(this.pPtr);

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
            // Suppressing finalization avoids a second release of the native observer.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
