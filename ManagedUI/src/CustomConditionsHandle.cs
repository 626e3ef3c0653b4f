/*
 * Owns a native record made by NativeMethods.NewModelRecord for a custom conditions model, which
 * it receives through its observable proxy. GetCustomConditions and op_MemberSelection both read
 * the model pointer stored in the record's first slot. Dispose deletes the record and nulls the
 * pointer, so the accessors and reset must not be called after it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class CustomConditionsHandle : IDisposable
{
	/// <summary>
	/// Null after DisposeHandle. Every accessor dereferences it without a check.
	/// </summary>
	private unsafe CustomConditionsNative* pPtr;

	/// <summary>
	/// The model pointer is cast to its proxy, the same cast CustomConditionsViewModelBase makes
	/// when it builds its observer.
	/// </summary>
	public unsafe CustomConditionsHandle(IToolpathLatheThreadCustomConditions* model)
	{
		pPtr = (CustomConditionsNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	public unsafe IToolpathLatheThreadCustomConditions* GetCustomConditions()
	{
		// Reads the first pointer-sized slot of the record as the model pointer. GC.KeepAlive
		// keeps this handle reachable until the read is done.
		IToolpathLatheThreadCustomConditions* result = *(IToolpathLatheThreadCustomConditions**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	[SpecialName]
	public unsafe IToolpathLatheThreadCustomConditions* op_MemberSelection()
	{
		IToolpathLatheThreadCustomConditions* result = *(IToolpathLatheThreadCustomConditions**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		Module1.ResetCustomConditions(pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Both branches end in DisposeHandle, so disposing only chooses the path taken.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
