/*
 * Each class owns one native record, created from a proxy pointer in its constructor.
 * op_MemberSelection, and GetHandle, read the pointer in the record's first slot. reset passes the
 * whole record to Module1. Dispose deletes the record through NativeMethods and sets the field to
 * null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using CNCSoftware.MVVM;

public sealed partial class BasicMotionControlHandle : IDisposable
{
	private unsafe NativeLayout.NativeMotionControl* pPtr;

	public unsafe BasicMotionControlHandle(IToolpathLatheBAxisBasicMotionControl* model)
	{
		// The pointer returned by NativeMethods.NewModelRecord is owned here until Destroy.
		pPtr = (NativeLayout.NativeMotionControl*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	/// <summary>
	/// After this, pPtr is null, so GetHandle and op_MemberSelection must not be called.
	/// </summary>
	private unsafe void Destroy() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { Destroy(); }

	public unsafe IToolpathLatheBAxisBasicMotionControl* GetHandle()
	{
		IToolpathLatheBAxisBasicMotionControl* handle = *(IToolpathLatheBAxisBasicMotionControl**)pPtr;
		// Keeps this object reachable until the read finishes, so finalization cannot delete the
		// record during the read.
		GC.KeepAlive(this);
		return handle;
	}

	[SpecialName]
	public unsafe IToolpathLatheBAxisBasicMotionControl* op_MemberSelection()
	{
		IToolpathLatheBAxisBasicMotionControl* handle = *(IToolpathLatheBAxisBasicMotionControl**)pPtr;
		GC.KeepAlive(this);
		return handle;
	}

	public unsafe void reset()
	{
		Module1.ResetMotionControl(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Explicit disposal runs Destroy. The finalizer takes the FinalizeHandle path, which
			// calls it.
			Destroy();
			return;
		}
		FinalizeHandle();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		// After an explicit Destroy the pointer is null, so finalization is suppressed to prevent
		// a second DeleteRecord.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class ValueObserverHandle : IDisposable
{
	private unsafe NativeLayout.ValueObserverRecord* pPtr;

	public unsafe ValueObserverHandle(IObservableModelProxy* proxy)
	{
		// The pointer returned by NativeMethods.NewObserverRecord is owned here and released only
		// by Destroy.
		pPtr = (NativeLayout.ValueObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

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
		// Acts on the whole record, not on the observer pointer that op_MemberSelection returns.
		Module1.ResetValueObserver(pPtr);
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
		// Same order as BasicMotionControlHandle: delete the record, then suppress finalization.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
