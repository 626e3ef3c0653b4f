// Stand-in for the CAM host's native models of the tool selection, tool data, thread shape type,
// thread orientation, thread allowance and tool check position sections, and its tool reference list.
public unsafe struct IToolpathLatheToolSelection
{
	public IObservableModelProxy Proxy;
}

public unsafe struct IToolpathLatheToolData
{
	public IObservableModelProxy Proxy;
}

public unsafe struct IToolpathLatheThreadShapeType
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadShapeType.IEditableShapeType* DefineShapeAs;
	public struct IEditableShapeType { public IObservableModelProxy Proxy; }
}

public unsafe struct IToolpathLatheThreadOrientation
{
	public IObservableModelProxy Proxy;
}

public unsafe struct IToolpathLatheThreadAllowance
{
	public IObservableModelProxy Proxy;
}

public unsafe struct IToolpathLatheThreadCustomToolCheckPosition
{
	public IObservableModelProxy Proxy;
}

namespace MCCoreBase.ViewModels.Toolpath
{
	/// <summary>
	/// The tools a toolpath can reference; the host fills it.
	/// </summary>
	public class ToolpathToolReferenceViewModelCollection : System.Collections.ObjectModel.ObservableCollection<object>, System.IDisposable
	{
		public void Dispose()
		{
			this.Clear();
		}
	}
}
