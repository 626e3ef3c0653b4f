/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static void ResetStandardObserver(NativeLayout.Record16_24* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachValuesObserver(NativeLayout.NativeValuesObserver* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ygp(NativeLayout.NativeChain* record) { NativeMethods.ResetRecord(record); }
	internal static void ygb(NativeLayout.Record16_52* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetMotionControl(NativeLayout.NativeMotionControl* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetValueObserver(NativeLayout.Record16_50* record) { NativeMethods.ResetRecord(record); }
	internal static void xwj(NativeLayout.Record16_22* record) { NativeMethods.ResetRecord(record); }
	internal static void xuu(NativeLayout.NativeMemberTarget* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetValuesObserver(NativeLayout.ValuesObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ToolpathLatheBAxisBasicMotionControlDestroyView(NativeLayout.NativeValuesObserver* observer) { NativeMethods.DetachObserver(observer); }
}
