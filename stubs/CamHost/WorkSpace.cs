// Stands in for the CAM host's native models of the spindle origin, stock to leave, tool
// orientation on machine, turret index position and tool angle sections, and for the host's plane
// reference collection that the spindle origin lists.
public unsafe struct IToolpathLatheSpindleOrigin
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* AssignWorkOffsetBy;
	public int IsSpindleOriginLabelYAxis;
	public struct IEditableWorkOffsetMethod { public IObservableModelProxy Proxy; }
}

public struct IToolpathLatheStockToLeave
{
	public IObservableModelProxy Proxy;
	public int IsStockToLeaveLabelYAxis;
}

public struct IToolpathLatheToolOrientationOnMachine
{
	public IObservableModelProxy Proxy;
}

public unsafe struct IToolpathLatheTurretIndexPosition
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* IndexTurretTo;
	public struct IEditableTurretIndexPosition { public IObservableModelProxy Proxy; }
}

public struct IToolpathLatheToolAngle
{
	public IObservableModelProxy Proxy;
}

namespace MCCoreBase.ViewModels.Planes
{
	public class PlaneReferenceViewModelCollection : System.Collections.ObjectModel.ObservableCollection<object>, System.IDisposable
	{
		public void Dispose()
		{
			this.Clear();
		}
	}
}
