using System;
using BriraTro.ViewModels.Toolpath.BAxis;
using ManagedUI.Interop;
using Xunit;

public unsafe class BAxisMotionTests
{
	private static bool[] Expanders(ToolpathLatheBAxisBasicMotionControlViewModel section)
	{
		return new[]
		{
			section.ToolAngleLimitsAdvancedExpanderIsExpanded, section.ToolAngleLimitsAdvancedExpanderIsContentEnabled,
			section.SelectionAdvancedExpanderIsExpanded, section.SelectionAdvancedExpanderIsContentEnabled,
			section.ToolOffsetAngleAdvancedExpanderIsExpanded, section.ToolOffsetAngleAdvancedExpanderIsContentEnabled,
			section.ToolAngleControlAdvancedExpanderIsExpanded,
		};
	}

	private static long[] Counts(IObservableModelProxy*[] proxies)
	{
		long[] counts = new long[proxies.Length * 2];
		for (int i = 0; i < proxies.Length; i++)
		{
			counts[2 * i] = proxies[i]->UseCount;
			counts[2 * i + 1] = proxies[i]->ObserverCount;
		}
		return counts;
	}

	[Fact]
	public void ToolAxisControlMethodSetsTheExpandersOfItsModeUntilDispose()
	{
		ToolpathLatheBAxisBasicMotionControlViewModel section = new ToolpathLatheBAxisBasicMotionControlViewModel(HostModels.Create<IToolpathLatheBAxisBasicMotionControl>());
		ToolpathLatheBAxisBasicMotionControlViewModel.EditableToolAxisControlMethodViewModel method = section.DefineToolAxisControlBy;
		bool[] automatic = { true, true, false, false, false, false, true };
		bool[] manual = { false, false, true, true, true, true, false };

		method.Value = ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod.Automatic;
		Assert.Equal(automatic, Expanders(section));
		method.Value = ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod.Manual;
		Assert.Equal(manual, Expanders(section));

		// Dispose detaches the handler: a later change moves nothing.
		section.Dispose();
		method.Value = ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod.Automatic;
		Assert.Equal(manual, Expanders(section));
	}

	[Fact]
	public void AssignValueCommandsSetTheValueFromItsName()
	{
		ToolpathLatheBAxisGeometryChainViewModel chain = new ToolpathLatheBAxisGeometryChainViewModel(HostModels.Create<IToolpathLatheBAxisGeometryChain>());
		ToolpathLatheBAxisBasicMotionControlViewModel motion = new ToolpathLatheBAxisBasicMotionControlViewModel(HostModels.Create<IToolpathLatheBAxisBasicMotionControl>());
		EnumValueEditor depth = new EnumValueEditor(HostModels.Create<IToolpathLatheBAxisAdvancedMotionControl.IEditableMaxInsertDepthType>());

		chain.CompensateChainsTo.AssignValueCommand.Execute("Right");
		Assert.Equal(ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection.Right, chain.CompensateChainsTo.Value);
		motion.ToolAngleControlOption.AssignValueCommand.Execute("TrailingEdge");
		Assert.Equal(ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod.TrailingEdge, motion.ToolAngleControlOption.Value);
		depth.AssignValueCommand.Execute("UseManual");
		Assert.Equal(ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType.UseManual, depth.Value);

		Assert.Throws<ArgumentException>(() => depth.AssignValueCommand.Execute("UseAngle"));
		Assert.Equal(ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType.UseManual, depth.Value);
		chain.Dispose();
		motion.Dispose();
		depth.Dispose();
	}

	[Fact]
	public void DisposeReleasesTheNativeRecordsOfTheSectionsAndTheirEditorsOnce()
	{
		IToolpathLatheBAxisGeometryChain* chainModel = HostModels.Create<IToolpathLatheBAxisGeometryChain>();
		IToolpathLatheBAxisBasicMotionControl* motionModel = HostModels.Create<IToolpathLatheBAxisBasicMotionControl>();
		IToolpathLatheBAxisAdvancedMotionControl.IEditableMaxInsertDepthType* depthModel = HostModels.Create<IToolpathLatheBAxisAdvancedMotionControl.IEditableMaxInsertDepthType>();
		IToolpathLatheStockClearance* clearanceModel = HostModels.Create<IToolpathLatheStockClearance>();
		IObservableModelProxy*[] proxies =
		{
			&chainModel->Proxy, &chainModel->CompensateChainsTo->Proxy, &motionModel->Proxy, &motionModel->ToolAngle->Proxy,
			&motionModel->ToolAngleControlOption->Proxy, &depthModel->Proxy, &clearanceModel->Proxy,
		};
		ToolpathLatheBAxisGeometryChainViewModel chain = new ToolpathLatheBAxisGeometryChainViewModel(chainModel);
		ToolpathLatheBAxisBasicMotionControlViewModel motion = new ToolpathLatheBAxisBasicMotionControlViewModel(motionModel);
		EnumValueEditor depth = new EnumValueEditor(depthModel);
		BriraTro.ViewModels.ToolpathLatheStockClearanceViewModel clearance = new BriraTro.ViewModels.ToolpathLatheStockClearanceViewModel(clearanceModel);
		// The editable values hold an observer for their standard and for their recent values too;
		// the maximum insert depth editor holds no reference on its model.
		Assert.Equal(new long[] { 1, 1, 1, 3, 1, 1, 1, 1, 1, 3, 0, 2, 1, 1 }, Counts(proxies));

		chain.Dispose();
		motion.Dispose();
		depth.Dispose();
		clearance.Dispose();
		Assert.Null(chain.CompensateChainsTo);
		Assert.Null(motion.ToolAngleControlOption);
		Assert.Equal(new long[14], Counts(proxies));

		// A second Dispose of a section releases nothing more.
		chain.Dispose();
		motion.Dispose();
		clearance.Dispose();
		Assert.Equal(new long[14], Counts(proxies));
	}
}
