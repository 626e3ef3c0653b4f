/*
 * Checks the align-solid-body dialog view model in two ways. Its mode command parses an enum
 * member name into the mode and raises one change. Dispose nulls its members, disposes its
 * reference collection and brings the host model's use and observer counts back to zero.
 */
using System;
using System.Collections.Generic;
using BriraTro.ViewModels;
using Xunit;

public unsafe class AlignSolidBodyManagerTests
{
	[Fact]
	public void ModeCommandSetsTheModeAndRejectsAnUnknownName()
	{
		AlignSolidBodyManagerViewModel dialog = new AlignSolidBodyManagerViewModel(HostModels.Create<IAlignSolidBodyManager>());
		List<string> raised = new List<string>();
		dialog.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

		dialog.EnumAlignSolidBodyModeCommand.Execute("TransformToPlane");
		Assert.Equal(AlignSolidBodyManagerViewModel.AlignSolidBodyModes.TransformToPlane, dialog.AlignSolidBodyMode);
		// Only the mode property is raised; any extra or missing notification fails this check.
		Assert.Equal(new[] { "AlignSolidBodyMode" }, raised);

		Assert.Throws<ArgumentException>(() => dialog.EnumAlignSolidBodyModeCommand.Execute("Sideways"));
		Assert.Equal(AlignSolidBodyManagerViewModel.AlignSolidBodyModes.TransformToPlane, dialog.AlignSolidBodyMode);
		dialog.Dispose();
	}

	[Fact]
	public void DisposeRunsTheDestroyersAndReleasesTheNativeRecordsOnce()
	{
		IAlignSolidBodyManager* model = HostModels.Create<IAlignSolidBodyManager>();
		AlignSolidBodyManagerViewModel dialog = new AlignSolidBodyManagerViewModel(model);
		ZalvoBex.ViewModels.Entity.EntityReferenceViewModelCollection references = dialog.AdditionalGeometryReferences;
		// Building the dialog and reading its references leaves one use and one observer on the
		// host proxy, and Dispose must return both.
		Assert.Equal(1, model->Proxy.UseCount);
		Assert.Equal(1, model->Proxy.ObserverCount);
		object seen = references;
		// seen starts as the live collection, so it reads null only if Dispose raises
		// AdditionalGeometryReferences after clearing it.
		dialog.PropertyChanged += (sender, e) =>
		{
			if (e.PropertyName == "AdditionalGeometryReferences")
				seen = dialog.AdditionalGeometryReferences;
		};

		dialog.Dispose();
		Assert.Null(seen);
		Assert.True(references.IsDisposed);
		Assert.Null(dialog.EnumAlignSolidBodyModeCommand);
		Assert.Equal(0, model->Proxy.UseCount);
		Assert.Equal(0, model->Proxy.ObserverCount);

		// A second Dispose releases nothing more.
		dialog.Dispose();
		Assert.Equal(0, model->Proxy.UseCount);
		Assert.Equal(0, model->Proxy.ObserverCount);
	}
}
