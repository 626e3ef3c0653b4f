/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static void ResetLeadTarget(NativeLayout.NativeLeadTarget* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadObserver(NativeLayout.Record16_63* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadObserver(NativeLayout.Record16_53* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateTarget(NativeLayout.NativeFeedRateTarget* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateObserver(NativeLayout.Record16_61* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateUnitPointer(NativeLayout.FeedRateUnitSharedPtr* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetModelObserver(NativeLayout.Record16_62* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetValueObserver(NativeLayout.Record16_29* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachValueObserver(ManagedUI.Interop.ValueObserverNative* observer) { NativeMethods.DetachObserver(observer); }
}
