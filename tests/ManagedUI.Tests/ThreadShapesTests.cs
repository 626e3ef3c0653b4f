using System;
using BriraTro.ViewModels;
using Xunit;

public unsafe class ThreadShapesTests
{
	[Fact]
	public void ShapeStyleAssignsAMemberNameAndDisposeReleasesTheShapesOnce()
	{
		IToolpathLatheThreadCustomShapeParametric* model = HostModels.Create<IToolpathLatheThreadCustomShapeParametric>();
		ToolpathLatheThreadCustomShapeParametricViewModel shape = new ToolpathLatheThreadCustomShapeParametricViewModel(model);

		shape.DefineGrooveAs.AssignValueCommand.Execute("Trapezoidal");
		Assert.Equal(ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle.Trapezoidal, shape.DefineGrooveAs.Value);
		Assert.Throws<ArgumentException>(() => shape.DefineGrooveAs.AssignValueCommand.Execute("Round"));
		Assert.Equal(ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle.Trapezoidal, shape.DefineGrooveAs.Value);

		IObservableModelProxy*[] proxies =
		{
			&model->Proxy, &model->DefineGrooveAs->Proxy, &model->Rope->Proxy, &model->Buttress->Proxy,
			&model->Square->Proxy, &model->Trapezoidal->Proxy,
		};
		foreach (IObservableModelProxy* proxy in proxies)
			Assert.Equal(1, proxy->UseCount);
		// The shape style also observes its standard and recent values.
		Assert.Equal(3, model->DefineGrooveAs->Proxy.ObserverCount);

		shape.Dispose();
		Assert.Null(shape.DefineGrooveAs);
		foreach (IObservableModelProxy* proxy in proxies)
		{
			Assert.Equal(0, proxy->UseCount);
			Assert.Equal(0, proxy->ObserverCount);
		}

		// A second Dispose releases nothing more.
		shape.Dispose();
		foreach (IObservableModelProxy* proxy in proxies)
		{
			Assert.Equal(0, proxy->UseCount);
			Assert.Equal(0, proxy->ObserverCount);
		}
	}

	[Fact]
	public void PresetCollectionWrapsEachHostItemAndDisposeReleasesThemAndTheCollection()
	{
		IToolpathLatheThreadCustomShapeParametricCollection* presets = HostModels.Create<IToolpathLatheThreadCustomShapeParametricCollection>();
		IToolpathLatheThreadCustomShapeParametric** items = stackalloc IToolpathLatheThreadCustomShapeParametric*[2];
		items[0] = HostModels.Create<IToolpathLatheThreadCustomShapeParametric>();
		items[1] = HostModels.Create<IToolpathLatheThreadCustomShapeParametric>();
		presets->Count = 2;
		presets->Items = items;

		ToolpathLatheThreadCustomShapeParametricViewModelCollection collection = new ToolpathLatheThreadCustomShapeParametricViewModelCollection(presets);
		Assert.Equal(2, collection.Count);
		Assert.True(collection[1].RawNativeModel == items[1]);
		Assert.Equal(1, presets->Proxy.UseCount);
		Assert.Equal(1, presets->Proxy.ObserverCount);

		collection.Dispose();
		Assert.Equal(0, presets->Proxy.UseCount);
		Assert.Equal(0, presets->Proxy.ObserverCount);
		Assert.Equal(0, items[0]->Proxy.UseCount);
		Assert.Equal(0, items[1]->Rope->Proxy.ObserverCount);
	}
}
