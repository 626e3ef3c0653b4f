using System;
using System.Collections.Generic;
using BriraTro.ViewModels;
using Xunit;

public unsafe class CuttingAndFeedsTests
{
	[Fact]
	public void CompensateCommandSetsTheMethodAndRejectsAnUnknownName()
	{
		ToolpathLatheCuttingDirectionViewModel section = new ToolpathLatheCuttingDirectionViewModel(HostModels.Create<IToolpathLatheCuttingDirection>());
		List<string> raised = new List<string>();
		section.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

		section.EnumCompensateInsertByCommand.Execute("Manual");
		Assert.Equal(ToolpathLatheCuttingDirectionViewModel.OrientationMethod.Manual, section.CompensateInsertBy);
		Assert.Equal(new[] { "CompensateInsertBy" }, raised);

		Assert.Throws<ArgumentException>(() => section.EnumCompensateInsertByCommand.Execute("Sideways"));
		Assert.Equal(ToolpathLatheCuttingDirectionViewModel.OrientationMethod.Manual, section.CompensateInsertBy);
		section.Dispose();
	}

	[Fact]
	public void AssignValueCommandsSetTheUnitsByName()
	{
		ToolpathLatheFeedsAndSpeedsViewModel section = new ToolpathLatheFeedsAndSpeedsViewModel(HostModels.Create<IToolpathLatheFeedsAndSpeeds>());

		section.DefineFeedRateBy.AssignValueCommand.Execute("UnitsPerMinute");
		section.DefineSpindleSpeedBy.AssignValueCommand.Execute("ConstantSurfaceSpeed");
		Assert.Equal(ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit.UnitsPerMinute, section.DefineFeedRateBy.Value);
		Assert.Equal(ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit.ConstantSurfaceSpeed, section.DefineSpindleSpeedBy.Value);
		section.Dispose();
	}

	[Fact]
	public void FeedsAndSpeedsDisposeReleasesEveryHostModelOnce()
	{
		IToolpathLatheFeedsAndSpeeds* model = HostModels.Create<IToolpathLatheFeedsAndSpeeds>();
		ToolpathLatheFeedsAndSpeedsViewModel section = new ToolpathLatheFeedsAndSpeedsViewModel(model);
		IObservableModelProxy*[] proxies = { &model->Proxy, &model->DefineFeedRateBy->Proxy, &model->DefineSpindleSpeedBy->Proxy, &model->FeedRateUnits->Proxy };
		// Each editable unit also observes its standard and recent values.
		Assert.Equal(3, model->DefineFeedRateBy->Proxy.ObserverCount);
		Assert.Equal(3, model->DefineSpindleSpeedBy->Proxy.ObserverCount);
		Assert.Equal(1, model->FeedRateUnits->Proxy.UseCount);

		section.Dispose();
		section.Dispose();
		Assert.Null(section.FeedRateUnits);
		foreach (IObservableModelProxy* proxy in proxies)
		{
			Assert.Equal(0, proxy->UseCount);
			Assert.Equal(0, proxy->ObserverCount);
		}
	}
}
