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
}
