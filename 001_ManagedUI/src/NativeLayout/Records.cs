using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct InteropModel { private long m_Pointer; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct CollectionValue { private long m_Pointer; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCollectionInput { private long m_Pointer; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeShapeCategoryCollection { private long m_Pointer; }

namespace NativeLayout
{
	// The 16-byte records are std::shared_ptr's: the object, then the count that the pointer holds
	// a reference on (see NativeMethods.ConstructRecord). Only the size is declared here.
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct AlignSolidBodyManagerNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ToolpathLatheCuttingNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_44 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_55 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_07 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_08 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_10 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_13 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_42 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_74 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_95 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_102 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_103 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_105 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_108 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeOrientation { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ThreadAllowanceNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCollectionValue2 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ToolCheckPositionNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeSpindleOriginModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_67 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeWorkOffsetModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_66 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_30 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeStockModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_69 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_12 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_107 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_15 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_110 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_14 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_109 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_43 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_09 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_104 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeCollectionValue { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeValueHandle2 { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeLeadTarget { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_63 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_53 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeFeedRateTarget { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_61 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct FeedRateUnitSharedPtr { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_62 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_29 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ContourModificationPointerRecord { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_27 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_28 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_60 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ObservableValueSharedPtr { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct FeedRateValuePointer { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct ContourValuePointer { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct CutDepthMethodNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_79 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_34 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_02 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_97 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_01 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_96 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_40 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_03 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_98 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeFinishMotionControl { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_77 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct ValueNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] public struct CollectionValuePtr { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_04 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_05 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_06 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_20 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_33 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_37 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_38 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_41 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_75 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_76 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_91 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_92 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_93 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_99 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_100 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_101 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct CustomConditionsNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct PassMethodNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeThreadMultiStartModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeStartActionHandle { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeStartPointHandle { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeRetractValue { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeFeedRateValue { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeSharedValue { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeStartActionValue { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeCollectionValue3 { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ParametricNativeModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ShapeStyleNativeModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct RopeNativeModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ButtressNativeModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct SquareNativeModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct TrapezoidalNativeModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeChainModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCategoryObserver { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeObservableSource { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValueHandle { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_18 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_36 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_82 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_83 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_84 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_85 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_86 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_87 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_88 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_89 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_113 { private long m_Pointer; }
}

namespace ManagedUI.Interop
{
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValueListEntry { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeSelection { private long m_Pointer; }
	// The value observers that the lead editors' observer records own (see NativeMethods.NewObserverRecord).
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct FeedRateValueObserverNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ContourValueObserverNative { private long m_Pointer; }
	// Not the managed NativeValueObserver handle: the observer object that NativeValueObserverHandle's record owns.
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ValueObserverNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ValuesCollectionNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct RetractSettingsModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeFeedRateModelProxy { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValueCollection { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValueTarget { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeObject { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCollectionData { private long m_Pointer; }
}

// The records of the B-axis motion sections.
namespace NativeLayout
{
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCompensationDirection { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_51 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_24 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValuesObserver { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeCollectionValue5 { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeChain { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_52 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeMotionControl { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_50 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeToolAngleControlMethod { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeToolAngleControlObserver { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_22 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeMemberTarget { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeValueHandle3 { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ValuesObserverRecord { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct NativeCollectionValue4 { private int m_Value; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeSectionModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct BAxisManagerSharedPtr { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeModelHandle { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_78 { private long m_Pointer; }
}
