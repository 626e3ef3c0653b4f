/*
 * Checks the custom lathe thread dialog view model. It covers the coolant visibility flags derived
 * from the mill-turn and coolant-source flags, and the order in which they are raised. It also
 * covers the add-category and add-preset commands, the choice and AssignValue commands on the
 * sections, and Dispose releasing every count on the host model and its sub-models. Each test
 * builds the dialog on a model from HostModels.Create and disposes it at the end.
 */
using System;
using System.Collections.Generic;
using BriraTro.ViewModels;
using Xunit;

public unsafe class ThreadCustomManagerTests
{
	[Fact]
	public void CoolantVisibilityFollowsTheMachineAndTheCoolantSource()
	{
		IToolpathLatheThreadCustomManager* model = HostModels.Create<IToolpathLatheThreadCustomManager>();
		// Host flags are integers, 1 for true, and the dialog reads them when it is built.
		model->IsMillTurnMachine = 1;
		model->IsUsingCoolantFromPost = 1;
		ToolpathLatheThreadCustomManagerViewModel dialog = new ToolpathLatheThreadCustomManagerViewModel(model);
		List<string> raised = new List<string>();
		dialog.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
		Func<bool[]> visible = () => new[] { dialog.IsCoolantFromPostVisible, dialog.IsCannedTextCoolantVisible };

		// A mill-turn machine shows neither.
		Assert.Equal(new[] { false, false }, visible());
		dialog.IsMillTurnMachine = false;
		// With mill-turn cleared and coolant from the post, only the post-coolant control shows.
		Assert.Equal(new[] { true, false }, visible());
		dialog.IsUsingCoolantFromPost = false;
		// Once the coolant no longer comes from the post, only the canned-text coolant shows.
		Assert.Equal(new[] { false, true }, visible());
		// Each setter raises its own name, then both derived flags with post before canned text,
		// even when a flag keeps its value, as canned text does on the first change.
		Assert.Equal(new[]
		{
			"IsMillTurnMachine", "IsCoolantFromPostVisible", "IsCannedTextCoolantVisible",
			"IsUsingCoolantFromPost", "IsCoolantFromPostVisible", "IsCannedTextCoolantVisible",
		}, raised);
		dialog.Dispose();
	}

	[Fact]
	public void CancelAddCategoryClearsTheName()
	{
		ToolpathLatheThreadCustomManagerViewModel dialog = new ToolpathLatheThreadCustomManagerViewModel(HostModels.Create<IToolpathLatheThreadCustomManager>());
		dialog.AddCategoryName = "Metric";

		dialog.CancelAddCategoryCommand.Execute(null);
		// Cancel sets the name to an empty string, not null.
		Assert.Equal(string.Empty, dialog.AddCategoryName);
		dialog.Dispose();
	}

	[Fact]
	public void LaunchAddPresetNeedsACategoryAndPrefillsThePreset()
	{
		ToolpathLatheThreadCustomManagerViewModel dialog = new ToolpathLatheThreadCustomManagerViewModel(HostModels.Create<IToolpathLatheThreadCustomManager>());
		dialog.ParametricShape.Name.Value = "M12x1.75";
		// The index is set to 3 first so the test can see whether launching overwrites it.
		dialog.AddPresetCategoryIndex = 3;

		// The host's model has no categories, so there is none to add a preset to.
		Assert.False(dialog.LaunchAddPresetCommand.CanExecute(null));

		// With no category selected the preset keeps its category.
		dialog.LaunchAddPresetCommand.Execute(null);
		Assert.Equal(3, dialog.AddPresetCategoryIndex);
		// The preset name is copied from the parametric shape's Name value.
		Assert.Equal("M12x1.75", dialog.AddPresetName);

		dialog.SelectedCategoryIndex = 0;
		// Once index 0 is selected, launching copies it into AddPresetCategoryIndex and replaces
		// the 3.
		dialog.LaunchAddPresetCommand.Execute(null);
		Assert.Equal(0, dialog.AddPresetCategoryIndex);
		dialog.Dispose();
	}

	[Fact]
	public void SectionChoiceCommandsSetTheirChoices()
	{
		ToolpathLatheThreadCustomManagerViewModel dialog = new ToolpathLatheThreadCustomManagerViewModel(HostModels.Create<IToolpathLatheThreadCustomManager>());

		// Section enum commands write into editable values, which the assertions read back through
		// Value.
		dialog.Conditions.EnumApplyConditionsToCommand.Execute("Finish");
		dialog.AccelerationClearance.EnumCalculateClearanceByCommand.Execute("Automatic");
		Assert.Equal(ToolpathLatheThreadCustomConditionsViewModel.PassMethod.Finish, dialog.Conditions.ApplyConditionsTo.Value);
		Assert.Equal(ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceMethod.Automatic, dialog.AccelerationClearance.CalculateClearanceBy.Value);

		// A name that is no member throws and leaves the choice as it was.
		Assert.Throws<ArgumentException>(() => dialog.AccelerationClearance.EnumCalculateClearanceByCommand.Execute("Sideways"));
		// The unknown name throws, and the Automatic set above stays.
		Assert.Equal(ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceMethod.Automatic, dialog.AccelerationClearance.CalculateClearanceBy.Value);
		dialog.Dispose();
	}

	[Fact]
	public void AssignValueCommandsSetTheEditableValuesByName()
	{
		ToolpathLatheThreadCustomManagerViewModel dialog = new ToolpathLatheThreadCustomManagerViewModel(HostModels.Create<IToolpathLatheThreadCustomManager>());

		// Every AssignValue command parses its string as a member of the value's own enum, and
		// each result is checked below.
		dialog.TurretIndexPosition.IndexTurretTo.AssignValueCommand.Execute("Right");
		dialog.ShapeType.DefineShapeAs.AssignValueCommand.Execute("Chain");
		dialog.ParametricShape.DefineGrooveAs.AssignValueCommand.Execute("Trapezoidal");
		dialog.RoughMotionControl.CalculateCutDepthBy.AssignValueCommand.Execute("Depth");
		dialog.Overcut.DefineOvercutBy.AssignValueCommand.Execute("Revolutions");
		dialog.RetractMotion.RetractUsing.AssignValueCommand.Execute("FeedRate");
		dialog.RetractMotion.DefineFeedRateBy.AssignValueCommand.Execute("UnitsPerMinute");
		dialog.Conditions.ApplyConditionsTo.AssignValueCommand.Execute("Both");
		dialog.MultiStart.BeforeNextStart.AssignValueCommand.Execute("Alternate");
		dialog.MultiStart.SetFirstStartAt.AssignValueCommand.Execute("Closest");
		Assert.Equal(ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition.Right, dialog.TurretIndexPosition.IndexTurretTo.Value);
		Assert.Equal(ToolpathLatheThreadShapeTypeViewModel.ShapeType.Chain, dialog.ShapeType.DefineShapeAs.Value);
		Assert.Equal(ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle.Trapezoidal, dialog.ParametricShape.DefineGrooveAs.Value);
		Assert.Equal(ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod.Depth, dialog.RoughMotionControl.CalculateCutDepthBy.Value);
		Assert.Equal(ToolpathLatheThreadOvercutViewModel.OvercutUnit.Revolutions, dialog.Overcut.DefineOvercutBy.Value);
		Assert.Equal(ToolpathLatheThreadRetractMotionViewModel.RetractMethod.FeedRate, dialog.RetractMotion.RetractUsing.Value);
		Assert.Equal(ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit.UnitsPerMinute, dialog.RetractMotion.DefineFeedRateBy.Value);
		Assert.Equal(ToolpathLatheThreadCustomConditionsViewModel.PassMethod.Both, dialog.Conditions.ApplyConditionsTo.Value);
		Assert.Equal(ToolpathLatheThreadMultiStartViewModel.StartAction.Alternate, dialog.MultiStart.BeforeNextStart.Value);
		Assert.Equal(ToolpathLatheThreadMultiStartViewModel.StartPoint.Closest, dialog.MultiStart.SetFirstStartAt.Value);
		dialog.Dispose();
	}

	[Fact]
	public void DisposeDestroysEverySectionAndReleasesEachNativeRecordOnce()
	{
		IToolpathLatheThreadCustomManager* model = HostModels.Create<IToolpathLatheThreadCustomManager>();
		ToolpathLatheThreadCustomManagerViewModel dialog = new ToolpathLatheThreadCustomManagerViewModel(model);
		// A nonzero sum over the host model and its sub-models shows the dialog took uses or
		// observers when it was built.
		Assert.NotEqual(0, HostCounts.Sum(model));

		// Besides disposing, this asserts that every section and command was raised as null and
		// the host sections were disposed, then disposes each held value again.
		DialogTeardown.DisposeAndCheck(dialog);
		Assert.Equal(0, HostCounts.Sum(model));

		// A second Dispose releases nothing more.
		dialog.Dispose();
		Assert.Equal(0, HostCounts.Sum(model));
	}
}
