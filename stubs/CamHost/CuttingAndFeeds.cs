// Stands in for the CAM host's native models of the feeds and speeds, home position, output and
// reference point sections (the cutting direction's is in NativeModels.cs).
public unsafe struct IToolpathLatheFeedsAndSpeeds
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* DefineFeedRateBy;
	public NativeListCollection* FeedRateUnits;
	public IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* DefineSpindleSpeedBy;
	public int IsMetric;
	public struct IEditableFeedRateUnit { public IObservableModelProxy Proxy; }
	public struct IEditableSpindleSpeedUnit { public IObservableModelProxy Proxy; }
}

/// <summary>
/// A host list whose items are models of their own; the view models hold and observe it.
/// </summary>
public struct NativeListCollection
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheHomePosition
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheOutput
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheReferencePoint
{
	public IObservableModelProxy Proxy;
}
