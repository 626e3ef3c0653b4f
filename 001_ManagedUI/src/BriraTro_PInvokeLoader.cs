/// <summary>
/// Part of the native half of this library (see NativeMethods): the functions its callers reach
/// under this name, over the same records.
/// </summary>
internal static unsafe class BriraTro_PInvokeLoader
{
	internal static void CutDepthMethodHandle_reset(NativeLayout.CutDepthMethodNative* record) { NativeMethods.ResetRecord(record); }
	internal static void ModelObserverHandle2_reset(NativeLayout.Record16_79* record) { NativeMethods.ResetRecord(record); }
	internal static void ValuesObserverHandle_reset(NativeLayout.Record16_34* record) { NativeMethods.ResetRecord(record); }
	internal static void ReleaseValuesObserver(ManagedUI.Interop.ValuesCollectionNative* observer) { NativeMethods.DetachObserver(observer); }
	internal static void OvercutHandle_reset(NativeLayout.Record16_02* record) { NativeMethods.ResetRecord(record); }
	internal static void OvercutObserverHandle_reset(NativeLayout.Record16_97* record) { NativeMethods.ResetRecord(record); }
}
