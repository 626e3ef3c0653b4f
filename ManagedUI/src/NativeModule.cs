/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class NativeModule
{
	/// <summary>
	/// Each Reset method hands its typed pointer unchanged to NativeMethods.ResetRecord. The
	/// separate parameter types only let the compiler reject a record of the wrong kind. No null
	/// check is made here, so a null pointer reaches ResetRecord as given.
	/// </summary>
	internal static void ResetToolSelectionModel(NativeLayout.NativeToolSelectionModelRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// Models and their observers come in pairs, each with its own method. A call passes on only
	/// the one pointer it is given, so resetting a model record does not pass its observer record
	/// along with it.
	/// </summary>
	internal static void ResetToolSelectionObserver(NativeLayout.NativeToolSelectionObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolDataModel(NativeLayout.NativeToolDataModelRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolDataObserver(NativeLayout.NativeToolDataObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// The spindle origin and work offset records use NativeLayout type names in another pattern
	/// from the tool records above, but they take the same ResetRecord path.
	/// </summary>
	internal static void ResetSpindleOriginModel(NativeLayout.NativeSpindleOriginModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSpindleOriginObserver(NativeLayout.SpindleOriginModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetWorkOffsetModel(NativeLayout.NativeWorkOffsetModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetWorkOffsetObserver(NativeLayout.WorkOffsetModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// The names that end in Pointer reset the same way; the suffix changes nothing in the call.
	/// </summary>
	internal static void ResetToolOrientationPointer(NativeLayout.ToolOrientationNativeRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolOrientationObserverPointer(NativeLayout.ToolOrientationObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTurretIndexPointer(NativeLayout.TurretIndexNativeRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTurretIndexObserverPointer(NativeLayout.TurretIndexObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetEditableTurretIndexPointer(NativeLayout.EditableTurretIndexNativeRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetEditableTurretIndexObserverPointer(NativeLayout.EditableTurretIndexObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// The interop model record is reset like the others. DetachObserver below instead acts on an
	/// InteropModel itself rather than on a NativeLayout record.
	/// </summary>
	internal static void ResetInteropModelPointer(NativeLayout.InteropModelNativeRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// This is the only method here that does not go to ResetRecord: it forwards an InteropModel
	/// pointer to NativeMethods.DetachObserver.
	/// </summary>
	internal static void DetachObserver(InteropModel* observer) { NativeMethods.DetachObserver(observer); }
	/// <summary>
	/// The parametric, shape style, trapezoidal, chain and compensation direction pairs below keep
	/// the same model-then-observer order.
	/// </summary>
	internal static void ResetParametricModel(NativeLayout.ParametricNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetParametricObserver(NativeLayout.ParametricModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeStyleModel(NativeLayout.ShapeStyleNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeStyleObserver(NativeLayout.ShapeStyleModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTrapezoidalModel(NativeLayout.TrapezoidalNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTrapezoidalObserver(NativeLayout.TrapezoidalModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetChainModel(NativeLayout.NativeChainModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetChainObserver(NativeLayout.ChainModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCompensationDirection(NativeLayout.NativeCompensationDirection* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCompensationDirectionObserver(NativeLayout.CompensationDirectionObserverRecord* record) { NativeMethods.ResetRecord(record); }
}
