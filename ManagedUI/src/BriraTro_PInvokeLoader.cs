/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class BriraTro_PInvokeLoader
{
	internal static void CutDepthMethodHandle_reset(NativeLayout.CutDepthMethodNative* record) { NativeMethods.ResetRecord(record); }
	internal static void CutDepthMethodObserverHandle_reset(NativeLayout.CutDepthMethodObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ValuesObserverHandle_reset(NativeLayout.ValuesObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ReleaseValuesObserver(ManagedUI.Interop.ValuesCollectionNative* observer) { NativeMethods.DetachObserver(observer); }
	internal static void OvercutHandle_reset(NativeLayout.OvercutRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void OvercutObserverHandle_reset(NativeLayout.OvercutObserverRecord* record) { NativeMethods.ResetRecord(record); }
}
