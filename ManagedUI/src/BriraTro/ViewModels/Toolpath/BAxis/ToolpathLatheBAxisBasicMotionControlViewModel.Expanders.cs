/*
 * Keeps the advanced expanders of the B-axis motion panel in step with the tool axis control
 * method. When its Value changes, Automatic opens the tool angle sections, and Manual opens the
 * selection and tool offset angle sections.
 */
namespace BriraTro.ViewModels.Toolpath.BAxis
{
    public partial class ToolpathLatheBAxisBasicMotionControlViewModel
    {
        private void OnDefineToolAxisControlByValuePropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Value"))
            {
                // Each flag is the result of one comparison, so a value that is neither Automatic
                // nor Manual collapses and disables every expander set below.
                ToolAngleLimitsAdvancedExpanderIsExpanded = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Automatic;
                ToolAngleLimitsAdvancedExpanderIsContentEnabled = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Automatic;
                SelectionAdvancedExpanderIsExpanded = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Manual;
                SelectionAdvancedExpanderIsContentEnabled = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Manual;
                ToolOffsetAngleAdvancedExpanderIsExpanded = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Manual;
                ToolOffsetAngleAdvancedExpanderIsContentEnabled = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Manual;
                // The tool angle control expander only follows the expanded state; its
                // content-enabled state is left as it was.
                ToolAngleControlAdvancedExpanderIsExpanded = DefineToolAxisControlBy.Value == ToolAxisControlMethod.Automatic;
            }
        }
    }
}
