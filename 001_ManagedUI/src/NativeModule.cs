/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class NativeModule
{
	internal static void ResetParametricModel(NativeLayout.ParametricNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetParametricObserver(NativeLayout.Record16_84* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeStyleModel(NativeLayout.ShapeStyleNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeStyleObserver(NativeLayout.Record16_83* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTrapezoidalModel(NativeLayout.TrapezoidalNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetTrapezoidalObserver(NativeLayout.Record16_89* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetChainModel(NativeLayout.NativeChainModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetChainObserver(NativeLayout.Record16_82* record) { NativeMethods.ResetRecord(record); }
}
