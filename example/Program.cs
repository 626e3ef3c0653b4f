using System;
using BriraTro.ViewModels;
using BriraTro.ViewModels.Toolpath.BAxis;

/// <summary>
/// Starts the dialogs as the CAM host does: over a native model that the host allocated, runs one
/// job on each and disposes it.
/// Usage: Example.exe [align mode] [B-axis tool axis control] [thread conditions pass]
/// </summary>
internal static unsafe class Program
{
	private static void Main(string[] args)
	{
		string mode = args.Length > 0 ? args[0] : "TransformToPlane";
		string toolAxisControl = args.Length > 1 ? args[1] : "Automatic";
		string applyConditionsTo = args.Length > 2 ? args[2] : "Both";

		AlignSolidBodyManagerViewModel align = new AlignSolidBodyManagerViewModel(HostModels.Create<IAlignSolidBodyManager>());
		try
		{
			align.EnumAlignSolidBodyModeCommand.Execute(mode);
			Console.WriteLine("AlignSolidBodyMode: " + align.AlignSolidBodyMode);
		}
		finally
		{
			align.Dispose();
		}

		ToolpathLatheBAxisManagerViewModel bAxis = new ToolpathLatheBAxisManagerViewModel(HostModels.Create<IToolpathLatheBAxisManager>());
		try
		{
			ToolpathLatheBAxisBasicMotionControlViewModel motion = bAxis.BasicMotionControl;
			motion.DefineToolAxisControlBy.Value = (ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod)Enum.Parse(typeof(ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod), toolAxisControl);
			Console.WriteLine("DefineToolAxisControlBy: " + motion.DefineToolAxisControlBy.Value
				+ ", tool angle limits expanded: " + motion.ToolAngleLimitsAdvancedExpanderIsExpanded);
		}
		finally
		{
			bAxis.Dispose();
		}

		ToolpathLatheThreadCustomManagerViewModel thread = new ToolpathLatheThreadCustomManagerViewModel(HostModels.Create<IToolpathLatheThreadCustomManager>());
		try
		{
			thread.Conditions.EnumApplyConditionsToCommand.Execute(applyConditionsTo);
			Console.WriteLine("ApplyConditionsTo: " + thread.Conditions.ApplyConditionsTo.Value);
		}
		finally
		{
			thread.Dispose();
		}
	}
}
