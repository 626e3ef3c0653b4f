/*
 * Checks the lathe B-axis dialog view model and its section view models. Enum commands and
 * AssignValue commands parse member names into choices, and unknown names throw without changing
 * anything. Display axes follow the entry mode and the label-axis flags. Plane and tool-axis
 * handlers act until Dispose and stop after it. Dispose releases every count held on the host
 * model and its sub-models. Each test builds the dialog on a model from HostModels.Create, reads
 * sections off it, and disposes it last.
 */
using System;
using System.Collections.Generic;
using BriraTro.ViewModels;
using BriraTro.ViewModels.Toolpath;
using BriraTro.ViewModels.Toolpath.BAxis;
using Xunit;
using BasicMotion = BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel;
using SpindleOrigin = BriraTro.ViewModels.ToolpathLatheSpindleOriginViewModel;
using StockToLeave = BriraTro.ViewModels.ToolpathLatheStockToLeaveViewModel;

public unsafe class BAxisManagerTests
{
	[Fact]
	public void SectionChoiceCommandsSetTheirChoices()
	{
		ToolpathLatheBAxisManagerViewModel dialog = new ToolpathLatheBAxisManagerViewModel(HostModels.Create<IToolpathLatheBAxisManager>());
		ToolpathLatheCuttingDirectionViewModel cutting = dialog.CuttingDirection;
		ToolpathLatheToolOrientationOnMachineViewModel orientation = dialog.ToolOrientationOnMachine;
		List<string> raised = new List<string>();
		// Only these two sections are subscribed, so the spindle origin's command adds nothing to
		// raised.
		cutting.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
		orientation.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

		cutting.EnumCompensateInsertByCommand.Execute("Manual");
		orientation.EnumOrientToolByCommand.Execute("OneEighty");
		dialog.SpindleOrigin.SetAssignWorkOffsetByCommand.Execute("Manual");
		Assert.Equal(ToolpathLatheCuttingDirectionViewModel.OrientationMethod.Manual, cutting.CompensateInsertBy);
		Assert.Equal(ToolpathLatheToolOrientationOnMachineViewModel.OrientationAngle.OneEighty, orientation.OrientToolBy);
		Assert.Equal(SpindleOrigin.WorkOffsetMethod.Manual, dialog.SpindleOrigin.AssignWorkOffsetBy.Value);
		// The two names come in the order the commands ran, one from each subscribed section.
		Assert.Equal(new[] { "CompensateInsertBy", "OrientToolBy" }, raised);

		// A name that is no member throws and leaves the choice as it was.
		Assert.Throws<ArgumentException>(() => cutting.EnumCompensateInsertByCommand.Execute("Sideways"));
		Assert.Equal(ToolpathLatheCuttingDirectionViewModel.OrientationMethod.Manual, cutting.CompensateInsertBy);
		dialog.Dispose();
	}

	[Fact]
	public void AssignValueCommandsSetTheEditableValuesByName()
	{
		ToolpathLatheBAxisManagerViewModel dialog = new ToolpathLatheBAxisManagerViewModel(HostModels.Create<IToolpathLatheBAxisManager>());

		// Each editable value parses its string as a member name of its own enum, and the
		// assertions below read every one back through Value.
		dialog.SpindleOrigin.AssignWorkOffsetBy.AssignValueCommand.Execute("Manual");
		dialog.FeedsAndSpeeds.DefineFeedRateBy.AssignValueCommand.Execute("UnitsPerMinute");
		dialog.FeedsAndSpeeds.DefineSpindleSpeedBy.AssignValueCommand.Execute("ConstantSurfaceSpeed");
		dialog.LeadIn.LeadFeedRateType.AssignValueCommand.Execute("UseRapid");
		dialog.LeadIn.UserDefinedFeedRateCalculationType.AssignValueCommand.Execute("UnitsPerMinute");
		dialog.LeadOut.LeadContourModificationType.AssignValueCommand.Execute("Shorten");
		dialog.GeometryChains.CompensateChainsTo.AssignValueCommand.Execute("Right");
		dialog.BasicMotionControl.ToolAngleControlOption.AssignValueCommand.Execute("TrailingEdge");
		Assert.Equal(SpindleOrigin.WorkOffsetMethod.Manual, dialog.SpindleOrigin.AssignWorkOffsetBy.Value);
		Assert.Equal(ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit.UnitsPerMinute, dialog.FeedsAndSpeeds.DefineFeedRateBy.Value);
		Assert.Equal(ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit.ConstantSurfaceSpeed, dialog.FeedsAndSpeeds.DefineSpindleSpeedBy.Value);
		Assert.Equal(ToolpathLatheLeadViewModel.FeedRateType.UseRapid, dialog.LeadIn.LeadFeedRateType.Value);
		Assert.Equal(ToolpathLatheLeadViewModel.FeedRateUnit.UnitsPerMinute, dialog.LeadIn.UserDefinedFeedRateCalculationType.Value);
		Assert.Equal(ToolpathLatheLeadViewModel.ContourModificationType.Shorten, dialog.LeadOut.LeadContourModificationType.Value);
		Assert.Equal(ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection.Right, dialog.GeometryChains.CompensateChainsTo.Value);
		Assert.Equal(BasicMotion.ToolAngleControlMethod.TrailingEdge, dialog.BasicMotionControl.ToolAngleControlOption.Value);

		// The unknown name throws ArgumentException, and the UseRapid set above stays in place.
		Assert.Throws<ArgumentException>(() => dialog.LeadIn.LeadFeedRateType.AssignValueCommand.Execute("Sideways"));
		Assert.Equal(ToolpathLatheLeadViewModel.FeedRateType.UseRapid, dialog.LeadIn.LeadFeedRateType.Value);
		dialog.Dispose();
	}

	[Fact]
	public void DisplayAxisFollowsTheEntryModeAndTheLabelAxis()
	{
		IToolpathLatheBAxisManager* model = HostModels.Create<IToolpathLatheBAxisManager>();
		// The host flag is an integer, and 1 is taken when the dialog is built. The stock-to-leave
		// section therefore starts on the Y axis, as checked further down.
		model->StockToLeave->IsStockToLeaveLabelYAxis = 1;
		ToolpathLatheBAxisManagerViewModel dialog = new ToolpathLatheBAxisManagerViewModel(model);
		SpindleOrigin origin = dialog.SpindleOrigin;

		// The trace runs as follows: diametric entry gives D; Radial with an X label gives X;
		// setting the Y label gives Y; and returning to Diametric gives D even though the Y label
		// is still set.
		Assert.Equal(SpindleOrigin.DisplayModeAxis.D, origin.DefineDisplayModeAxisAs);
		origin.SetEnterDisplayDataByCommand.Execute("Radial");
		Assert.Equal(SpindleOrigin.DisplayModeAxis.X, origin.DefineDisplayModeAxisAs);
		origin.IsSpindleOriginLabelYAxis = true;
		Assert.Equal(SpindleOrigin.DisplayModeAxis.Y, origin.DefineDisplayModeAxisAs);
		origin.SetEnterDisplayDataByCommand.Execute("Diametric");
		Assert.Equal(SpindleOrigin.DisplayModeAxis.D, origin.DefineDisplayModeAxisAs);

		// The stock to leave starts from the host's flag and follows each change of it.
		Assert.Equal(StockToLeave.DisplayModeAxis.Y, dialog.StockToLeave.DefineDisplayModeAxisAs);
		dialog.StockToLeave.IsStockToLeaveLabelYAxis = false;
		Assert.Equal(StockToLeave.DisplayModeAxis.X, dialog.StockToLeave.DefineDisplayModeAxisAs);
		dialog.Dispose();
	}

	[Fact]
	public void PlaneReferenceChangesRaisePlaneIdUntilTeardown()
	{
		ToolpathLatheBAxisManagerViewModel dialog = new ToolpathLatheBAxisManagerViewModel(HostModels.Create<IToolpathLatheBAxisManager>());
		SpindleOrigin origin = dialog.SpindleOrigin;
		MCCoreBase.ViewModels.Planes.PlaneReferenceViewModelCollection planes = origin.PlaneReferences;
		List<string> raised = new List<string>();
		origin.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
		// Adding a plane raises PlaneID on the origin section, not the name of the collection
		// property.
		planes.Add("Top");
		Assert.Equal(new[] { "PlaneID" }, raised);

		dialog.Dispose();
		raised.Clear();
		// After Dispose the collection still accepts items, but the origin's handler is gone, so
		// nothing is raised.
		planes.Add("Front");
		Assert.Empty(raised);
	}

	[Fact]
	public void ToolAxisControlMethodSetsTheExpandersOfItsModeUntilDispose()
	{
		ToolpathLatheBAxisManagerViewModel dialog = new ToolpathLatheBAxisManagerViewModel(HostModels.Create<IToolpathLatheBAxisManager>());
		BasicMotion section = dialog.BasicMotionControl;
		BasicMotion.EditableToolAxisControlMethodViewModel method = section.DefineToolAxisControlBy;
		// The seven flags come in this order: angle limits expanded and enabled, selection
		// expanded and enabled, offset angle expanded and enabled, then angle control expanded.
		Func<bool[]> expanders = () => new[]
		{
			section.ToolAngleLimitsAdvancedExpanderIsExpanded, section.ToolAngleLimitsAdvancedExpanderIsContentEnabled,
			section.SelectionAdvancedExpanderIsExpanded, section.SelectionAdvancedExpanderIsContentEnabled,
			section.ToolOffsetAngleAdvancedExpanderIsExpanded, section.ToolOffsetAngleAdvancedExpanderIsContentEnabled,
			section.ToolAngleControlAdvancedExpanderIsExpanded,
		};
		// Automatic opens the limits and angle-control expanders. Manual opens selection and
		// offset angle and closes the others.
		bool[] automatic = { true, true, false, false, false, false, true };
		bool[] manual = { false, false, true, true, true, true, false };
		bool[] closed = new bool[7];

		method.Value = BasicMotion.ToolAxisControlMethod.Automatic;
		Assert.Equal(automatic, expanders());
		method.Value = BasicMotion.ToolAxisControlMethod.Manual;
		Assert.Equal(manual, expanders());
		method.Value = BasicMotion.ToolAxisControlMethod.Modified;
		// Modified opens neither group, so all seven flags read false.
		Assert.Equal(closed, expanders());

		// Dispose detaches the handler: a later change moves nothing.
		dialog.Dispose();
		// Had the handler stayed attached, Automatic would set the first pattern again; instead
		// the closed state from Modified remains.
		method.Value = BasicMotion.ToolAxisControlMethod.Automatic;
		Assert.Equal(closed, expanders());
	}

	[Fact]
	public void DisposeDestroysEverySectionAndReleasesEachNativeRecordOnce()
	{
		IToolpathLatheBAxisManager* model = HostModels.Create<IToolpathLatheBAxisManager>();
		ToolpathLatheBAxisManagerViewModel dialog = new ToolpathLatheBAxisManagerViewModel(model);
		// HostCounts.Sum adds use and observer counts over the model and every sub-model pointer
		// it holds, so a nonzero sum shows the dialog holds something.
		Assert.NotEqual(0, HostCounts.Sum(model));

		// DisposeAndCheck also asserts that each section and command was raised as null and that
		// the host sections were disposed. It then disposes each held value a second time.
		DialogTeardown.DisposeAndCheck(dialog);
		Assert.Equal(0, HostCounts.Sum(model));

		// A second Dispose releases nothing more.
		dialog.Dispose();
		Assert.Equal(0, HostCounts.Sum(model));
	}
}
