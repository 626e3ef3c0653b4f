/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.2.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	internal static void ttb(NativeLayout.Record16_08* record) { NativeMethods.ResetRecord(record); }
	internal static void ton(NativeLayout.Record16_103* record) { NativeMethods.ResetRecord(record); }
	internal static void ttc(NativeLayout.Record16_07* record) { NativeMethods.ResetRecord(record); }
	internal static void top(NativeLayout.Record16_102* record) { NativeMethods.ResetRecord(record); }
	internal static void tou(NativeLayout.Record16_42* record) { NativeMethods.ResetRecord(record); }
	internal static void tdx(ManagedUI.Interop.NativeValueListEntry* observer) { NativeMethods.DetachObserver(observer); }
	internal static void tsy(NativeLayout.NativeOrientation* record) { NativeMethods.ResetRecord(record); }
	internal static void toz(NativeLayout.Record16_95* record) { NativeMethods.ResetRecord(record); }
	internal static void sgj(NativeLayout.ThreadAllowanceNative* record) { NativeMethods.ResetRecord(record); }
	internal static void sgh(NativeLayout.Record16_74* record) { NativeMethods.ResetRecord(record); }
	internal static void spk(NativeLayout.NativeStockModel* record) { NativeMethods.ResetRecord(record); }
	internal static void spe(NativeLayout.Record16_69* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadTarget(NativeLayout.NativeLeadTarget* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadObserver(NativeLayout.Record16_63* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadObserver(NativeLayout.Record16_53* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateTarget(NativeLayout.NativeFeedRateTarget* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateObserver(NativeLayout.Record16_61* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateUnitPointer(NativeLayout.FeedRateUnitSharedPtr* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetModelObserver(NativeLayout.Record16_62* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetValueObserver(NativeLayout.Record16_29* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachValueObserver(ManagedUI.Interop.ValueObserverNative* observer) { NativeMethods.DetachObserver(observer); }
	internal static void spi(NativeLayout.NativeFinishMotionControl* record) { NativeMethods.ResetRecord(record); }
	internal static void spg(NativeLayout.Record16_77* record) { NativeMethods.ResetRecord(record); }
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
	internal static void ResetStandardObserver(NativeLayout.Record16_24* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachValuesObserver(NativeLayout.NativeValuesObserver* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ygp(NativeLayout.NativeChain* record) { NativeMethods.ResetRecord(record); }
	internal static void ygb(NativeLayout.Record16_52* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetMotionControl(NativeLayout.NativeMotionControl* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetValueObserver(NativeLayout.Record16_50* record) { NativeMethods.ResetRecord(record); }
	internal static void xwj(NativeLayout.Record16_22* record) { NativeMethods.ResetRecord(record); }
	internal static void xuu(NativeLayout.NativeMemberTarget* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ToolpathLatheBAxisBasicMotionControlDestroyView(NativeLayout.NativeValuesObserver* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetBAxisManagerPointer(NativeLayout.BAxisManagerSharedPtr* record) { NativeMethods.ResetRecord(record); }
	internal static void tub(NativeLayout.NativeModelHandle* record) { NativeMethods.ResetRecord(record); }
	internal static void trx(NativeLayout.Record16_78* record) { NativeMethods.ResetRecord(record); }
}
