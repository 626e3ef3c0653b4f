using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct InteropModel { private long m_Pointer; }

namespace NativeLayout
{
	// The 16-byte records are std::shared_ptr's: the object, then the count that the pointer holds
	// a reference on (see NativeMethods.ConstructRecord). Only the size is declared here.
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct AlignSolidBodyManagerNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct ToolpathLatheCuttingNative { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_44 { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct Record16_55 { private long m_Pointer; }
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
}

namespace ManagedUI.Interop
{
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct RetractSettingsModel { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeFeedRateModelProxy { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValueCollection { private long m_Pointer; }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] public struct NativeValueTarget { private long m_Pointer; }
}
