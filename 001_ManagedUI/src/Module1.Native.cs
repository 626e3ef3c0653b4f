/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static void spk(NativeLayout.NativeStockModel* record) { NativeMethods.ResetRecord(record); }
	internal static void spe(NativeLayout.Record16_69* record) { NativeMethods.ResetRecord(record); }
}
