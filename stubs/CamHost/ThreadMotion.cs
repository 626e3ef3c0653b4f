// Stands in for the CAM host's native models of the thread motion sections: rough and finish motion, overcut and thread parameters.
public unsafe struct IToolpathLatheThreadCustomRoughMotionControl
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* CalculateCutDepthBy;
	public struct IEditableCutDepthMethod { public IObservableModelProxy Proxy; }
}

public unsafe struct IToolpathLatheThreadCustomFinishMotionControl
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheFeedsAndSpeeds* FeedsAndSpeeds;
	public IToolpathLatheStockToLeave* StockToLeave;
}

public unsafe struct IToolpathLatheThreadOvercut
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadOvercut.IEditableOvercutUnit* DefineOvercutBy;
	public int IsMetric;
	public struct IEditableOvercutUnit { public IObservableModelProxy Proxy; }
}

public unsafe struct IToolpathLatheThreadParameters
{
	public IObservableModelProxy Proxy;
}
