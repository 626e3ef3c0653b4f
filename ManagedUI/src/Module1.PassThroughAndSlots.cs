/*
 * Helpers for a managed/native boundary. Some return the pointer or function pointer they are
 * given. Some store a native address in the first 8 bytes of a record and return that record.
 * Others run a base destructor and free fixed-size blocks, or are empty reset routines. Several
 * groups manage a GCHandle kept in the first 8 bytes of a handle struct: Allocate creates it and
 * stores its value, Get reads the target, Set replaces the target, and Free releases it and zeroes
 * the slot. For each handle struct, Allocate must come before Get, Set or Free, and Free comes
 * last.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using BriraTro.ViewModels;

internal partial class Module1
{
	/// <summary>
	/// Returns its argument unchanged, with no null check or dereference. A null pointer comes back
	/// as null. Each PassThrough helper down to PassThroughCustomShapeParametricPointer follows
	/// this same identity pattern, only for a different pointer type.
	/// </summary>
	internal static unsafe IToolpathLatheThreadOvercut** PassThroughOvercutPointer(IToolpathLatheThreadOvercut** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadOvercut.IEditableOvercutUnit** PassThroughEditableOvercutUnitPointer(IToolpathLatheThreadOvercut.IEditableOvercutUnit** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomRoughMotionControl** PassThroughRoughMotionControlPointer(IToolpathLatheThreadCustomRoughMotionControl** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod** PassThroughEditableCutDepthMethodPointer(IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomRoughMotionControl.IEditableStepMethod** PassThroughEditableStepMethodPointer(IToolpathLatheThreadCustomRoughMotionControl.IEditableStepMethod** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheStockUpdate** PassThroughStockUpdatePointer(IToolpathLatheStockUpdate** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomToolCheckPosition** PassThroughToolCheckPositionPointer(IToolpathLatheThreadCustomToolCheckPosition** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheToolDisplay** PassThroughToolDisplayPointer(IToolpathLatheToolDisplay** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadOrientation** PassThroughThreadOrientationPointer(IToolpathLatheThreadOrientation** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Nested editable interfaces are passed through the same way as their outer interfaces: the
	/// double pointer is returned as given.
	/// </summary>
	internal static unsafe IToolpathLatheThreadOrientation.IEditableThreadLocation** PassThroughEditableThreadLocationPointer(IToolpathLatheThreadOrientation.IEditableThreadLocation** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadShapeType** PassThroughThreadShapeTypePointer(IToolpathLatheThreadShapeType** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadShapeType.IEditableShapeType** PassThroughEditableShapeTypePointer(IToolpathLatheThreadShapeType.IEditableShapeType** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheToolData** PassThroughToolDataPointer(IToolpathLatheToolData** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheToolSelection** PassThroughToolSelectionPointer(IToolpathLatheToolSelection** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheTurretIndexPosition** PassThroughTurretIndexPositionPointer(IToolpathLatheTurretIndexPosition** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition** PassThroughEditableTurretIndexPositionPointer(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheToolOrientationOnMachine** PassThroughToolOrientationOnMachinePointer(IToolpathLatheToolOrientationOnMachine** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheToolAngle** PassThroughToolAnglePointer(IToolpathLatheToolAngle** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheSpindleOrigin** PassThroughSpindleOriginPointer(IToolpathLatheSpindleOrigin** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod** PassThroughEditableWorkOffsetMethodPointer(IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeChain** PassThroughCustomShapeChainPointer(IToolpathLatheThreadCustomShapeChain** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The category and the parametric shape interfaces each get their own identity helper, so each
	/// pointer type keeps its own signature at the call site.
	/// </summary>
	internal static unsafe IToolpathLatheThreadCustomShapeParametricCategory** PassThroughParametricCategoryPointer(IToolpathLatheThreadCustomShapeParametricCategory** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle** PassThroughEditableShapeStylePointer(IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeParametricTrapezoidal** PassThroughParametricTrapezoidalPointer(IToolpathLatheThreadCustomShapeParametricTrapezoidal** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeParametricSquare** PassThroughParametricSquarePointer(IToolpathLatheThreadCustomShapeParametricSquare** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeParametricButtress** PassThroughParametricButtressPointer(IToolpathLatheThreadCustomShapeParametricButtress** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeParametricRope** PassThroughParametricRopePointer(IToolpathLatheThreadCustomShapeParametricRope** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadRetractMotion** PassThroughRetractMotionPointer(IToolpathLatheThreadRetractMotion** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit** PassThroughEditableFeedRateUnitPointer(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadRetractMotion.IEditableRetractMethod** PassThroughEditableRetractMethodPointer(IToolpathLatheThreadRetractMotion.IEditableRetractMethod** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomManager** PassThroughCustomManagerPointer(IToolpathLatheThreadCustomManager** _Arg)
	{
		return _Arg;
	}

	internal static unsafe IToolpathLatheThreadCustomShapeParametric** PassThroughCustomShapeParametricPointer(IToolpathLatheThreadCustomShapeParametric** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identity helper for the NativeTarget pointer type, which DestroyAoeHandle, SetAoeHandle and
	/// ReleaseAoeHandle below also operate on.
	/// </summary>
	internal static unsafe NativeLayout.NativeTarget* PassThroughAoePointer(NativeLayout.NativeTarget* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the target address held by the record and, when it is non-null, destroys and frees
	/// that target. The address stored in the record is left unchanged afterwards.
	/// </summary>
	internal static unsafe void DestroyAoeHandle(NativeLayout.Record8_088* self)
	{
		// The record's first 8 bytes are read as a 64-bit value and reinterpreted as the target's
		// address, the same slot SetAoeHandle writes.
		NativeLayout.NativeTarget* target = (NativeLayout.NativeTarget*)(*(long*)self);
		// A zero slot means the record holds no target, so the whole method does nothing in that
		// case.
		if (target != null)
		{
			// The base destructor runs before the memory is released, because once delete returns
			// the target's fields may no longer be read.
			DestructTargetBase((NativeLayout.NativeTargetBase*)target);
			// The block is freed as 64 bytes, the same size ReleaseAoeHandle passes when its flag
			// bit asks for deallocation.
			delete((void*)target, 64uL);
		}
	}

	/// <summary>
	/// Writes the target address into the record's first 8 bytes and returns the same record, so a
	/// call can be used as an expression. Any address already in the slot is overwritten without
	/// being destroyed or freed.
	/// </summary>
	internal static unsafe NativeLayout.Record8_088* SetAoeHandle(NativeLayout.Record8_088* self, NativeLayout.NativeTarget* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// Each Set…Handle setter in this run has the same two steps for a different record/pointer
	/// pair. It stores the pointer as a 64-bit value at offset 0, then returns self. A null pointer
	/// is stored as 0.
	/// </summary>
	internal static unsafe NativeLayout.Record8_076* SetAiuHandle(NativeLayout.Record8_076* self, ManagedUI.Interop.NativeModelAiu* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_075* SetAjaHandle(NativeLayout.Record8_075* self, ManagedUI.Interop.NativeModelAja* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_059* SetAjsHandle(NativeLayout.Record8_059* self, ManagedUI.Interop.NativeModelAjs* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_042* SetAkkHandle(NativeLayout.Record8_042* self, ManagedUI.Interop.NativeModelAkk* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_085* SetAkxHandle(NativeLayout.Record8_085* self, ManagedUI.Interop.NativeModelAkx* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_078* SetAlkHandle(NativeLayout.Record8_078* self, ManagedUI.Interop.NativeModelAlk* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_070* SetAltHandle(NativeLayout.Record8_070* self, ManagedUI.Interop.NativeModelAlt* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_056* SetAmjHandle(NativeLayout.Record8_056* self, ManagedUI.Interop.NativeModelAmj* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_055* SetAmpHandle(NativeLayout.Record8_055* self, ManagedUI.Interop.NativeModelAmp* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_072* SetAmyHandle(NativeLayout.Record8_072* self, ManagedUI.Interop.NativeModelAmy* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_067* SetAnlHandle(NativeLayout.Record8_067* self, ManagedUI.Interop.NativeModelAnl* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_068* SetAnrHandle(NativeLayout.Record8_068* self, ManagedUI.Interop.NativeModelAnr* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// Here the stored pointer is a RetractSettingsModel. The write is the same raw 8-byte store,
	/// with no type check on what the address points to.
	/// </summary>
	internal static unsafe NativeLayout.Record8_017* SetAiwHandle(NativeLayout.Record8_017* self, ManagedUI.Interop.RetractSettingsModel* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// HandleRecordBar is written exactly like the Record8 types: its first 8 bytes receive the
	/// address.
	/// </summary>
	internal static unsafe NativeLayout.HandleRecordBar* SetAjcHandle(NativeLayout.HandleRecordBar* self, ManagedUI.Interop.NativeFeedRateModelProxy* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_012* SetAjuHandle(NativeLayout.Record8_012* self, ManagedUI.Interop.NativeObject* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_006* SetAkmHandle(NativeLayout.Record8_006* self, ManagedUI.Interop.NativeSelection* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_019* SetAkzHandle(NativeLayout.Record8_019* self, ManagedUI.Interop.NativeModelAkz* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_018* SetAlmHandle(NativeLayout.Record8_018* self, ManagedUI.Interop.NativeValueListEntry* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_015* SetAlvHandle(NativeLayout.Record8_015* self, ManagedUI.Interop.NativeModelAlv* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_011* SetAmlHandle(NativeLayout.Record8_011* self, ManagedUI.Interop.NativeModelAml* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_010* SetAmrHandle(NativeLayout.Record8_010* self, ManagedUI.Interop.ValuesCollectionNative* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_016* SetAnaHandle(NativeLayout.Record8_016* self, ManagedUI.Interop.CollectionValue* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_013* SetAnnHandle(NativeLayout.Record8_013* self, ManagedUI.Interop.NativeValueCollection* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_014* SetAntHandle(NativeLayout.Record8_014* self, ManagedUI.Interop.NativeValueTarget* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe NativeLayout.Record8_054* SetAnyHandle(NativeLayout.Record8_054* self, ManagedUI.Interop.NativeModelAny* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// HandleRecordBbp is also treated as a single 8-byte slot at offset 0.
	/// </summary>
	internal static unsafe NativeLayout.HandleRecordBbp* SetAkaHandle(NativeLayout.HandleRecordBbp* self, ManagedUI.Interop.NativeCollectionData* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// Frees the 16-byte block only when _Dealloc is true. With false the call has no effect, and
	/// the memory stays with whoever provided it. No destructor step runs on either path.
	/// </summary>
	internal static unsafe void ReleaseBbqBuffer(NativeLayout.BufferBlockBbq* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)self, 16uL);
		}
	}

	/// <summary>
	/// Runs the base destructor every time, then uses bit 0 of flags to decide whether to free the
	/// 64 bytes. For example, flags 1 destroys and frees, while flags 0 or 2 only destroy, because
	/// bit 0 is clear. Higher bits are never examined.
	/// </summary>
	internal static unsafe void* ReleaseAoeHandle(NativeLayout.NativeTarget* self, uint flags)
	{
		DestructTargetBase((NativeLayout.NativeTargetBase*)self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 64uL);
		}
		// The input address is returned whether or not it was freed. When bit 0 was set, the
		// returned value no longer refers to live memory.
		return (void*)self;
	}

	/// <summary>
	/// Has an empty body, so calling it leaves the block unchanged. Every Reset method in this
	/// class, including those taking RawBlock24 types, is likewise empty.
	/// </summary>
	internal static unsafe void ResetAzo(NativeLayout.ResetBlockAzo* self)
	{
	}

	internal static unsafe void ResetAzq(NativeLayout.ResetBlockAzq* self)
	{
	}

	internal static unsafe void ResetAzs(NativeLayout.ResetBlockAzs* self)
	{
	}

	internal static unsafe void ResetAzu(NativeLayout.ResetBlockAzu* self)
	{
	}

	/// <summary>
	/// Takes a RawBlock24 type instead of a ResetBlock type, but it is also a no-op.
	/// </summary>
	internal static unsafe void ResetAzw(NativeLayout.RawBlock24_116* self)
	{
	}

	internal static unsafe void ResetAzy(NativeLayout.ResetBlockAzy* self)
	{
	}

	internal static unsafe void ResetBaa(NativeLayout.ResetBlockBaa* self)
	{
	}

	internal static unsafe void ResetBac(NativeLayout.ResetBlockBac* self)
	{
	}

	internal static unsafe void ResetBae(NativeLayout.ResetBlockBae* self)
	{
	}

	internal static unsafe void ResetBag(NativeLayout.ResetBlockBag* self)
	{
	}

	internal static unsafe void ResetBai(NativeLayout.ResetBlockBai* self)
	{
	}

	internal static unsafe void ResetBak(NativeLayout.ResetBlockBak* self)
	{
	}

	internal static unsafe void ResetBam(NativeLayout.ResetBlockBam* self)
	{
	}

	internal static unsafe void ResetBao(NativeLayout.RawBlock24_91* self)
	{
	}

	internal static unsafe void ResetBaq(NativeLayout.RawBlock24_70* self)
	{
	}

	internal static unsafe void ResetBas(NativeLayout.RawBlock24_86* self)
	{
	}

	internal static unsafe void ResetBau(NativeLayout.RawBlock24_80* self)
	{
	}

	internal static unsafe void ResetBaw(NativeLayout.RawBlock24_93* self)
	{
	}

	internal static unsafe void ResetBay(NativeLayout.RawBlock24_92* self)
	{
	}

	internal static unsafe void ResetBba(NativeLayout.RawBlock24_89* self)
	{
	}

	internal static unsafe void ResetBbc(NativeLayout.RawBlock24_85* self)
	{
	}

	internal static unsafe void ResetBbe(NativeLayout.RawBlock24_84* self)
	{
	}

	internal static unsafe void ResetBbg(NativeLayout.RawBlock24_90* self)
	{
	}

	internal static unsafe void ResetBbi(NativeLayout.RawBlock24_87* self)
	{
	}

	internal static unsafe void ResetBbk(NativeLayout.RawBlock24_88* self)
	{
	}

	/// <summary>
	/// Empty like the other resets. The ResetBlock parameter type does not change the behaviour.
	/// </summary>
	internal static unsafe void ResetBbm(NativeLayout.ResetBlockBbm* self)
	{
	}

	internal static unsafe void ResetBbo(NativeLayout.RawBlock24_68* self)
	{
	}

	/// <summary>
	/// Always reports true, whatever function pointer is passed, including a null one. The argument
	/// is never called or inspected.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsParametricShapeViewModelValid(delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel> _Arg)
	{
		return true;
	}

	/// <summary>
	/// Returns the category view-model factory function pointer unchanged. It is not invoked here.
	/// </summary>
	internal static unsafe delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel> PassThroughParametricCategoryViewModelFactory(delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel> _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the address of a factory function pointer unchanged. The Ref, PointerA and PointerB
	/// variants do the same for this type.
	/// </summary>
	internal static unsafe delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* PassThroughParametricViewModelFactoryPointer(delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* _Val)
	{
		return _Val;
	}

	internal static unsafe delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* PassThroughParametricViewModelFactoryRef(delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the view pointer it receives, with no check.
	/// </summary>
	internal static unsafe NativeLayout.NativeViewAwd* PassThroughAwdPointer(NativeLayout.NativeViewAwd* self)
	{
		return self;
	}

	/// <summary>
	/// Same 8-byte slot store as the other setters, here for HandleRecordBbs holding a
	/// NativeModelAog address.
	/// </summary>
	internal static unsafe NativeLayout.HandleRecordBbs* SetAogHandle(NativeLayout.HandleRecordBbs* self, ManagedUI.Interop.NativeModelAog* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	/// <summary>
	/// Same rule as ReleaseBbqBuffer: the 16-byte block is freed only when _Dealloc is true,
	/// otherwise nothing happens.
	/// </summary>
	internal static unsafe void ReleaseBbtBuffer(NativeLayout.BufferBlockBbt* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)self, 16uL);
		}
	}

	/// <summary>
	/// No-op reset, like every other Reset method here.
	/// </summary>
	internal static unsafe void ResetBbr(NativeLayout.RawBlock24_69* self)
	{
	}

	/// <summary>
	/// Always returns true for any category factory pointer, including null. It has the same shape
	/// as IsParametricShapeViewModelValid.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsParametricCategoryViewModelValid(delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel> _Arg)
	{
		return true;
	}

	internal static unsafe delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* PassThroughParametricViewModelFactoryPointerA(delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* _Arg)
	{
		return _Arg;
	}

	internal static unsafe delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* PassThroughParametricViewModelFactoryPointerB(delegate*<NativeLayout.ParametricNativeModel*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the address of a category factory pointer unchanged. The Ref, PointerA and PointerB
	/// variants below behave the same.
	/// </summary>
	internal static unsafe delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* PassThroughParametricCategoryFactoryPointer(delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* _Val)
	{
		return _Val;
	}

	internal static unsafe delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* PassThroughParametricCategoryFactoryRef(delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identity helper for NativeViewAwr pointers.
	/// </summary>
	internal static unsafe NativeLayout.NativeViewAwr* PassThroughAwrPointer(NativeLayout.NativeViewAwr* self)
	{
		return self;
	}

	internal static unsafe delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* PassThroughParametricCategoryFactoryPointerA(delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* _Arg)
	{
		return _Arg;
	}

	internal static unsafe delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* PassThroughParametricCategoryFactoryPointerB(delegate*<NativeLayout.NativeCategoryRecord*, BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel>* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Placement helper: it allocates nothing and returns _Where as given. It does not check size
	/// against the storage at _Where, and the tag exists only to pick this overload. The overloads
	/// for the other tag scopes behave identically.
	/// </summary>
	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope1.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the 64-bit value in the slot and returns its target cast to the
	/// view-model base type. A null target comes back as null. A target of another type makes the
	/// cast throw InvalidCastException. Converting a zero slot back to a GCHandle throws
	/// InvalidOperationException, so this must not run before AllocateHandle or after FreeHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.SpindleOriginNativeViewModelBase GetTargetFromHandle(SpindleOriginHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.SpindleOriginNativeViewModelBase)handle.Target;
	}

	/// <summary>
	/// Same body as GetTargetFromHandle. It reads the slot without modifying it and has the same
	/// failure cases.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.SpindleOriginNativeViewModelBase GetTargetFromHandleCopy(SpindleOriginHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.SpindleOriginNativeViewModelBase)handle.Target;
	}

	/// <summary>
	/// Replaces the target of an already-allocated handle. The handle value in the slot stays the
	/// same, so native code holding this struct keeps pointing at the same handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe SpindleOriginHandle* SetTargetOnHandle(SpindleOriginHandle* self, ManagedUI.Interop.SpindleOriginNativeViewModelBase target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		// Assigning Target on this local GCHandle copy still updates the shared handle, because
		// the struct only carries the handle value and the runtime holds the target.
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Releases the handle, then zeroes the slot. A second call on the same struct therefore fails
	/// when converting the zero value, instead of freeing a handle value the runtime may have
	/// reused.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeHandle(SpindleOriginHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Creates a normal (not pinned) GCHandle for target, which keeps the object alive until
	/// FreeHandle. Its value is stored in the slot. A value already in the slot is overwritten
	/// without being freed. A null target is accepted and later reads return null.
	/// </summary>
	internal static unsafe SpindleOriginHandle* AllocateHandle(SpindleOriginHandle* self, ManagedUI.Interop.SpindleOriginNativeViewModelBase target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Plain 8-byte address store for Record8_043. It does not involve the GCHandle slots around
	/// it.
	/// </summary>
	internal static unsafe NativeLayout.Record8_043* SetBfgHandle(NativeLayout.Record8_043* self, ManagedUI.Interop.NativeBridgeBfg* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBfw(NativeLayout.RawBlock24_117* self)
	{
	}

	/// <summary>
	/// Second placement overload: returns _Where and ignores size and tag.
	/// </summary>
	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope2.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Same read path as GetTargetFromHandle, but the result is cast to ManagedTargetAgq. A handle
	/// holding any other type makes the cast throw.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ManagedTargetAgq GetAgqTargetFromHandle(AgqTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ManagedTargetAgq)handle.Target;
	}

	/// <summary>
	/// Identical to GetAgqTargetFromHandle, with no change to the slot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ManagedTargetAgq GetAgqTargetFromHandleCopy(AgqTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ManagedTargetAgq)handle.Target;
	}

	/// <summary>
	/// Swaps the target behind the existing handle in AgqTargetHandle. The stored handle value is
	/// unchanged.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe AgqTargetHandle* SetAgqTargetOnHandle(AgqTargetHandle* self, ManagedUI.Interop.ManagedTargetAgq target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Frees the handle and clears the slot. Calling it again on the same struct throws during
	/// conversion of the zero value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeAgqHandle(AgqTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle for the ManagedTargetAgq and stores its value, overwriting any
	/// previous slot value without freeing it.
	/// </summary>
	internal static unsafe AgqTargetHandle* AllocateAgqHandle(AgqTargetHandle* self, ManagedUI.Interop.ManagedTargetAgq target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Raw address store for Record8_046, like the other Set…Handle setters.
	/// </summary>
	internal static unsafe NativeLayout.Record8_046* SetBfqHandle(NativeLayout.Record8_046* self, ManagedUI.Interop.NativeBridgeBfq* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBgb(NativeLayout.ResetBlockBgb* self)
	{
	}

	/// <summary>
	/// Placement overload for the third tag scope: returns _Where unchanged.
	/// </summary>
	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope3.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads the AgtTargetHandle slot and casts the handle's target to ManagedTargetAgt, with the
	/// same null, zero and wrong-type behaviour as the other Get helpers.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ManagedTargetAgt GetAgtTargetFromHandle(AgtTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ManagedTargetAgt)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ManagedTargetAgt GetAgtTargetFromHandleCopy(AgtTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ManagedTargetAgt)handle.Target;
	}

	/// <summary>
	/// Replaces the ManagedTargetAgt target in place. The handle must already be allocated, since a
	/// zero slot cannot be converted.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe AgtTargetHandle* SetAgtTargetOnHandle(AgtTargetHandle* self, ManagedUI.Interop.ManagedTargetAgt target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Release step for AgtTargetHandle: Free, then zero the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeAgtHandle(AgtTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocate step for AgtTargetHandle. Pair each call with one FreeAgtHandle, or the handle
	/// keeps its target alive.
	/// </summary>
	internal static unsafe AgtTargetHandle* AllocateAgtHandle(AgtTargetHandle* self, ManagedUI.Interop.ManagedTargetAgt target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Raw address store for Record8_057.
	/// </summary>
	internal static unsafe NativeLayout.Record8_057* SetBfrHandle(NativeLayout.Record8_057* self, ManagedUI.Interop.NativeBridgeBfr* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBgf(NativeLayout.ResetBlockBgf* self)
	{
	}

	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope4.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads the ChainTargetHandle slot and returns the target as ChainNativeViewModelBase. A
	/// subclass instance passes the cast, and an unrelated type throws.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ChainNativeViewModelBase GetAejTargetFromHandle(ChainTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ChainNativeViewModelBase)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ChainNativeViewModelBase GetAejTargetFromHandleCopy(ChainTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ChainNativeViewModelBase)handle.Target;
	}

	/// <summary>
	/// Replaces the chain view-model held by the handle, keeping the same handle value in the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ChainTargetHandle* SetAejTargetOnHandle(ChainTargetHandle* self, ManagedUI.Interop.ChainNativeViewModelBase target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Frees the chain handle and clears the slot to 0.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeAejHandle(ChainTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Stores a new normal GCHandle for the chain view model. Whatever the slot held before is
	/// overwritten, not freed.
	/// </summary>
	internal static unsafe ChainTargetHandle* AllocateAejHandle(ChainTargetHandle* self, ManagedUI.Interop.ChainNativeViewModelBase target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	internal static unsafe NativeLayout.Record8_058* SetBffHandle(NativeLayout.Record8_058* self, ManagedUI.Interop.NativeBridgeBff* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBgj(NativeLayout.ResetBlockBgj* self)
	{
	}

	/// <summary>
	/// Placement overload for the fifth tag scope, returning _Where as is.
	/// </summary>
	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope5.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads ButtressTargetHandle and casts its target to ParametricButtressViewModelBase, with the
	/// same conversion and cast failure cases as the other Get helpers.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ParametricButtressViewModelBase GetAdlTargetFromHandle(ButtressTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ParametricButtressViewModelBase)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ParametricButtressViewModelBase GetAdlTargetFromHandleCopy(ButtressTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ParametricButtressViewModelBase)handle.Target;
	}

	/// <summary>
	/// Updates the buttress target behind the existing handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ButtressTargetHandle* SetAdlTargetOnHandle(ButtressTargetHandle* self, ManagedUI.Interop.ParametricButtressViewModelBase target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Frees the buttress handle and zeroes the slot, so the struct reads as empty afterwards.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeAdlHandle(ButtressTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocates the buttress handle. It must precede any Get, Set or Free on this struct.
	/// </summary>
	internal static unsafe ButtressTargetHandle* AllocateAdlHandle(ButtressTargetHandle* self, ManagedUI.Interop.ParametricButtressViewModelBase target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Raw address store for Record8_061.
	/// </summary>
	internal static unsafe NativeLayout.Record8_061* SetBfaHandle(NativeLayout.Record8_061* self, ManagedUI.Interop.NativeBridgeBfa* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBgm(NativeLayout.ResetBlockBgm* self)
	{
	}

	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope6.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads NativeBackedTargetHandle and returns its target as NativeBackedViewModelBase, with the
	/// same rules as the other Get helpers.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.NativeBackedViewModelBase GetAegTargetFromHandle(NativeBackedTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.NativeBackedViewModelBase)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.NativeBackedViewModelBase GetAegTargetFromHandleCopy(NativeBackedTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.NativeBackedViewModelBase)handle.Target;
	}

	/// <summary>
	/// Replaces the target of the allocated handle, leaving the slot value as it is.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe NativeBackedTargetHandle* SetAegTargetOnHandle(NativeBackedTargetHandle* self, ManagedUI.Interop.NativeBackedViewModelBase target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Frees the handle and writes 0 into the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeAegHandle(NativeBackedTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle for the native-backed view model and stores its value in the
	/// slot.
	/// </summary>
	internal static unsafe NativeBackedTargetHandle* AllocateAegHandle(NativeBackedTargetHandle* self, ManagedUI.Interop.NativeBackedViewModelBase target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Raw address store for Record8_062.
	/// </summary>
	internal static unsafe NativeLayout.Record8_062* SetBfeHandle(NativeLayout.Record8_062* self, ManagedUI.Interop.NativeBridgeBfe* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBgp(NativeLayout.ResetBlockBgp* self)
	{
	}

	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope7.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads RopeTargetHandle and casts the target to ParametricRopeViewModelBase. It throws on a
	/// zero slot or on a target of another type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ParametricRopeViewModelBase GetAdiTargetFromHandle(RopeTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ParametricRopeViewModelBase)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ManagedUI.Interop.ParametricRopeViewModelBase GetAdiTargetFromHandleCopy(RopeTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		return (ManagedUI.Interop.ParametricRopeViewModelBase)handle.Target;
	}

	/// <summary>
	/// Swaps the rope target in place. The handle value stays fixed.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe RopeTargetHandle* SetAdiTargetOnHandle(RopeTargetHandle* self, ManagedUI.Interop.ParametricRopeViewModelBase target)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)target;
		return self;
	}

	/// <summary>
	/// Releases the rope handle and clears its slot.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeAdiHandle(RopeTargetHandle* self)
	{
		nint pointer = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocates the rope handle. An earlier value in the slot is overwritten without Free.
	/// </summary>
	internal static unsafe RopeTargetHandle* AllocateAdiHandle(RopeTargetHandle* self, ManagedUI.Interop.ParametricRopeViewModelBase target)
	{
		IntPtr pointer = (nint)GCHandle.Alloc((object)target);
		*(long*)self = (long)pointer.ToPointer();
		return self;
	}

	/// <summary>
	/// Raw address store for Record8_063, the same pattern as the other setters.
	/// </summary>
	internal static unsafe NativeLayout.Record8_063* SetBezHandle(NativeLayout.Record8_063* self, ManagedUI.Interop.NativeBridgeBez* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal static unsafe void ResetBgs(NativeLayout.ResetBlockBgs* self)
	{
	}

	/// <summary>
	/// Final placement overload: like the others, it returns _Where and ignores size and tag.
	/// </summary>
	internal static unsafe void* PlaceObject(ulong size, void* _Where, PlacementTagScope8.__clr_placement_new_t tag)
	{
		return _Where;
	}
}
