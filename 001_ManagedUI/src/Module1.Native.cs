/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static NativeLayout.Record16_113* @new(ulong size) { return (NativeLayout.Record16_113*)NativeMethods.@new(size); }
	internal static void delete(void* memory, ulong size) { NativeMethods.delete(memory, size); }
	internal static NativeLayout.Record16_113* ConstructWrappingHandle(NativeLayout.Record16_113* memory, NativeLayout.NativeObservableSource* source) { return (NativeLayout.Record16_113*)NativeMethods.ConstructRecord(memory, source, &((IObservableModelProxy*)source)->UseCount); }
	internal static void ResetWrappingHandle(NativeLayout.Record16_113* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCollectionHandle(NativeLayout.Record16_18* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachCollectionObserver(ManagedUI.Interop.NativeCollectionData* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetNativeObjectHandle(NativeLayout.Record16_36* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachObserver(ManagedUI.Interop.NativeObject* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetCategoryHandle(NativeLayout.NativeCategoryObserver* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetModelObserverHandle(NativeLayout.Record16_86* record) { NativeMethods.ResetRecord(record); }
}
