using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayout
{
	// The 16-byte records are std::shared_ptr's: the object, then the count that the pointer holds
	// a reference on (see NativeMethods.ConstructRecord). Only the size is declared here.
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct AlignSolidBodyManagerNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ToolpathLatheCuttingNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_44 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_55 { private long m_Pointer; }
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
}
