/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class NativeFunctions
{
	internal static void ResetRopeModel(NativeLayout.RopeNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRopeObserver(NativeLayout.Record16_87* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetButtressModel(NativeLayout.ButtressNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetButtressObserver(NativeLayout.Record16_85* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSquareModel(NativeLayout.SquareNativeModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetSquareObserver(NativeLayout.Record16_88* record) { NativeMethods.ResetRecord(record); }
}
