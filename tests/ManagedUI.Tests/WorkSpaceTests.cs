using System.Collections.Generic;
using BriraTro.ViewModels;
using Xunit;
using SpindleOrigin = BriraTro.ViewModels.ToolpathLatheSpindleOriginViewModel;
using StockToLeave = BriraTro.ViewModels.ToolpathLatheStockToLeaveViewModel;
using ToolOrientation = BriraTro.ViewModels.ToolpathLatheToolOrientationOnMachineViewModel;
using TurretIndex = BriraTro.ViewModels.ToolpathLatheTurretIndexPositionViewModel;

public unsafe class WorkSpaceTests
{
	[Fact]
	public void ChoiceCommandsSetTheirSectionsChoices()
	{
		SpindleOrigin origin = new SpindleOrigin(HostModels.Create<IToolpathLatheSpindleOrigin>());
		origin.SetAssignWorkOffsetByCommand.Execute("Manual");
		origin.SetEnterDisplayDataByCommand.Execute("Radial");
		Assert.Equal(SpindleOrigin.WorkOffsetMethod.Manual, origin.AssignWorkOffsetBy.Value);
		Assert.Equal(SpindleOrigin.DisplayMode.Radial, origin.EnterDisplayDataBy);
		origin.Dispose();

		ToolOrientation orientation = new ToolOrientation(HostModels.Create<IToolpathLatheToolOrientationOnMachine>());
		List<string> raised = new List<string>();
		orientation.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
		orientation.EnumOrientToolByCommand.Execute("OneEighty");
		orientation.EnumOrientToolByCommand.Execute("OneEighty");
		Assert.Equal(ToolOrientation.OrientationAngle.OneEighty, orientation.OrientToolBy);
		Assert.Equal(new[] { "OrientToolBy" }, raised);
		orientation.Dispose();
	}

	[Fact]
	public void AssignValueCommandsSetTheEditableValuesByMemberName()
	{
		SpindleOrigin origin = new SpindleOrigin(HostModels.Create<IToolpathLatheSpindleOrigin>());
		origin.AssignWorkOffsetBy.AssignValueCommand.Execute("Manual");
		Assert.Equal(SpindleOrigin.WorkOffsetMethod.Manual, origin.AssignWorkOffsetBy.Value);
		origin.Dispose();

		TurretIndex turret = new TurretIndex(HostModels.Create<IToolpathLatheTurretIndexPosition>());
		turret.IndexTurretTo.AssignValueCommand.Execute("Right");
		Assert.Equal(TurretIndex.TurretIndexPosition.Right, turret.IndexTurretTo.Value);
		turret.Dispose();
	}

	[Fact]
	public void DisplayAxisFollowsTheEntryModeAndTheLabelAxis()
	{
		SpindleOrigin origin = new SpindleOrigin(HostModels.Create<IToolpathLatheSpindleOrigin>());
		Assert.Equal(SpindleOrigin.DisplayModeAxis.D, origin.DefineDisplayModeAxisAs);
		origin.SetEnterDisplayDataByCommand.Execute("Radial");
		Assert.Equal(SpindleOrigin.DisplayModeAxis.X, origin.DefineDisplayModeAxisAs);
		origin.IsSpindleOriginLabelYAxis = true;
		Assert.Equal(SpindleOrigin.DisplayModeAxis.Y, origin.DefineDisplayModeAxisAs);
		origin.SetEnterDisplayDataByCommand.Execute("Diametric");
		Assert.Equal(SpindleOrigin.DisplayModeAxis.D, origin.DefineDisplayModeAxisAs);
		origin.Dispose();

		IToolpathLatheStockToLeave* model = HostModels.Create<IToolpathLatheStockToLeave>();
		model->IsStockToLeaveLabelYAxis = 1;
		StockToLeave stock = new StockToLeave(model);
		Assert.Equal(StockToLeave.DisplayModeAxis.Y, stock.DefineDisplayModeAxisAs);
		stock.IsStockToLeaveLabelYAxis = false;
		Assert.Equal(StockToLeave.DisplayModeAxis.X, stock.DefineDisplayModeAxisAs);
		stock.Dispose();
	}

	[Fact]
	public void PlaneReferenceChangesRaisePlaneIdUntilTeardown()
	{
		SpindleOrigin origin = new SpindleOrigin(HostModels.Create<IToolpathLatheSpindleOrigin>());
		MCCoreBase.ViewModels.Planes.PlaneReferenceViewModelCollection planes = origin.PlaneReferences;
		List<string> raised = new List<string>();
		origin.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
		planes.Add("Top");
		Assert.Equal(new[] { "PlaneID" }, raised);

		origin.Dispose();
		raised.Clear();
		planes.Add("Front");
		Assert.Empty(raised);
	}

	[Fact]
	public void DisposeReleasesTheSectionsAndTheirEditableValuesOnce()
	{
		IToolpathLatheTurretIndexPosition* turretModel = HostModels.Create<IToolpathLatheTurretIndexPosition>();
		TurretIndex turret = new TurretIndex(turretModel);
		IToolpathLatheSpindleOrigin* originModel = HostModels.Create<IToolpathLatheSpindleOrigin>();
		SpindleOrigin origin = new SpindleOrigin(originModel);
		// The editable value's own observer, and one each for its standard and recent values.
		Assert.Equal(3, turretModel->IndexTurretTo->Proxy.ObserverCount);
		Assert.Equal(3, originModel->AssignWorkOffsetBy->Proxy.ObserverCount);

		turret.Dispose();
		turret.Dispose();
		origin.Dispose();
		origin.Dispose();
		Assert.Equal(new long[] { 0, 0, 0, 0 }, new[] { turretModel->Proxy.UseCount, turretModel->Proxy.ObserverCount, turretModel->IndexTurretTo->Proxy.UseCount, turretModel->IndexTurretTo->Proxy.ObserverCount });
		Assert.Equal(new long[] { 0, 0, 0, 0 }, new[] { originModel->Proxy.UseCount, originModel->Proxy.ObserverCount, originModel->AssignWorkOffsetBy->Proxy.UseCount, originModel->AssignWorkOffsetBy->Proxy.ObserverCount });
	}
}
