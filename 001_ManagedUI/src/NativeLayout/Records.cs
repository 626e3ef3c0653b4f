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
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct BAxisManagerSharedPtr { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeModelHandle { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_78 { private long m_Pointer; }
}
