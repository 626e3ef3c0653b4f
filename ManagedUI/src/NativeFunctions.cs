/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class NativeFunctions
{
	internal static void ResetRopeModel(NativeLayout.RopeNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRopeObserver(NativeLayout.ParametricRopeObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetButtressModel(NativeLayout.ButtressNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetButtressObserver(NativeLayout.ParametricButtressObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSquareModel(NativeLayout.SquareNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSquareObserver(NativeLayout.ParametricSquareObserverRecord* record) { NativeMethods.ResetRecord(record); }
}
