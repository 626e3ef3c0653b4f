// Stand-in for the CAM host's native models of the custom thread shapes: the parametric shape with
// its shape style and its rope, buttress, square and trapezoidal shapes, the chain shape, and the
// shape categories with their preset collections.
public unsafe struct IToolpathLatheThreadCustomShapeParametric
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* DefineGrooveAs;
	public IToolpathLatheThreadCustomShapeParametricRope* Rope;
	public IToolpathLatheThreadCustomShapeParametricButtress* Buttress;
	public IToolpathLatheThreadCustomShapeParametricSquare* Square;
	public IToolpathLatheThreadCustomShapeParametricTrapezoidal* Trapezoidal;
	public struct IEditableShapeStyle { public IObservableModelProxy Proxy; }
}

public struct IToolpathLatheThreadCustomShapeParametricRope { public IObservableModelProxy Proxy; }

public struct IToolpathLatheThreadCustomShapeParametricButtress { public IObservableModelProxy Proxy; }

public struct IToolpathLatheThreadCustomShapeParametricSquare { public IObservableModelProxy Proxy; }

public struct IToolpathLatheThreadCustomShapeParametricTrapezoidal { public IObservableModelProxy Proxy; }

public struct IToolpathLatheThreadCustomShapeChain { public IObservableModelProxy Proxy; }

public unsafe struct IToolpathLatheThreadCustomShapeParametricCategory
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheThreadCustomShapeParametricCollection* ShapePresets;
}

/// <summary>
/// A collection holds Count pointers to its items at Items; a created collection holds none.
/// </summary>
public unsafe struct IToolpathLatheThreadCustomShapeParametricCollection
{
	public IObservableModelProxy Proxy;
	public int Count;
	public void* Items;
}

public unsafe struct IToolpathLatheThreadCustomShapeParametricCategoryCollection
{
	public IObservableModelProxy Proxy;
	public int Count;
	public void* Items;
}
