namespace NativeLayout
{
	/// <summary>
	/// Native layout of an exception pointer.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
	internal struct exception_ptr
	{
		private long m_data;

		public static unsafe void DestroyException(exception_ptr* exception)
		{
			NativeMethods.__ExceptionPtrDestroy(exception);
		}
	}
}
