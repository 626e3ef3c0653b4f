// Stand-in for the CAM host's native models: plain structs in unmanaged memory, with a field for
// each sub-model or value that a view model's constructor reads, and the factory that allocates a
// dialog's whole model as the host does before it creates the dialog's view model.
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
	/// A zeroed host model of type T; the host holds it for the life of the process.
	/// </summary>
	public static T* Allocate<T>() where T : unmanaged
	{
		T* model = (T*)Marshal.AllocHGlobal(sizeof(T));
		*model = default(T);
		return model;
	}

	public static IAlignSolidBodyManager* CreateAlignSolidBodyManager()
	{
		return Allocate<IAlignSolidBodyManager>();
	}
}
