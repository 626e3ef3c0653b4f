/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static void tbr(ManagedUI.Interop.RetractSettingsModel* observer) { NativeMethods.DetachObserver(observer); }
	internal static void tby(ManagedUI.Interop.NativeFeedRateModelProxy* observer) { NativeMethods.DetachObserver(observer); }
	internal static void sio(InteropModel* observer) { NativeMethods.DetachObserver(observer); }
	internal static void tfv(ManagedUI.Interop.NativeValueTarget* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ttz(NativeLayout.Record16_05* record) { NativeMethods.ResetRecord(record); }
	internal static void tlc(NativeLayout.Record16_100* record) { NativeMethods.ResetRecord(record); }
	internal static void ttw(NativeLayout.Record16_06* record) { NativeMethods.ResetRecord(record); }
	internal static void tla(NativeLayout.Record16_101* record) { NativeMethods.ResetRecord(record); }
	internal static void tlh(NativeLayout.Record16_41* record) { NativeMethods.ResetRecord(record); }
	internal static void tlr(NativeLayout.Record16_20* record) { NativeMethods.ResetRecord(record); }
	internal static void ttx(NativeLayout.Record16_04* record) { NativeMethods.ResetRecord(record); }
	internal static void tlm(NativeLayout.Record16_99* record) { NativeMethods.ResetRecord(record); }
	internal static void sjt(NativeLayout.CustomConditionsNative* record) { NativeMethods.ResetRecord(record); }
	internal static void sjh(NativeLayout.Record16_76* record) { NativeMethods.ResetRecord(record); }
	internal static void sjo(NativeLayout.Record16_33* record) { NativeMethods.ResetRecord(record); }
	internal static void sju(NativeLayout.PassMethodNative* record) { NativeMethods.ResetRecord(record); }
	internal static void sjj(NativeLayout.Record16_75* record) { NativeMethods.ResetRecord(record); }
	internal static void trs(NativeLayout.Record16_38* record) { NativeMethods.ResetRecord(record); }
}
