/*
 * Owns a native observer record that NativeMethods.NewObserverRecord creates for a model proxy, as
 * EditableViewModelBase2 uses it. Dispose(true) and Dispose(false) both delete the record through
 * DoDispose and null the pointer. reset hands the record to Module1.ResetModelObserver.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace ManagedUI.Interop
{
    public sealed partial class NativeModelObserverHandle : IDisposable
    {
        private unsafe NativeModelObserverHandleRecord* pPtr;

        public unsafe NativeModelObserverHandle(global::IObservableModelProxy* proxy)
        {
            this.pPtr = (NativeModelObserverHandleRecord*)NativeMethods.NewObserverRecord(proxy);
        }

        private unsafe void DoDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
        private void DoFinalize() { this.DoDispose(); }

        public unsafe void reset() => global::Module1.ResetModelObserver(this.pPtr);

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
            // SuppressFinalize follows because the record has already been deleted.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
