using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// The observer that EditableValueBase2 attaches for its standard and for its recent values, in
/// the same shape as the other observer handles.
/// </summary>
public sealed partial class ValuesObserver : IDisposable
{
	private unsafe NativeLayout.ValuesObserverRecord* pPtr;

	public unsafe ValuesObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.ValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	// The record is released once: the cleared pointer makes a second call do nothing.
	private unsafe void Destroy() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { Destroy(); }

	[SpecialName]
	public unsafe NativeLayout.NativeValuesObserver* op_MemberSelection()
	{
		// The first slot of the record holds the observer.
		NativeLayout.NativeValuesObserver* observer = *(NativeLayout.NativeValuesObserver**)pPtr;
		GC.KeepAlive(this);
		return observer;
	}

	public unsafe void reset()
	{
		Module1.ResetValuesObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
			return;
		}
		FinalizeHandle();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
