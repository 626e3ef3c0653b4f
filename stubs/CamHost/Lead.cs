// Stand-in for the CAM host's native models of the lead in / lead out section and its editable
// feed rate type, feed rate unit and contour modification type.
public unsafe struct IToolpathLatheLead
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheLead.IEditableFeedRateType* LeadFeedRateType;
	public IToolpathLatheLead.IEditableFeedRateUnit* UserDefinedFeedRateCalculationType;
	public IToolpathLatheLead.IEditableContourModificationType* LeadContourModificationType;
	public int IsMetric;

	public struct IEditableFeedRateType { public IObservableModelProxy Proxy; }
	public struct IEditableFeedRateUnit { public IObservableModelProxy Proxy; }
	public struct IEditableContourModificationType { public IObservableModelProxy Proxy; }
}
