using BriraTro.ViewModels;
using Xunit;

public unsafe class ThreadPassesTests
{
	[Fact]
	public void ApplyConditionsToCommandSetsThePassMethodAndDisposeReleasesTheModelsOnce()
	{
		IToolpathLatheThreadCustomConditions* model = HostModels.Create<IToolpathLatheThreadCustomConditions>();
		ToolpathLatheThreadCustomConditionsViewModel conditions = new ToolpathLatheThreadCustomConditionsViewModel(model);

		conditions.EnumApplyConditionsToCommand.Execute("Finish");
		Assert.Equal(ToolpathLatheThreadCustomConditionsViewModel.PassMethod.Finish, conditions.ApplyConditionsTo.Value);

		conditions.Dispose();
		conditions.Dispose();
		Assert.Null(conditions.ApplyConditionsTo);
		Assert.Equal(0, model->Proxy.UseCount + model->Proxy.ObserverCount);
		Assert.Equal(0, model->ApplyConditionsTo->Proxy.UseCount + model->ApplyConditionsTo->Proxy.ObserverCount);
	}

	[Fact]
	public void AssignValueCommandsSetTheValueByMemberName()
	{
		IToolpathLatheThreadRetractMotion* retractModel = HostModels.Create<IToolpathLatheThreadRetractMotion>();
		IToolpathLatheThreadMultiStart* multiStartModel = HostModels.Create<IToolpathLatheThreadMultiStart>();
		ToolpathLatheThreadRetractMotionViewModel retract = new ToolpathLatheThreadRetractMotionViewModel(retractModel);
		ToolpathLatheThreadMultiStartViewModel multiStart = new ToolpathLatheThreadMultiStartViewModel(multiStartModel);
		ToolpathLatheThreadCustomConditionsViewModel conditions = new ToolpathLatheThreadCustomConditionsViewModel(HostModels.Create<IToolpathLatheThreadCustomConditions>());

		retract.RetractUsing.AssignValueCommand.Execute("FeedRate");
		retract.DefineFeedRateBy.AssignValueCommand.Execute("UnitsPerMinute");
		conditions.ApplyConditionsTo.AssignValueCommand.Execute("Both");
		multiStart.BeforeNextStart.AssignValueCommand.Execute("Alternate");
		multiStart.SetFirstStartAt.AssignValueCommand.Execute("Closest");
		Assert.Equal(ToolpathLatheThreadRetractMotionViewModel.RetractMethod.FeedRate, retract.RetractUsing.Value);
		Assert.Equal(ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit.UnitsPerMinute, retract.DefineFeedRateBy.Value);
		Assert.Equal(ToolpathLatheThreadCustomConditionsViewModel.PassMethod.Both, conditions.ApplyConditionsTo.Value);
		Assert.Equal(ToolpathLatheThreadMultiStartViewModel.StartAction.Alternate, multiStart.BeforeNextStart.Value);
		Assert.Equal(ToolpathLatheThreadMultiStartViewModel.StartPoint.Closest, multiStart.SetFirstStartAt.Value);

		// The editors' value observers are released with them.
		retract.Dispose();
		multiStart.Dispose();
		conditions.Dispose();
		Assert.Equal(0, retractModel->RetractUsing->Proxy.ObserverCount + retractModel->DefineFeedRateBy->Proxy.ObserverCount);
		Assert.Equal(0, multiStartModel->BeforeNextStart->Proxy.ObserverCount + multiStartModel->SetFirstStartAt->Proxy.ObserverCount);
	}
}
