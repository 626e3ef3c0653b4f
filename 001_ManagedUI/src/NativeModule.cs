/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class NativeModule
{
	internal static void ResetToolSelectionModel(NativeLayout.Record16_13* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolSelectionObserver(NativeLayout.Record16_108* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolDataModel(NativeLayout.Record16_10* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolDataObserver(NativeLayout.Record16_105* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSpindleOriginModel(NativeLayout.NativeSpindleOriginModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSpindleOriginObserver(NativeLayout.Record16_67* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetWorkOffsetModel(NativeLayout.NativeWorkOffsetModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetWorkOffsetObserver(NativeLayout.Record16_66* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolOrientationPointer(NativeLayout.Record16_12* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolOrientationObserverPointer(NativeLayout.Record16_107* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTurretIndexPointer(NativeLayout.Record16_15* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTurretIndexObserverPointer(NativeLayout.Record16_110* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetEditableTurretIndexPointer(NativeLayout.Record16_14* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetEditableTurretIndexObserverPointer(NativeLayout.Record16_109* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetInteropModelPointer(NativeLayout.Record16_43* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachObserver(InteropModel* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetParametricModel(NativeLayout.ParametricNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetParametricObserver(NativeLayout.Record16_84* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeStyleModel(NativeLayout.ShapeStyleNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeStyleObserver(NativeLayout.Record16_83* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTrapezoidalModel(NativeLayout.TrapezoidalNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTrapezoidalObserver(NativeLayout.Record16_89* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetChainModel(NativeLayout.NativeChainModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetChainObserver(NativeLayout.Record16_82* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCompensationDirection(NativeLayout.NativeCompensationDirection* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetModelObserver(NativeLayout.Record16_51* record) { NativeMethods.ResetRecord(record); }
}
