using System;
using BriraTro.ViewModels;
using Xunit;

public unsafe class ToolAndShapeTests
{
	[Fact]
	public void AssignValueCommandSetsTheShapeTypeFromItsName()
	{
		ToolpathLatheThreadShapeTypeViewModel section = new ToolpathLatheThreadShapeTypeViewModel(HostModels.Create<IToolpathLatheThreadShapeType>());
		ToolpathLatheThreadShapeTypeViewModel.EditableShapeTypeViewModel shape = section.DefineShapeAs;

		shape.AssignValueCommand.Execute("Chain");
		Assert.Equal(ToolpathLatheThreadShapeTypeViewModel.ShapeType.Chain, shape.Value);

		Assert.Throws<ArgumentException>(() => shape.AssignValueCommand.Execute("Square"));
		Assert.Equal(ToolpathLatheThreadShapeTypeViewModel.ShapeType.Chain, shape.Value);
		section.Dispose();
	}

	[Fact]
	public void DisposeReleasesTheNativeRecordsOfTheSectionAndItsShapeTypeOnce()
	{
		IToolpathLatheThreadShapeType* model = HostModels.Create<IToolpathLatheThreadShapeType>();
		IObservableModelProxy* shape = &model->DefineShapeAs->Proxy;
		ToolpathLatheThreadShapeTypeViewModel section = new ToolpathLatheThreadShapeTypeViewModel(model);
		Assert.Equal(1, model->Proxy.UseCount);
		Assert.Equal(1, model->Proxy.ObserverCount);
		Assert.Equal(1, shape->UseCount);
		// The shape type's own observer and those of its standard and recent values.
		Assert.Equal(3, shape->ObserverCount);

		section.Dispose();
		Assert.Null(section.DefineShapeAs);
		Assert.Equal(new long[] { 0, 0, 0, 0 }, new[] { model->Proxy.UseCount, model->Proxy.ObserverCount, shape->UseCount, shape->ObserverCount });

		// A second Dispose releases nothing more.
		section.Dispose();
		Assert.Equal(new long[] { 0, 0, 0, 0 }, new[] { model->Proxy.UseCount, model->Proxy.ObserverCount, shape->UseCount, shape->ObserverCount });
	}
}
