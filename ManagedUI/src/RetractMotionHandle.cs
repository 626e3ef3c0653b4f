/*
 * Owns a native record built from a retract motion model's proxy and returns the motion pointer
 * kept in the record's first field. Either dispose path deletes the record and nulls the pointer,
 * so GetNative and the member-selection accessor belong before Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class RetractMotionHandle
	: IDisposable
{
	private unsafe NativeLayout.RetractMotionRecord* pPtr;

	public unsafe RetractMotionHandle(IToolpathLatheThreadRetractMotion* model)
	{
		pPtr = (NativeLayout.RetractMotionRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe IToolpathLatheThreadRetractMotion* GetNative()
	{
		// Reads the first field of the record as the interface pointer.
		IToolpathLatheThreadRetractMotion* ptr = *(IToolpathLatheThreadRetractMotion**)pPtr;
		GC.KeepAlive(this);
		return ptr;
	}

	[SpecialName]
	public unsafe IToolpathLatheThreadRetractMotion* op_MemberSelection()
	{
		// Same pointer as GetNative.
		IToolpathLatheThreadRetractMotion* ptr = *(IToolpathLatheThreadRetractMotion**)pPtr;
		GC.KeepAlive(this);
		return ptr;
	}

	/// <summary>
	/// Passes the record to Module1.ResetRetractMotion, keeping this object reachable until the
	/// call finishes.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetRetractMotion(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
			return;
		}
		FinalizeHandle();
	}

	/// <summary>
	/// SuppressFinalize follows the explicit release, so the runtime will not finalize this object
	/// afterwards.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
