using System;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// The reference and observer counts that view models hold on a host model and on every sub-model
/// it points to.
/// </summary>
internal static unsafe class HostCounts
{
	public static long Sum<T>(T* model) where T : unmanaged
	{
		return Sum(typeof(T), (byte*)model);
	}

	private static long Sum(Type type, byte* model)
	{
		IObservableModelProxy* proxy = (IObservableModelProxy*)model;
		long sum = type.GetField("Proxy") != null ? proxy->UseCount + proxy->ObserverCount : 0;
		foreach (FieldInfo field in type.GetFields())
		{
			Type pointee = field.FieldType.IsPointer ? field.FieldType.GetElementType() : null;
			byte* child = pointee != null && pointee != typeof(void) ? *(byte**)(model + (long)Marshal.OffsetOf(type, field.Name)) : null;
			if (child != null)
			{
				sum += Sum(pointee, child);
			}
		}
		return sum;
	}
}
