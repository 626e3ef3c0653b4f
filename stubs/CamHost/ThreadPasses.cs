// Stand-in for the CAM host's native models of the thread's passes: retract motion, custom
// conditions and multistart.
public unsafe struct IToolpathLatheThreadRetractMotion
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadRetractMotion.IEditableRetractMethod* RetractUsing;
	public IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* DefineFeedRateBy;
	public struct IEditableRetractMethod { public IObservableModelProxy Proxy; }
	public struct IEditableFeedRateUnit { public IObservableModelProxy Proxy; }
}

public unsafe struct IToolpathLatheThreadCustomConditions
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadCustomConditions.IEditablePassMethod* ApplyConditionsTo;
	public struct IEditablePassMethod { public IObservableModelProxy Proxy; }
}

public unsafe struct IToolpathLatheThreadMultiStart
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadMultiStart.IEditableStartAction* BeforeNextStart;
	public IToolpathLatheThreadMultiStart.IEditableStartPoint* SetFirstStartAt;
	public struct IEditableStartAction { public IObservableModelProxy Proxy; }
	public struct IEditableStartPoint { public IObservableModelProxy Proxy; }
}
