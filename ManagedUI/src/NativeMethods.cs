using System.Runtime.InteropServices;

/// <summary>
/// The native half of this library: operator new and delete, and the shared pointer records that
/// the handles own. A record holds the host object and a reference on one of its counts, as a
/// std::shared_ptr holds one on its control block.
/// </summary>
internal static unsafe class NativeMethods
{
	internal static void* @new(ulong size)
	{
		return (void*)Marshal.AllocHGlobal((System.IntPtr)(long)size);
	}

	internal static void delete(void* memory, ulong size)
	{
		Marshal.FreeHGlobal((System.IntPtr)memory);
	}

	/// <summary>
	/// Constructs a record over its object. A record with a count holds a reference on the host
	/// object; one without owns its object, an observer (see NewObserverRecord).
	/// </summary>
	internal static void* ConstructRecord(void* record, void* target, long* count)
	{
		((void**)record)[0] = target;
		((long**)record)[1] = count;
		if (count != null)
		{
			++*count;
		}
		return record;
	}

	/// <summary>
	/// Releases what the record holds and clears it, so a second reset does nothing.
	/// </summary>
	internal static void ResetRecord(void* record)
	{
		long* count = ((long**)record)[1];
		void* target = ((void**)record)[0];
		if (count != null)
		{
			--*count;
		}
		else if (target != null)
		{
			DetachObserver(target);
			delete(target, 16ul);
		}
		((void**)record)[0] = null;
		((long**)record)[1] = null;
	}

	internal static void DeleteRecord(void* record)
	{
		if (record != null)
		{
			ResetRecord(record);
			delete(record, 16ul);
		}
	}

	/// <summary>
	/// A record that holds a reference on the host model.
	/// </summary>
	internal static void* NewModelRecord(IObservableModelProxy* model)
	{
		return ConstructRecord(@new(16ul), model, &model->UseCount);
	}

	/// <summary>
	/// A record that owns an observer attached to the model's proxy. The observer's first field is
	/// the proxy it is attached to; the record's reset detaches it if it still is, and frees it.
	/// </summary>
	internal static void* NewObserverRecord(IObservableModelProxy* proxy)
	{
		IObservableModelProxy** observer = (IObservableModelProxy**)@new(16ul);
		*observer = proxy;
		++proxy->ObserverCount;
		return ConstructRecord(@new(16ul), observer, null);
	}

	/// <summary>
	/// Detaches an observer from its proxy once; a detached observer stays detached.
	/// </summary>
	internal static void DetachObserver(void* observer)
	{
		IObservableModelProxy** proxy = (IObservableModelProxy**)observer;
		if (*proxy != null)
		{
			--(*proxy)->ObserverCount;
			*proxy = null;
		}
	}

	internal static void ResetAlignSolidBodyManager(NativeLayout.AlignSolidBodyManagerNative* record) { ResetRecord(record); }
	internal static void ResetNativeObserver(NativeLayout.NativeObserverRecord* record) { ResetRecord(record); }
	internal static void ResetToolpathLatheCuttingDirection(NativeLayout.ToolpathLatheCuttingNative* record) { ResetRecord(record); }
	internal static void ResetToolpathLatheObserver(NativeLayout.ToolpathLatheCuttingDirectionObserverRecord* record) { ResetRecord(record); }
	internal static void ResetValueObserver(NativeLayout.NativeValueObserverRecord* record) { ResetRecord(record); }
	internal static void Disconnect(ManagedUI.Interop.NativeSelection* observer) { DetachObserver(observer); }
	internal static void ResetModelObserver(NativeLayout.NativeModelObserverRecord* record) { ResetRecord(record); }
	internal static void ResetToolAngle(NativeLayout.NativeToolAngleRecord* record) { ResetRecord(record); }
	internal static void ReleaseFeedRateValueObserver(ManagedUI.Interop.FeedRateValueObserverNative* observer) { DetachObserver(observer); }
	internal static void ReleaseContourValueObserver(ManagedUI.Interop.ContourValueObserverNative* observer) { DetachObserver(observer); }
	internal static void ResetContourModificationPointer(NativeLayout.ContourModificationPointerRecord* record) { ResetRecord(record); }
	internal static void ResetContourValueObserver(NativeLayout.NativeContourValueObserverRecord* record) { ResetRecord(record); }
	internal static void ResetFeedRateValueObserver(NativeLayout.FeedRateTypeValuesObserverRecord* record) { ResetRecord(record); }
	internal static void ResetContourModificationObserver(NativeLayout.ContourModificationObserverRecord* record) { ResetRecord(record); }
	internal static void ResetOvercutUnitPointer(NativeLayout.NativeOvercutUnitRecord* record) { ResetRecord(record); }
	internal static void ResetOvercutUnitObserver(NativeLayout.OvercutUnitObserverRecord* record) { ResetRecord(record); }
	internal static void ResetCollectionObserverPointer(NativeLayout.CollectionObserverRecord* record) { ResetRecord(record); }
	internal static void ResetParametersPointer(NativeLayout.NativeParametersRecord* record) { ResetRecord(record); }
	internal static void ResetParametersObserverPointer(NativeLayout.NativeParametersObserverRecord* record) { ResetRecord(record); }
	internal static void ReleaseCollectionObserver(CollectionValue* observer) { DetachObserver(observer); }
	internal static void ResetThreadMultiStartModel(NativeLayout.NativeThreadMultiStartModel* record) { ResetRecord(record); }
	internal static void ResetThreadMultiStartModelObserver(NativeLayout.ThreadMultiStartModelObserverRecord* record) { ResetRecord(record); }
	internal static void ResetStartAction(NativeLayout.NativeStartActionHandle* record) { ResetRecord(record); }
	internal static void ResetStartActionObserver(NativeLayout.StartActionObserverRecord* record) { ResetRecord(record); }
	internal static void ResetStartActionValuesObserver(NativeLayout.StartActionValuesObserverRecord* record) { ResetRecord(record); }
	internal static void ResetStartPoint(NativeLayout.NativeStartPointHandle* record) { ResetRecord(record); }
	internal static void ResetStartPointObserver(NativeLayout.StartPointObserverRecord* record) { ResetRecord(record); }
	internal static void ReleaseValueCollection(ManagedUI.Interop.NativeValueCollection* observer) { DetachObserver(observer); }
	internal static void ReleaseLatheFeedsModel(NativeLayout.NativeLatheFeedsModel* record) { ResetRecord(record); }
	internal static void ResetLatheFeedsObserver(NativeLayout.LatheFeedsObserverRecord* record) { ResetRecord(record); }
	internal static void ReleaseFeedRateUnit(NativeLayout.NativeFeedRateUnit* record) { ResetRecord(record); }
	internal static void ReleaseFeedRateObserver(NativeLayout.FeedRateObserverRecord* record) { ResetRecord(record); }
	internal static void ResetFeedRateUnitValuesObserver(NativeLayout.FeedRateUnitValuesObserverRecord* record) { ResetRecord(record); }
	internal static void ReleaseSpindleSpeedUnit(NativeLayout.NativeSpindleSpeedUnit* record) { ResetRecord(record); }
	internal static void ReleaseSpindleSpeedUnitObserver(NativeLayout.SpindleSpeedUnitObserverRecord* record) { ResetRecord(record); }
	internal static void ResetValuesObserver(void* record) { ResetRecord(record); }
	internal static void ResetModelObserver(void* record) { ResetRecord(record); }
	internal static void ResetNativeModel(void* record) { ResetRecord(record); }
	internal static void ResetValueHandle(void* record) { ResetRecord(record); }
	internal static void ResetCollectionObserver(NativeLayout.NativeCollectionObserverRecord* record) { ResetRecord(record); }
	internal static void ResetHomePosition(NativeLayout.HomePositionStorage* record) { ResetRecord(record); }
	internal static void ResetHomePositionObserver(NativeLayout.HomePositionObserverRecord* record) { ResetRecord(record); }
	internal static void ResetOutput(NativeLayout.OutputStorage* record) { ResetRecord(record); }
	internal static void ResetOutputObserver(NativeLayout.LatheOutputObserverRecord* record) { ResetRecord(record); }
	internal static void ResetReferencePoint(NativeLayout.ReferencePointStorage* record) { ResetRecord(record); }
	internal static void ResetReferencePointObserver(NativeLayout.ReferencePointObserverRecord* record) { ResetRecord(record); }
	internal static void DetachCollectionObserver(ManagedUI.Interop.NativeCollectionHandle* observer) { DetachObserver(observer); }
	internal static void DetachCollectionObserver(ManagedUI.Interop.CollectionObserver* observer) { DetachObserver(observer); }
	internal static void ReleaseObserver(ValuesObserverProxy* observer) { DetachObserver(observer); }
	internal static NativeLayout.NativeValueRecord* ConstructValueHandle(void* record, void* target) { return (NativeLayout.NativeValueRecord*)ConstructRecord(record, target, &((IObservableModelProxy*)target)->UseCount); }
	// A value handle's block is the host's collection (see FeedRateUnitValueCollection); the host destroys it.
	internal static void DestroyNativeBlock(NativeBlockStorage* block) { }
	// An exception_ptr is a shared pointer to the exception: destroying it releases that reference.
	internal static void __ExceptionPtrDestroy(void* exception) { ResetRecord(exception); }
	// The C runtime's free, which marshalled buffers come from.
	internal static void Free(void* memory) { Marshal.FreeHGlobal((System.IntPtr)memory); }
}
