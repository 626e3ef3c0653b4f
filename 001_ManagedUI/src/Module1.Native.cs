/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static void ResetBAxisManagerPointer(NativeLayout.BAxisManagerSharedPtr* record) { NativeMethods.ResetRecord(record); }
	internal static void tub(NativeLayout.NativeModelHandle* record) { NativeMethods.ResetRecord(record); }
	internal static void trx(NativeLayout.Record16_78* record) { NativeMethods.ResetRecord(record); }
}
