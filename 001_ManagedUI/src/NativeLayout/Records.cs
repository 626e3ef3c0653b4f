using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCollectionBase { private long m_Pointer; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeFeedRateUnitValue { private long m_Pointer; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ValuesObserverProxy { private long m_Pointer; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeBlockStorage { private long m_Pointer; }

namespace NativeLayout
{
	// The 16-byte records are std::shared_ptr's: the object, then the count that the pointer holds
	// a reference on (see NativeMethods.ConstructRecord). Only the size is declared here.
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct AlignSolidBodyManagerNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ToolpathLatheCuttingNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_44 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_55 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_17 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_25 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_26 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_45 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_56 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_57 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_58 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_59 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_64 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_65 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_111 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeLatheFeedsModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeFeedRateUnit { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeSpindleSpeedUnit { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValue { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct HomePositionStorage { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct OutputStorage { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ReferencePointStorage { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] public struct SpindleSpeedUnitValue { private int m_Value; }
}

namespace ManagedUI.Interop
{
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct CollectionObserver { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeCollectionHandle { private long m_Pointer; }
}
