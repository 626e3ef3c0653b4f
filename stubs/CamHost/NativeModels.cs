// Stand-in for the CAM host's native models: plain structs in unmanaged memory, with a field for
// each sub-model or value that a view model's constructor reads, and the factory that allocates a
// dialog's whole model as the host does before it creates the dialog's view model.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// Every host model begins with its observable proxy: the count of references that view models
/// hold on the model, and the count of observers attached to it.
/// </summary>
public struct IObservableModelProxy
{
	public long UseCount;
	public long ObserverCount;
}

public struct IAlignSolidBodyManager
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheCuttingDirection
{
	public IObservableModelProxy Proxy;
}

public static unsafe class HostModels
{
	/// <summary>
	/// Allocates a zeroed model of type T and, through its pointer fields, each of its sub-models;
	/// the host holds them for the life of the process.
	/// </summary>
	public static T* Create<T>() where T : unmanaged
	{
		T* model = (T*)Marshal.AllocHGlobal(sizeof(T));
		*model = default(T);
		// Host models hold no bool, so their marshalled field offsets are their native ones.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			Type pointee = field.FieldType.IsPointer ? field.FieldType.GetElementType() : null;
			if (pointee != null && pointee != typeof(void))
			{
				object child = typeof(HostModels).GetMethod("Create").MakeGenericMethod(pointee).Invoke(null, null);
				*(void**)((byte*)model + (long)Marshal.OffsetOf(typeof(T), field.Name)) = Pointer.Unbox(child);
			}
		}
		return model;
	}
}
