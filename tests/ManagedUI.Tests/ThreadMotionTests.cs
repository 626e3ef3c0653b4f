using System;
using BriraTro.ViewModels;
using Xunit;

public unsafe class ThreadMotionTests
{
	[Fact]
	public void ClearanceCommandSetsTheMethodAndRejectsAnUnknownName()
	{
		ToolpathLatheThreadAccelerationClearanceViewModel clearance = new ToolpathLatheThreadAccelerationClearanceViewModel();

		clearance.EnumCalculateClearanceByCommand.Execute("Automatic");
		Assert.Equal(ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceMethod.Automatic, clearance.CalculateClearanceBy.Value);

		Assert.Throws<ArgumentException>(() => clearance.EnumCalculateClearanceByCommand.Execute("Sideways"));
		Assert.Equal(ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceMethod.Automatic, clearance.CalculateClearanceBy.Value);
		clearance.Dispose();
	}

	[Fact]
	public void AssignValueCommandsSetTheCutDepthMethodAndTheOvercutUnit()
	{
		ToolpathLatheThreadCustomRoughMotionControlViewModel rough = new ToolpathLatheThreadCustomRoughMotionControlViewModel(HostModels.Create<IToolpathLatheThreadCustomRoughMotionControl>());
		ToolpathLatheThreadOvercutViewModel overcut = new ToolpathLatheThreadOvercutViewModel(HostModels.Create<IToolpathLatheThreadOvercut>());

		rough.CalculateCutDepthBy.AssignValueCommand.Execute("Depth");
		overcut.DefineOvercutBy.AssignValueCommand.Execute("Revolutions");
		Assert.Equal(ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod.Depth, rough.CalculateCutDepthBy.Value);
		Assert.Equal(ToolpathLatheThreadOvercutViewModel.OvercutUnit.Revolutions, overcut.DefineOvercutBy.Value);
		rough.Dispose();
		overcut.Dispose();
	}

	[Fact]
	public void DisposeReleasesTheEditorsNativeRecordsOnce()
	{
		IToolpathLatheThreadCustomRoughMotionControl* roughModel = HostModels.Create<IToolpathLatheThreadCustomRoughMotionControl>();
		IToolpathLatheThreadOvercut* overcutModel = HostModels.Create<IToolpathLatheThreadOvercut>();
		ToolpathLatheThreadCustomRoughMotionControlViewModel rough = new ToolpathLatheThreadCustomRoughMotionControlViewModel(roughModel);
		ToolpathLatheThreadOvercutViewModel overcut = new ToolpathLatheThreadOvercutViewModel(overcutModel);
		ToolpathLatheThreadCustomRoughMotionControlViewModel.EditableCutDepthMethodViewModel cutDepthBy = rough.CalculateCutDepthBy;
		ToolpathLatheThreadOvercutViewModel.EditableOvercutUnitViewModel overcutBy = overcut.DefineOvercutBy;
		// The editor's model observer and its standard and recent values observers.
		Assert.Equal(3, roughModel->CalculateCutDepthBy->Proxy.ObserverCount);
		Assert.Equal(3, overcutModel->DefineOvercutBy->Proxy.ObserverCount);

		rough.Dispose();
		overcut.Dispose();
		Assert.Null(rough.CalculateCutDepthBy);
		Assert.Null(overcutBy.AssignValueCommand);
		Assert.Equal(0, roughModel->CalculateCutDepthBy->Proxy.UseCount + roughModel->CalculateCutDepthBy->Proxy.ObserverCount);
		Assert.Equal(0, overcutModel->Proxy.UseCount + overcutModel->Proxy.ObserverCount);
		Assert.Equal(0, overcutModel->DefineOvercutBy->Proxy.UseCount + overcutModel->DefineOvercutBy->Proxy.ObserverCount);

		// A second Dispose of the sections releases nothing more.
		rough.Dispose();
		overcut.Dispose();
		Assert.Equal(0, roughModel->CalculateCutDepthBy->Proxy.UseCount + roughModel->CalculateCutDepthBy->Proxy.ObserverCount);
		Assert.Equal(0, overcutModel->DefineOvercutBy->Proxy.UseCount + overcutModel->DefineOvercutBy->Proxy.ObserverCount);
	}
}
