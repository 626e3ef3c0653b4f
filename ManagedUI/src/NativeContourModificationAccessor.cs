/*
 * Owns one native record that NewModelRecord builds from a contour modification model, handed over
 * as its observable proxy. GetModel and op_MemberSelection both return the model pointer kept at
 * the record's start. reset calls the native reset, and Dispose deletes the record.
 */
using System;
using System.Windows;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class NativeContourModificationAccessor : IDisposable
{
	unsafe NativeLayout.ContourModificationPointerRecord* pPtr;

	unsafe public NativeContourModificationAccessor(IToolpathLatheLead.IEditableContourModificationType* model)
	{
		pPtr = (NativeLayout.ContourModificationPointerRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	void FinalizePointer() { DestroyPointer(); }

	unsafe public IToolpathLatheLead.IEditableContourModificationType* GetModel()
	{
		// Same read as op_MemberSelection, so the record must still exist.
		var result = *(IToolpathLatheLead.IEditableContourModificationType**)pPtr;
		GC.KeepAlive(this);
		return result;
	}
	[SpecialName]
	unsafe public IToolpathLatheLead.IEditableContourModificationType* op_MemberSelection()
	{
		var result = *(IToolpathLatheLead.IEditableContourModificationType**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	unsafe public void reset()
	{
		NativeMethods.ResetContourModificationPointer(pPtr);
		GC.KeepAlive(this);
	}
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both Dispose paths end in DestroyPointer, which nulls pPtr after the native delete.
		if (disposing)
		{
			DestroyPointer();
		}
		else
		{
			FinalizePointer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}
}
