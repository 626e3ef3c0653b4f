/// <summary>
/// The Module1 functions that the view models and handles call, over the records of NativeMethods.
/// Module1.cs and Module1.PassThroughAndSlots.cs hold the module's other, uncalled functions and stay out of the build.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Each Reset function here forwards to NativeMethods.ResetRecord. A record whose second slot
	/// holds a count pointer gives back its reference by decrementing that count. A record with no
	/// count owns an observer, which is detached and its 16 bytes freed. Both slots are then
	/// cleared, so resetting the same record a second time changes nothing.
	/// </summary>
	internal static void ResetShapeTypeModel(NativeLayout.ShapeTypeModelRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// Observer records take the no-count branch. For example, a proxy with ObserverCount 3 drops
	/// to 2 on the first reset, and a second reset finds a null target and leaves the count at 2.
	/// </summary>
	internal static void ResetShapeTypeModelObserver(NativeLayout.ShapeTypeModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetEditableShape(NativeLayout.NativeEditableShapeRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetShapeModelObserver(NativeLayout.NativeShapeModelObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetValueListObserver(NativeLayout.NativeValueListObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// The Detach functions pass the observer itself to NativeMethods.DetachObserver. It reads the
	/// observer's first field as the proxy it is attached to, decrements that proxy's ObserverCount
	/// and nulls the field. The observer's memory is not freed here; that happens only when the
	/// record that owns it is reset.
	/// </summary>
	internal static void DetachShapeTypeValuesObserver(ManagedUI.Interop.NativeValueListEntry* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetOrientation(NativeLayout.NativeOrientation* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetOrientationObserver(NativeLayout.NativeOrientationObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetThreadAllowance(NativeLayout.ThreadAllowanceNative* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetThreadAllowanceObserver(NativeLayout.ThreadAllowanceObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetStockToLeave(NativeLayout.NativeStockModel* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetStockToLeaveObserver(NativeLayout.StockToLeaveObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadTarget(NativeLayout.NativeLeadTarget* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetLeadObserver(NativeLayout.NativeLeadObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// This has the same name as the line above but takes a different record type, so C# overload
	/// resolution picks the function from the pointer type at the call; both do the same reset.
	/// </summary>
	internal static void ResetLeadObserver(NativeLayout.NativeLeadObserverHandleRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateTarget(NativeLayout.NativeFeedRateTarget* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateObserver(NativeLayout.NativeFeedRateTypeObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// Records named as shared pointers go through the same reset. A counted record only lowers the
	/// host's use count and never frees the host object.
	/// </summary>
	internal static void ResetFeedRateUnitPointer(NativeLayout.FeedRateUnitSharedPtr* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetModelObserver(NativeLayout.NativeModelObserverHandleRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// This is a second ResetValueObserver overload over a different record type; a third follows
	/// further down, and each does the same reset.
	/// </summary>
	internal static void ResetValueObserver(NativeLayout.NativeValueObserverHandleRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachValueObserver(ManagedUI.Interop.ValueObserverNative* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetFinishMotionControl(NativeLayout.NativeFinishMotionControl* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFinishMotionObserver(NativeLayout.FinishMotionObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// Each Detach...ValuesObserver takes a different pointer type but does the same thing. The
	/// pointed-to memory must start with the proxy pointer, because DetachObserver reads that first
	/// field whatever the declared type.
	/// </summary>
	internal static void DetachRetractMethodValuesObserver(ManagedUI.Interop.RetractSettingsModel* observer) { NativeMethods.DetachObserver(observer); }
	internal static void DetachFeedRateUnitValuesObserver(ManagedUI.Interop.NativeFeedRateModelProxy* observer) { NativeMethods.DetachObserver(observer); }
	internal static void DetachPassMethodValuesObserver(InteropModel* observer) { NativeMethods.DetachObserver(observer); }
	internal static void DetachStartPointValuesObserver(ManagedUI.Interop.NativeValueTarget* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetRetractMethod(NativeLayout.RetractMethodRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRetractMethodObserver(NativeLayout.RetractMethodObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRetractMotion(NativeLayout.RetractMotionRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRetractMotionObserver(NativeLayout.RetractMotionObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRetractMethodValuesObserver(NativeLayout.RetractMethodValuesObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetFeedRateUnitValuesObserver(NativeLayout.NativeFeedRateObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRetractFeedRateUnit(NativeLayout.RetractFeedRateUnitRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetRetractFeedRateUnitObserver(NativeLayout.RetractFeedRateUnitObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCustomConditions(NativeLayout.CustomConditionsNative* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCustomConditionsObserver(NativeLayout.CustomConditionsObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetInteropModelHandle(NativeLayout.InteropModelRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetPassMethod(NativeLayout.PassMethodNative* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetPassMethodObserver(NativeLayout.PassMethodObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetStartPointValuesObserver(NativeLayout.StartPointValuesObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// This allocates with Marshal.AllocHGlobal and casts the block to a wrapping record. The block
	/// is uninitialised, so ConstructWrappingHandle must fill both slots before any reset reads
	/// them.
	/// </summary>
	internal static NativeLayout.NativeWrappingRecord* @new(ulong size) { return (NativeLayout.NativeWrappingRecord*)NativeMethods.@new(size); }
	internal static void delete(void* memory, ulong size) { NativeMethods.delete(memory, size); }
	/// <summary>
	/// This stores the source in the first slot and the address of its UseCount in the second, then
	/// increments that count, so the record holds one reference. The source is read as an
	/// IObservableModelProxy, so its layout must begin with one. A count of 1 becomes 2 here and
	/// returns to 1 when ResetWrappingHandle runs.
	/// </summary>
	internal static NativeLayout.NativeWrappingRecord* ConstructWrappingHandle(NativeLayout.NativeWrappingRecord* memory, NativeLayout.NativeObservableSource* source) { return (NativeLayout.NativeWrappingRecord*)NativeMethods.ConstructRecord(memory, source, &((IObservableModelProxy*)source)->UseCount); }
	internal static void ResetWrappingHandle(NativeLayout.NativeWrappingRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCollectionHandle(NativeLayout.NativeCollectionRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachCollectionObserver(ManagedUI.Interop.NativeCollectionData* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetNativeObjectHandle(NativeLayout.NativeObjectRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachObserver(ManagedUI.Interop.NativeObject* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetCategoryHandle(NativeLayout.NativeCategoryRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCategoryObserver(NativeLayout.NativeCategoryObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetStandardObserver(NativeLayout.StandardValuesObserverRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// This and DetachMaxInsertDepthTypeValuesObserver take the same pointer type and do the same
	/// detach.
	/// </summary>
	internal static void DetachValuesObserver(NativeLayout.NativeValuesObserver* observer) { NativeMethods.DetachObserver(observer); }
	internal static void ResetGeometryChain(NativeLayout.NativeChain* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetGeometryChainObserver(NativeLayout.GeometryChainObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetMotionControl(NativeLayout.NativeMotionControl* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetValueObserver(NativeLayout.ValueObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetToolAngleValuesObserver(NativeLayout.ToolAngleValuesObserverRecord* record) { NativeMethods.ResetRecord(record); }
	internal static void DetachToolAngleValuesObserver(NativeLayout.NativeMemberTarget* observer) { NativeMethods.DetachObserver(observer); }
	internal static void DetachMaxInsertDepthTypeValuesObserver(NativeLayout.NativeValuesObserver* observer) { NativeMethods.DetachObserver(observer); }
	/// <summary>
	/// Like the other shared pointer records, this goes through ResetRecord, which decides between
	/// giving back a count and freeing an owned observer by whether the second slot is null.
	/// </summary>
	internal static void ResetBAxisManagerPointer(NativeLayout.BAxisManagerSharedPtr* record) { NativeMethods.ResetRecord(record); }
	internal static void ResetCustomManager(NativeLayout.CustomManagerRecord* record) { NativeMethods.ResetRecord(record); }
	/// <summary>
	/// In this last reset pair, for the custom manager and its observer, neither reset reads the
	/// other record, since each clears only its own two slots.
	/// </summary>
	internal static void ResetCustomManagerObserver(NativeLayout.CustomManagerObserverRecord* record) { NativeMethods.ResetRecord(record); }
}
