/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class NativeModule
{
	internal static void ResetCompensationDirection(NativeLayout.NativeCompensationDirection* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetModelObserver(NativeLayout.Record16_51* record) { NativeMethods.ResetRecord(record); }
}
