using System;
using BriraTro.ViewModels;

/// <summary>
/// Starts the dialogs as the CAM host does: over a native model that the host allocated.
/// Usage: Example.exe [align mode]
/// </summary>
internal static unsafe class Program
{
	private static void Main(string[] args)
	{
		string mode = args.Length > 0 ? args[0] : "TransformToPlane";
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
	}
}
