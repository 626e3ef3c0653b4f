// Stand-in for the CAM host's native models of the two toolpath dialogs: the B-axis manager and
// the thread custom manager, each a model with a sub-model for every section its view model makes.

public unsafe struct IToolpathLatheBAxisManager
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheCuttingDirection* CuttingDirection;
	public IToolpathLatheSpindleOrigin* SpindleOrigin;
	public IToolpathLatheToolOrientationOnMachine* ToolOrientationOnMachine;
	public IToolpathLatheToolSelection* ToolSelection;
	public IToolpathLatheToolData* ToolData;
	public IToolpathLatheFeedsAndSpeeds* FeedsAndSpeeds;
	public IToolpathLatheReferencePoint* ApproachReferencePoint;
	public IToolpathLatheReferencePoint* RetractReferencePoint;
	public IToolpathLatheOutput* Output;
	public IToolpathLatheBAxisGeometryChain* GeometryChains;
	public IToolpathLatheStockToLeave* StockToLeave;
	public IToolpathLatheLead* LeadIn;
	public IToolpathLatheLead* LeadOut;
	public IToolpathLatheBAxisBasicMotionControl* BasicMotionControl;
	public IToolpathLatheBAxisAdvancedMotionControl* AdvancedMotionControl;
	public IToolpathLatheStockClearance* StockClearance;
	public IToolpathLatheBAxisStockRecognitionExpander* BAxisStockRecognitionExpander;
	public IToolpathLatheStockUpdate* StockUpdate;
	public IToolpathLatheToolDisplay* ToolDisplay;
}

public unsafe struct IToolpathLatheThreadCustomManager
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheHomePosition* HomePosition;
	public IToolpathLatheReferencePoint* ApproachReferencePoint;
	public IToolpathLatheReferencePoint* RetractReferencePoint;
	public IToolpathLatheOutput* Output;
	public IToolpathLatheSpindleOrigin* SpindleOrigin;
	public IToolpathLatheToolAngle* ToolAngle;
	public IToolpathLatheToolOrientationOnMachine* ToolOrientationOnMachine;
	public IToolpathLatheCuttingDirection* CuttingDirection;
	public IToolpathLatheTurretIndexPosition* TurretIndexPosition;
	public IToolpathLatheToolSelection* ToolSelection;
	public IToolpathLatheToolData* ToolData;
	public IToolpathLatheThreadShapeType* ShapeType;
	public IToolpathLatheThreadCustomShapeParametricCategoryCollection* ShapeCategories;
	public IToolpathLatheThreadOrientation* ThreadOrientation;
	public IToolpathLatheThreadCustomShapeParametric* ParametricShape;
	public IToolpathLatheThreadCustomShapeChain* ChainShape;
	public IToolpathLatheThreadCustomRoughMotionControl* RoughMotionControl;
	public IToolpathLatheThreadCustomFinishMotionControl* FinishMotionControl;
	public IToolpathLatheThreadOvercut* Overcut;
	public IToolpathLatheThreadAllowance* ThreadAllowance;
	public IToolpathLatheThreadParameters* ThreadParameters;
	public IToolpathLatheThreadMultiStart* MultiStart;
	public IToolpathLatheThreadRetractMotion* RetractMotion;
	public IToolpathLatheThreadCustomToolCheckPosition* ToolCheckPosition;
	public IToolpathLatheThreadCustomConditions* Conditions;
	public IToolpathLatheStockClearance* StockClearance;
	public IToolpathLatheStockUpdate* StockUpdate;
	public IToolpathLatheToolDisplay* ToolDisplay;
	public int IsMillTurnMachine;
	public int IsUsingCoolantFromPost;
}
