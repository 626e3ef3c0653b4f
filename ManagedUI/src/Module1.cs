/*
 * These static helpers let managed code work directly on native object layouts. They read, write,
 * swap and compare the 8-byte pointer stored at the start of a holder, and they step through
 * ranges with 16-byte iterators. They also keep managed objects reachable from native memory by
 * storing GCHandles as 64-bit integers. A handle slot is filled by AllocateGcHandle or
 * AllocateAedHandle, read through the matching Get method, and emptied by the matching Free
 * method, which also zeroes the slot. None of the helpers checks for null, so any pointer that a
 * helper dereferences must point at readable memory with the expected layout.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using ManagedUI.Interop;

internal partial class Module1
{
	/// <summary>
	/// Exchanges the two pointers stored at _Left and _Right, leaving the pass-method objects they
	/// point to untouched. Passing the same location twice leaves it unchanged, because the
	/// temporary writes the original value back.
	/// </summary>
	internal unsafe static void SwapPassMethodPointers(IToolpathLatheThreadCustomConditions.IEditablePassMethod** _Left, IToolpathLatheThreadCustomConditions.IEditablePassMethod** _Right)
	{
		IToolpathLatheThreadCustomConditions.IEditablePassMethod* iEditablePassMethod = *_Left;
		*_Left = *_Right;
		*_Right = iEditablePassMethod;
	}

	/// <summary>
	/// Writes _Val into the first 8 bytes of the slot and returns the slot itself, the way an
	/// assignment returns its target. Nothing previously stored there is released, so an
	/// overwritten pointer is simply dropped from this slot.
	/// </summary>
	internal unsafe static NativeLayout.ConditionsPointerSlot* AssignConditionsPointer(NativeLayout.ConditionsPointerSlot* _Ptr, IToolpathLatheThreadCustomConditions* _Val)
	{
		*(IToolpathLatheThreadCustomConditions**)_Ptr = _Val;
		return _Ptr;
	}

	/// <summary>
	/// Same store-and-return pattern as AssignConditionsPointer, for a pass-method pointer.
	/// </summary>
	internal unsafe static NativeLayout.PassMethodPointerSlot* AssignPassMethodPointer(NativeLayout.PassMethodPointerSlot* _Ptr, IToolpathLatheThreadCustomConditions.IEditablePassMethod* _Val)
	{
		*(IToolpathLatheThreadCustomConditions.IEditablePassMethod**)_Ptr = _Val;
		return _Ptr;
	}

	/// <summary>
	/// Treats the holder's first 8 bytes as the stored AahNode pointer and returns it without a
	/// null check, so an empty holder yields null.
	/// </summary>
	internal unsafe static AahNode* ReadRawPointer(NativeLayout.AahNodeHolder* _This)
	{
		return *(AahNode**)_This;
	}

	/// <summary>
	/// Returns true when the first 8 bytes of the native pass-method record are nonzero, that is,
	/// when its stored pointer is set. U1 marshaling makes the result a one-byte bool for native
	/// callers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPointerNonNull(NativeLayout.PassMethodNative* _This)
	{
		return *(long*)_This != 0L;
	}

	internal unsafe static void ReleaseAaqNode(NativeLayout.RawBlock24_32* _This)
	{
	}

	internal unsafe static void ReleaseAasNode(NativeLayout.RawBlock24_31* _This)
	{
	}

	/// <summary>
	/// Compares only the first 8 bytes of each block, so two records count as equal when they hold
	/// the same leading pointer, whatever follows it. For example, two blocks that both start with
	/// 4096 compare true even when their later fields differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualZw(NativeLayout.StateBlock* _Left, NativeLayout.PassMethodNative* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	/// <summary>
	/// Identity helper that returns the argument unchanged, giving the address of a ZvNode pointer
	/// variable without reading through it.
	/// </summary>
	internal unsafe static ManagedUI.Interop.ZvNode** AddressOfZvHandle(ManagedUI.Interop.ZvNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same identity pattern, for ZyNode pointer variables.
	/// </summary>
	internal unsafe static ManagedUI.Interop.ZyNode** AddressOfZyHandle(ManagedUI.Interop.ZyNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same identity pattern, for InteropModel pointer variables.
	/// </summary>
	internal unsafe static ManagedUI.Interop.InteropModel** AddressOfAaaHandle(ManagedUI.Interop.InteropModel** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same identity pattern, for conditions interface pointer variables.
	/// </summary>
	internal unsafe static IToolpathLatheThreadCustomConditions** AddressOfConditionsPointer(IToolpathLatheThreadCustomConditions** _Arg)
	{
		return _Arg;
	}

	internal unsafe static IToolpathLatheThreadCustomConditions.IEditablePassMethod** AddressOfPassMethodPointer(IToolpathLatheThreadCustomConditions.IEditablePassMethod** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores a ZyNode pointer in the record's leading 8 bytes and returns the record, like the
	/// other Assign helpers.
	/// </summary>
	internal unsafe static NativeLayout.Record8_051* AssignZyPointer(NativeLayout.Record8_051* _Ptr, ManagedUI.Interop.ZyNode* _Val)
	{
		*(ManagedUI.Interop.ZyNode**)_Ptr = _Val;
		return _Ptr;
	}

	/// <summary>
	/// Stores an InteropModel pointer in the record's leading 8 bytes and returns the record.
	/// </summary>
	internal unsafe static NativeLayout.Record8_009* AssignAaaPointer(NativeLayout.Record8_009* _Ptr, ManagedUI.Interop.InteropModel* _Val)
	{
		*(ManagedUI.Interop.InteropModel**)_Ptr = _Val;
		return _Ptr;
	}

	internal unsafe static NativeLayout.Record8_052* AssignZvPointer(NativeLayout.Record8_052* _Ptr, ManagedUI.Interop.ZvNode* _Val)
	{
		*(ManagedUI.Interop.ZvNode**)_Ptr = _Val;
		return _Ptr;
	}

	internal unsafe static void ReleaseAauNode(NativeLayout.NativeBlockU* _This)
	{
	}

	internal unsafe static void ReleaseAawNode(NativeLayout.RawBlock24_83* _This)
	{
	}

	internal unsafe static void ReleaseAayNode(NativeLayout.NativeBlockY* _This)
	{
	}

	/// <summary>
	/// Returns _Where unchanged and ignores _Size and _Tag, so the object is constructed in storage
	/// the caller supplies rather than in new memory. The caller must make sure that storage holds
	/// at least _Size bytes. The tag type only picks this overload over the PlacementScopeB one.
	/// </summary>
	internal unsafe static void* PlaceObject(ulong _Size, void* _Where, PlacementScopeA.__clr_placement_new_t _Tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads the stock-to-leave interface pointer from the holder's first 8 bytes; a null stored
	/// pointer comes back as null.
	/// </summary>
	internal unsafe static IToolpathLatheStockToLeave* ReadStockToLeavePointer(NativeLayout.StockToLeavePointerHolder* _This)
	{
		return *(IToolpathLatheStockToLeave**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomFinishMotionControl* ReadFinishMotionPointer(NativeLayout.FinishMotionPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomFinishMotionControl**)_This;
	}

	/// <summary>
	/// Reads the 64-bit handle value stored at _This, turns it back into a GCHandle and casts its
	/// target to FinishMotionModelBase. GCHandle.FromIntPtr throws when the stored value is zero,
	/// so this must not run before AllocateGcHandle or after FreeGcHandle. A target of an unrelated
	/// type makes the cast throw InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ManagedUI.Interop.FinishMotionModelBase GetHandleTargetQ(FinishMotionModelRoot* _This)
	{
		return (ManagedUI.Interop.FinishMotionModelBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	/// <summary>
	/// Same lookup as GetHandleTargetQ, with the same preconditions on the slot.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ManagedUI.Interop.FinishMotionModelBase GetHandleTargetR(FinishMotionModelRoot* _This)
	{
		return (ManagedUI.Interop.FinishMotionModelBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	/// <summary>
	/// Replaces the target of the handle already stored at _This without allocating a new one, so
	/// the slot's value stays the same and every other copy of that value sees the new target. The
	/// slot must hold a live handle, because a zero value makes FromIntPtr throw.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static FinishMotionModelRoot* SetHandleTarget(FinishMotionModelRoot* _This, ManagedUI.Interop.FinishMotionModelBase _Target)
	{
		// Setting Target on this local struct copy still updates the shared handle, because the
		// struct only wraps the handle's identity.
		GCHandle handle = GCHandle.FromIntPtr((IntPtr)(*(long*)_This));
		handle.Target = _Target;
		return _This;
	}

	/// <summary>
	/// Frees the handle and then writes zero into the slot. The zero marks the slot as empty, so a
	/// later Get or Free on it throws instead of resolving a handle value the runtime may have
	/// handed to another object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(FinishMotionModelRoot* _This)
	{
		// The stored value is needed to find the handle, so the slot is cleared only after Free
		// returns; if Free throws, the slot keeps its value.
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle, which keeps _Target alive until it is freed, and stores its
	/// IntPtr as a long in the slot's first 8 bytes. Any handle value already in the slot is
	/// overwritten without being freed, so call FreeGcHandle first when reusing a slot.
	/// </summary>
	internal unsafe static FinishMotionModelRoot* AllocateGcHandle(FinishMotionModelRoot* _This, ManagedUI.Interop.FinishMotionModelBase _Target)
	{
		*(long*)_This = (long)GCHandle.ToIntPtr(GCHandle.Alloc(_Target));
		return _This;
	}

	internal unsafe static void CopyAbtNode(NativeLayout.StockToLeaveObserverRecord* _This, NativeLayout.StockToLeaveObserverRecord* _Other)
	{
		// Copies through the base layout by reinterpreting both pointers at the same address, so
		// the base part must start at offset zero of StockToLeaveObserverRecord.
		CopyRecord16BaseA((NativeLayout.Record16BaseA*)_This, (NativeLayout.Record16BaseA*)_Other);
	}

	/// <summary>
	/// Copies through the Record16BaseB layout at the same address, so that base must start at
	/// offset zero of FinishMotionObserverRecord.
	/// </summary>
	internal unsafe static void CopyAbvNode(NativeLayout.FinishMotionObserverRecord* _This, NativeLayout.FinishMotionObserverRecord* _Other)
	{
		CopyRecord16BaseB((NativeLayout.Record16BaseB*)_This, (NativeLayout.Record16BaseB*)_Other);
	}

	/// <summary>
	/// Copies by treating both controls as FinishMotionPointerHolder, so the holder's pointer must
	/// sit at offset zero of NativeFinishMotionControl. The copy covers exactly what
	/// CopyFinishMotionHolder does for the holder layout.
	/// </summary>
	internal unsafe static void CopyAbuNode(NativeLayout.NativeFinishMotionControl* _This, NativeLayout.NativeFinishMotionControl* _Other)
	{
		CopyFinishMotionHolder((NativeLayout.FinishMotionPointerHolder*)_This, (NativeLayout.FinishMotionPointerHolder*)_Other);
	}

	/// <summary>
	/// Same reinterpret-and-copy approach as CopyAbuNode, through StockToLeavePointerHolder; the
	/// holder's pointer must sit at offset zero of NativeStockModel.
	/// </summary>
	internal unsafe static void CopyAbsNode(NativeLayout.NativeStockModel* _This, NativeLayout.NativeStockModel* _Other)
	{
		CopyStockToLeaveHolder((NativeLayout.StockToLeavePointerHolder*)_This, (NativeLayout.StockToLeavePointerHolder*)_Other);
	}

	/// <summary>
	/// Identity helper that returns the control's address unchanged.
	/// </summary>
	internal unsafe static NativeLayout.NativeFinishMotionControl* AddressOfAbu(NativeLayout.NativeFinishMotionControl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayout.NativeStockModel* AddressOfAbs(NativeLayout.NativeStockModel* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchanges the two NativeModelNodeA pointers held at _Left and _Right; the nodes themselves
	/// are not touched.
	/// </summary>
	internal unsafe static void SwapAcnPointers(ManagedUI.Interop.NativeModelNodeA** _Left, ManagedUI.Interop.NativeModelNodeA** _Right)
	{
		ManagedUI.Interop.NativeModelNodeA* obj = *_Left;
		*_Left = *_Right;
		*_Right = obj;
	}

	internal unsafe static void SwapAbwPointers(ManagedUI.Interop.NativeModelNodeB** _Left, ManagedUI.Interop.NativeModelNodeB** _Right)
	{
		ManagedUI.Interop.NativeModelNodeB* obj = *_Left;
		*_Left = *_Right;
		*_Right = obj;
	}

	/// <summary>
	/// Exchanges two finish-motion interface pointers in place, using the same three-step swap as
	/// the other Swap helpers.
	/// </summary>
	internal unsafe static void SwapFinishMotionPointers(IToolpathLatheThreadCustomFinishMotionControl** _Left, IToolpathLatheThreadCustomFinishMotionControl** _Right)
	{
		IToolpathLatheThreadCustomFinishMotionControl* iToolpathLatheThreadCustomFinishMotionControl = *_Left;
		*_Left = *_Right;
		*_Right = iToolpathLatheThreadCustomFinishMotionControl;
	}

	internal unsafe static void SwapStockToLeavePointers(IToolpathLatheStockToLeave** _Left, IToolpathLatheStockToLeave** _Right)
	{
		IToolpathLatheStockToLeave* iToolpathLatheStockToLeave = *_Left;
		*_Left = *_Right;
		*_Right = iToolpathLatheStockToLeave;
	}

	/// <summary>
	/// Stores the finish-motion interface pointer in the slot's first 8 bytes and returns the slot,
	/// without releasing any previous value.
	/// </summary>
	internal unsafe static NativeLayout.FinishMotionPointerSlot* AssignFinishMotionPointer(NativeLayout.FinishMotionPointerSlot* _Ptr, IToolpathLatheThreadCustomFinishMotionControl* _Val)
	{
		*(IToolpathLatheThreadCustomFinishMotionControl**)_Ptr = _Val;
		return _Ptr;
	}

	internal unsafe static NativeLayout.StockToLeavePointerSlot* AssignStockToLeavePointer(NativeLayout.StockToLeavePointerSlot* _Ptr, IToolpathLatheStockToLeave* _Val)
	{
		*(IToolpathLatheStockToLeave**)_Ptr = _Val;
		return _Ptr;
	}

	/// <summary>
	/// True when the stock model's leading 8 bytes are nonzero, which is how a set NativeStockModel
	/// is told apart from an empty one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsAbsNonNull(NativeLayout.NativeStockModel* _This)
	{
		return *(long*)_This != 0L;
	}

	/// <summary>
	/// Same leading-8-byte nonzero test, applied to a NativeLatheFeedsModel.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNrNonNull(NativeLayout.NativeLatheFeedsModel* _This)
	{
		return *(long*)_This != 0L;
	}

	internal unsafe static void ReleaseAccNode(NativeLayout.RawBlock24_33* _This)
	{
	}

	internal unsafe static void ReleaseAceNode(NativeLayout.RawBlock24_25* _This)
	{
	}

	/// <summary>
	/// Same leading-8-byte comparison as ArePointersEqualZw, here between a state block and a stock
	/// model.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualAbs(NativeLayout.StateBlock* _Left, NativeLayout.NativeStockModel* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualNr(NativeLayout.StateBlock* _Left, NativeLayout.NativeLatheFeedsModel* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	/// <summary>
	/// Identity helper for NativeModelNodeA pointer variables.
	/// </summary>
	internal unsafe static ManagedUI.Interop.NativeModelNodeA** AddressOfAcnHandle(ManagedUI.Interop.NativeModelNodeA** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ManagedUI.Interop.NativeModelNodeB** AddressOfAbwHandle(ManagedUI.Interop.NativeModelNodeB** _Arg)
	{
		return _Arg;
	}

	internal unsafe static IToolpathLatheThreadCustomFinishMotionControl** AddressOfFinishMotionPointer(IToolpathLatheThreadCustomFinishMotionControl** _Arg)
	{
		return _Arg;
	}

	internal unsafe static IToolpathLatheStockToLeave** AddressOfStockToLeavePointer(IToolpathLatheStockToLeave** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores a NativeModelNodeB pointer in the record's leading 8 bytes and returns the record.
	/// </summary>
	internal unsafe static NativeLayout.Record8_053* AssignAbwPointer(NativeLayout.Record8_053* _Ptr, ManagedUI.Interop.NativeModelNodeB* _Val)
	{
		*(ManagedUI.Interop.NativeModelNodeB**)_Ptr = _Val;
		return _Ptr;
	}

	internal unsafe static void ReleaseAcgNode(NativeLayout.NativeBlockG* _This)
	{
	}

	/// <summary>
	/// PlacementScopeB overload of PlaceObject, with the same behavior: it returns _Where
	/// unchanged.
	/// </summary>
	internal unsafe static void* PlaceObject(ulong _Size, void* _Where, PlacementScopeB.__clr_placement_new_t _Tag)
	{
		return _Where;
	}

	/// <summary>
	/// Plain pointer reinterpretation with no offset adjustment, so the parametric proxy interface
	/// must begin at the same address as the ParametricNativeModel it is cast to.
	/// </summary>
	internal unsafe static NativeLayout.ParametricNativeModel* CastToParametricProxy(IToolpathLatheThreadCustomShapeParametricProxy* _Ptr)
	{
		return (NativeLayout.ParametricNativeModel*)_Ptr;
	}

	/// <summary>
	/// Same zero-offset reinterpretation, from the manager proxy interface to CustomManagerRecord.
	/// </summary>
	internal unsafe static NativeLayout.CustomManagerRecord* CastToManagerProxy(IToolpathLatheThreadCustomManagerProxy* _Ptr)
	{
		return (NativeLayout.CustomManagerRecord*)_Ptr;
	}

	/// <summary>
	/// Disposes through the ObservableSourceBase layout at the same address, so that base must
	/// start at offset zero of NativeObservableSource.
	/// </summary>
	internal unsafe static void ReleaseAjyNode(NativeLayout.NativeObservableSource* _This)
	{
		DisposeObservableSourceBase((NativeLayout.ObservableSourceBase*)_This);
	}

	/// <summary>
	/// Forwards straight to DisposeObservableSourceBase, so both release helpers reach the same
	/// disposal, one starting from the derived layout and one from the base.
	/// </summary>
	internal unsafe static void ReleaseAsgNode(NativeLayout.ObservableSourceBase* _Ptr)
	{
		DisposeObservableSourceBase(_Ptr);
	}

	/// <summary>
	/// Reads the multi-start interface pointer stored at the start of its holder. The Read helpers
	/// down to ReadParametricPointer follow the same pattern for their own interface types: one
	/// 8-byte load, no null check, and nothing done to the pointee's lifetime.
	/// </summary>
	internal unsafe static IToolpathLatheThreadMultiStart* ReadMultiStartPointer(NativeLayout.MultiStartPointerHolder* _This)
	{
		return *(IToolpathLatheThreadMultiStart**)_This;
	}

	internal unsafe static IToolpathLatheThreadParameters* ReadThreadParametersPointer(NativeLayout.ThreadParametersPointerHolder* _This)
	{
		return *(IToolpathLatheThreadParameters**)_This;
	}

	internal unsafe static IToolpathLatheThreadOvercut* ReadOvercutPointer(NativeLayout.OvercutPointerHolder* _This)
	{
		return *(IToolpathLatheThreadOvercut**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomRoughMotionControl* ReadRoughMotionPointer(NativeLayout.RoughMotionPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomRoughMotionControl**)_This;
	}

	internal unsafe static IToolpathLatheStockUpdate* ReadStockUpdatePointer(NativeLayout.StockUpdatePointerHolder* _This)
	{
		return *(IToolpathLatheStockUpdate**)_This;
	}

	/// <summary>
	/// The tool-check-position holder follows the same layout rule, with its interface pointer in
	/// the first 8 bytes.
	/// </summary>
	internal unsafe static IToolpathLatheThreadCustomToolCheckPosition* ReadToolCheckPositionPointer(NativeLayout.ToolCheckPositionPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomToolCheckPosition**)_This;
	}

	internal unsafe static IToolpathLatheToolDisplay* ReadToolDisplayPointer(NativeLayout.ToolDisplayPointerHolder* _This)
	{
		return *(IToolpathLatheToolDisplay**)_This;
	}

	internal unsafe static IToolpathLatheThreadOrientation* ReadOrientationPointer(NativeLayout.OrientationPointerHolder* _This)
	{
		return *(IToolpathLatheThreadOrientation**)_This;
	}

	internal unsafe static IToolpathLatheThreadShapeType* ReadShapeTypePointer(NativeLayout.ShapeTypePointerHolder* _This)
	{
		return *(IToolpathLatheThreadShapeType**)_This;
	}

	internal unsafe static IToolpathLatheToolData* ReadToolDataPointer(NativeLayout.ToolDataPointerHolder* _This)
	{
		return *(IToolpathLatheToolData**)_This;
	}

	internal unsafe static IToolpathLatheToolSelection* ReadToolSelectionPointer(NativeLayout.ToolSelectionPointerHolder* _This)
	{
		return *(IToolpathLatheToolSelection**)_This;
	}

	internal unsafe static IToolpathLatheTurretIndexPosition* ReadTurretIndexPointer(NativeLayout.TurretIndexPointerHolder* _This)
	{
		return *(IToolpathLatheTurretIndexPosition**)_This;
	}

	internal unsafe static IToolpathLatheToolOrientationOnMachine* ReadToolOrientationPointer(NativeLayout.ToolOrientationPointerHolder* _This)
	{
		return *(IToolpathLatheToolOrientationOnMachine**)_This;
	}

	internal unsafe static IToolpathLatheToolAngle* ReadToolAnglePointer(NativeLayout.ToolAnglePointerHolder* _This)
	{
		return *(IToolpathLatheToolAngle**)_This;
	}

	internal unsafe static IToolpathLatheSpindleOrigin* ReadSpindleOriginPointer(NativeLayout.SpindleOriginPointerHolder* _This)
	{
		return *(IToolpathLatheSpindleOrigin**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomShapeChain* ReadShapeChainPointer(NativeLayout.ShapeChainPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeChain**)_This;
	}

	/// <summary>
	/// Reads the shape-category interface pointer from its holder; the trapezoidal, square,
	/// buttress and rope readers below do the same for their parametric shapes.
	/// </summary>
	internal unsafe static IToolpathLatheThreadCustomShapeParametricCategory* ReadShapeCategoryPointer(NativeLayout.ShapeCategoryPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeParametricCategory**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomShapeParametricTrapezoidal* ReadTrapezoidalPointer(NativeLayout.TrapezoidalPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeParametricTrapezoidal**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomShapeParametricSquare* ReadSquarePointer(NativeLayout.SquarePointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeParametricSquare**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomShapeParametricButtress* ReadButtressPointer(NativeLayout.ButtressPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeParametricButtress**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomShapeParametricRope* ReadRopePointer(NativeLayout.RopePointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeParametricRope**)_This;
	}

	internal unsafe static IToolpathLatheThreadRetractMotion* ReadRetractMotionPointer(NativeLayout.RetractMotionPointerHolder* _This)
	{
		return *(IToolpathLatheThreadRetractMotion**)_This;
	}

	/// <summary>
	/// Reads the custom-manager interface pointer; an empty holder yields null, which the caller
	/// must check before use.
	/// </summary>
	internal unsafe static IToolpathLatheThreadCustomManager* ReadCustomManagerPointer(NativeLayout.CustomManagerPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomManager**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomShapeParametric* ReadParametricPointer(NativeLayout.ParametricPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomShapeParametric**)_This;
	}

	/// <summary>
	/// Iterator A compares positions by the 8-byte pointer each record holds, so equality means
	/// both are at the same element. Comparing a running position against an end position this way
	/// tells the caller when a range is used up.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorA(NativeLayout.Record8_121* _This, NativeLayout.Record8_121* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	/// <summary>
	/// Moves the stored position forward by 16 bytes, so elements are taken to be 16 bytes apart,
	/// and returns the same record. For example, a position of 4096 becomes 4112. The unchecked
	/// addition wraps instead of throwing on overflow, and nothing checks against the end, so
	/// stopping at the end is up to the caller.
	/// </summary>
	internal unsafe static NativeLayout.Record8_121* AdvanceIteratorA(NativeLayout.Record8_121* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	/// <summary>
	/// Returns the current position as a NativeRetractValue pointer. It is valid only while the
	/// position is before the end, because the pointer is not checked.
	/// </summary>
	internal unsafe static NativeLayout.NativeRetractValue* ReadIteratorAValue(NativeLayout.Record8_121* _This)
	{
		return *(NativeLayout.NativeRetractValue**)_This;
	}

	/// <summary>
	/// Iterators B through L repeat iterator A exactly, differing only in element type: they
	/// compare the leading 8 bytes, advance by 16 bytes and read the position as an element
	/// pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorB(NativeLayout.Record8_100* _This, NativeLayout.Record8_100* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	/// <summary>
	/// Same 16-byte step; a position of 8192 moves to 8208 on each call.
	/// </summary>
	internal unsafe static NativeLayout.Record8_100* AdvanceIteratorB(NativeLayout.Record8_100* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	/// <summary>
	/// Dereferences the position as a NativeFeedRateValue pointer; it is meaningful only before the
	/// range's end.
	/// </summary>
	internal unsafe static NativeLayout.NativeFeedRateValue* ReadIteratorBValue(NativeLayout.Record8_100* _This)
	{
		return *(NativeLayout.NativeFeedRateValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorC(NativeLayout.Record8_116* _This, NativeLayout.Record8_116* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_116* AdvanceIteratorC(NativeLayout.Record8_116* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeShapeStyleValue* ReadIteratorCValue(NativeLayout.Record8_116* _This)
	{
		return *(NativeLayout.NativeShapeStyleValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorD(NativeLayout.Record8_110* _This, NativeLayout.Record8_110* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_110* AdvanceIteratorD(NativeLayout.Record8_110* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeWorkOffsetMethodValue* ReadIteratorDValue(NativeLayout.Record8_110* _This)
	{
		return *(NativeLayout.NativeWorkOffsetMethodValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorE(NativeLayout.Record8_123* _This, NativeLayout.Record8_123* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	/// <summary>
	/// Advances the turret-index position by 16 bytes, with the same wrapping arithmetic as
	/// AdvanceIteratorA.
	/// </summary>
	internal unsafe static NativeLayout.Record8_123* AdvanceIteratorE(NativeLayout.Record8_123* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeTurretIndexPositionValue* ReadIteratorEValue(NativeLayout.Record8_123* _This)
	{
		return *(NativeLayout.NativeTurretIndexPositionValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorF(NativeLayout.Record8_122* _This, NativeLayout.Record8_122* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_122* AdvanceIteratorF(NativeLayout.Record8_122* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeShapeTypeValue* ReadIteratorFValue(NativeLayout.Record8_122* _This)
	{
		return *(NativeLayout.NativeShapeTypeValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorG(NativeLayout.Record8_119* _This, NativeLayout.Record8_119* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_119* AdvanceIteratorG(NativeLayout.Record8_119* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeListValue* ReadIteratorGValue(NativeLayout.Record8_119* _This)
	{
		return *(NativeLayout.NativeListValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorH(NativeLayout.Record8_115* _This, NativeLayout.Record8_115* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_115* AdvanceIteratorH(NativeLayout.Record8_115* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeListValue2* ReadIteratorHValue(NativeLayout.Record8_115* _This)
	{
		return *(NativeLayout.NativeListValue2**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorI(NativeLayout.Record8_114* _This, NativeLayout.Record8_114* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_114* AdvanceIteratorI(NativeLayout.Record8_114* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.ValueNative* ReadIteratorIValue(NativeLayout.Record8_114* _This)
	{
		return *(NativeLayout.ValueNative**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorJ(NativeLayout.Record8_120* _This, NativeLayout.Record8_120* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_120* AdvanceIteratorJ(NativeLayout.Record8_120* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	/// <summary>
	/// Reads the current position as a CollectionValuePtr pointer, the element type for iterator J.
	/// </summary>
	internal unsafe static NativeLayout.CollectionValuePtr* ReadIteratorJValue(NativeLayout.Record8_120* _This)
	{
		return *(NativeLayout.CollectionValuePtr**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorK(NativeLayout.Record8_117* _This, NativeLayout.Record8_117* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_117* AdvanceIteratorK(NativeLayout.Record8_117* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	internal unsafe static NativeLayout.NativeStartActionValue* ReadIteratorKValue(NativeLayout.Record8_117* _This)
	{
		return *(NativeLayout.NativeStartActionValue**)_This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ArePointersEqualIteratorL(NativeLayout.Record8_118* _This, NativeLayout.Record8_118* _Right)
	{
		return *(long*)_This == *(long*)_Right;
	}

	internal unsafe static NativeLayout.Record8_118* AdvanceIteratorL(NativeLayout.Record8_118* _This)
	{
		*(long*)_This = unchecked(*(long*)_This + 16L);
		return _This;
	}

	/// <summary>
	/// Reads the current NativeStartPointValue pointer; this is the last iterator of the set, and
	/// it obeys the same end rule as the others.
	/// </summary>
	internal unsafe static NativeLayout.NativeStartPointValue* ReadIteratorLValue(NativeLayout.Record8_118* _This)
	{
		return *(NativeLayout.NativeStartPointValue**)_This;
	}

	/// <summary>
	/// Resolves the GCHandle stored in the editor root to its RetractMethodEditorBase target. The
	/// slot must hold a live, nonzero handle value.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static RetractMethodEditorBase GetAcxFromHandle(RetractMethodEditorRoot* _This)
	{
		return (RetractMethodEditorBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	/// <summary>
	/// Frees the editor's handle and then zeroes the slot, in the same order as FreeGcHandle, so
	/// the value is still available for the lookup.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAcxHandle(RetractMethodEditorRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	/// <summary>
	/// Reads the RetractSettingsModel pointer from the holder's first 8 bytes without a null check.
	/// </summary>
	internal unsafe static RetractSettingsModel* ReadAiwPointer(NativeLayout.RetractSettingsPointerHolder* _This)
	{
		return *(RetractSettingsModel**)_This;
	}

	/// <summary>
	/// Resolves the feed-rate unit editor from its stored handle value; a zero slot makes
	/// FromIntPtr throw.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static FeedRateUnitEditorBase GetAdeFromHandle(FeedRateUnitEditorRoot* _This)
	{
		return (FeedRateUnitEditorBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAdeHandle(FeedRateUnitEditorRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeFeedRateModelProxy* ReadAjcPointer(NativeLayout.FeedRateModelPointerHolder* _This)
	{
		return *(NativeFeedRateModelProxy**)_This;
	}

	/// <summary>
	/// The Get and Free pairs from here down follow one pattern for each root type: Get casts the
	/// handle's target to the root's managed type, and Free releases the handle and zeroes the
	/// slot.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static EditableValueViewModelBase GetAdzFromHandle(EditableValueViewModelBaseRoot* _This)
	{
		return (EditableValueViewModelBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeAdzHandle(EditableValueViewModelBaseRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeObject* ReadAjuPointer(NativeLayout.NativeObjectPointerHolder* _This)
	{
		return *(NativeObject**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static ObservableViewModelCollectionBase GetAedFromHandle(ObservableCollectionRoot* _This)
	{
		return (ObservableViewModelCollectionBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAedHandle(ObservableCollectionRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	/// <summary>
	/// Stores a new normal handle to the collection in the root's first 8 bytes. Any earlier handle
	/// there is not freed, so FreeAedHandle must run before reuse, or that handle stays allocated.
	/// </summary>
	internal unsafe static ObservableCollectionRoot* AllocateAedHandle(ObservableCollectionRoot* _This, ManagedUI.Interop.ObservableViewModelCollectionBase _Target)
	{
		*(long*)_This = (long)GCHandle.ToIntPtr(GCHandle.Alloc(_Target));
		return _This;
	}

	internal unsafe static NativeCollectionData* ReadAkaPointer(NativeLayout.CollectionDataPointerHolder* _This)
	{
		return *(NativeCollectionData**)_This;
	}

	/// <summary>
	/// Casting to EditableSelectionViewModel throws if the handle was set to an object of another
	/// type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static EditableSelectionViewModel GetAesFromHandle(EditableSelectionViewModelRoot* _This)
	{
		return (EditableSelectionViewModel)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeAesHandle(EditableSelectionViewModelRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeSelection* ReadAkmPointer(NativeLayout.SelectionPointerHolder* _This)
	{
		return *(NativeSelection**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static EditableValueBase GetAfhFromHandle(EditableValueBaseRoot* _This)
	{
		return (EditableValueBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAfhHandle(EditableValueBaseRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	/// <summary>
	/// Reads the NativeEditableValue pointer held at offset zero of its holder.
	/// </summary>
	internal unsafe static NativeEditableValue* ReadAkzPointer(NativeLayout.EditableValuePointerHolder* _This)
	{
		return *(NativeEditableValue**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static EditableEnumValueBase GetAfxFromHandle(EditableEnumValueBaseRoot* _This)
	{
		return (EditableEnumValueBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAfxHandle(EditableEnumValueBaseRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeValueListEntry* ReadAlmPointer(NativeLayout.ValueListEntryPointerHolder* _This)
	{
		return *(NativeValueListEntry**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static EditableCollectionValueBase GetAggFromHandle(EditableCollectionValueRoot* _This)
	{
		return (EditableCollectionValueBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAggHandle(EditableCollectionValueRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeEnumEntry* ReadAlvPointer(NativeLayout.EnumEntryPointerHolder* _This)
	{
		return *(NativeEnumEntry**)_This;
	}

	/// <summary>
	/// Resolves the choice-value root's handle to its EditableChoiceValueBase target, under the
	/// same live-handle precondition.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static EditableChoiceValueBase GetAgzFromHandle(EditableChoiceValueRoot* _This)
	{
		return (EditableChoiceValueBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAgzHandle(EditableChoiceValueRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeValueList* ReadAmlPointer(NativeLayout.ValueListPointerHolder* _This)
	{
		return *(NativeValueList**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static EditableValueViewModelBase2 GetAhfFromHandle(EditableValueViewModelBase2Root* _This)
	{
		return (EditableValueViewModelBase2)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAhfHandle(EditableValueViewModelBase2Root* _This)
	{
		// Once this returns, the root reads as zero, and GetAhfFromHandle on it throws until a new
		// handle is stored.
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static ValuesCollectionNative* ReadAmrPointer(NativeLayout.ValuesCollectionPointerHolder* _This)
	{
		return *(ValuesCollectionNative**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static EditableValueViewModel GetAhoFromHandle(EditableValueViewModelRoot* _This)
	{
		return (EditableValueViewModel)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAhoHandle(EditableValueViewModelRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static CollectionValue* ReadAnaPointer(NativeLayout.CollectionValuePointerHolder* _This)
	{
		return *(CollectionValue**)_This;
	}

	/// <summary>
	/// Resolves the start-action editor from the handle stored in its root.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static StartActionEditorBase GetAiaFromHandle(StartActionEditorRoot* _This)
	{
		return (StartActionEditorBase)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeAiaHandle(StartActionEditorRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeValueCollection* ReadAnnPointer(NativeLayout.ValueCollectionPointerHolder* _This)
	{
		return *(NativeValueCollection**)_This;
	}

	[SecuritySafeCritical]
	internal unsafe static EditableEnumValueBase2 GetAigFromHandle(EditableEnumValueBase2Root* _This)
	{
		return (EditableEnumValueBase2)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeAigHandle(EditableEnumValueBase2Root* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeValueTarget* ReadAntPointer(NativeLayout.ValueTargetPointerHolder* _This)
	{
		return *(NativeValueTarget**)_This;
	}

	/// <summary>
	/// Resolves the shape-category collection root to its ShapeCategoryCollection target.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ShapeCategoryCollection GetAioFromHandle(ShapeCategoryCollectionRoot* _This)
	{
		return (ShapeCategoryCollection)GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeAioHandle(ShapeCategoryCollectionRoot* _This)
	{
		GCHandle.FromIntPtr((IntPtr)(*(long*)_This)).Free();
		*(long*)_This = 0L;
	}

	/// <summary>
	/// Reads the NativeShapeCategoryList pointer from its holder without checking it.
	/// </summary>
	internal unsafe static NativeShapeCategoryList* ReadAogPointer(NativeLayout.ShapeCategoryListPointerHolder* _This)
	{
		return *(NativeShapeCategoryList**)_This;
	}

	/// <summary>
	/// The nested editable-interface readers below load from offset zero of their holders just as
	/// the top-level ones do, so the same null rule applies.
	/// </summary>
	internal unsafe static IToolpathLatheThreadMultiStart.IEditableStartPoint* ReadStartPointPointer(NativeLayout.StartPointPointerHolder* _This)
	{
		return *(IToolpathLatheThreadMultiStart.IEditableStartPoint**)_This;
	}

	internal unsafe static IToolpathLatheThreadMultiStart.IEditableStartAction* ReadStartActionPointer(NativeLayout.StartActionPointerHolder* _This)
	{
		return *(IToolpathLatheThreadMultiStart.IEditableStartAction**)_This;
	}

	internal unsafe static IToolpathLatheThreadOvercut.IEditableOvercutUnit* ReadOvercutUnitPointer(NativeLayout.OvercutUnitPointerHolder* _This)
	{
		return *(IToolpathLatheThreadOvercut.IEditableOvercutUnit**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* ReadCutDepthMethodPointer(NativeLayout.CutDepthMethodPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod**)_This;
	}

	internal unsafe static IToolpathLatheThreadCustomRoughMotionControl.IEditableStepMethod* ReadStepMethodPointer(NativeLayout.StepMethodPointerHolder* _This)
	{
		return *(IToolpathLatheThreadCustomRoughMotionControl.IEditableStepMethod**)_This;
	}

	/// <summary>
	/// Reads the thread-location interface pointer; a null stored value comes back as null.
	/// </summary>
	internal unsafe static IToolpathLatheThreadOrientation.IEditableThreadLocation* ReadThreadLocationPointer(NativeLayout.ThreadLocationPointerHolder* _This)
	{
		return *(IToolpathLatheThreadOrientation.IEditableThreadLocation**)_This;
	}
}
