/*
 * WPF user control whose only code builds the layout declared in its markup.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.BAxis
{
  public partial class ToolpathLatheBAxisBasicMotionControlView : UserControl
  {
    /// <summary>
    /// Without InitializeComponent the control would render empty.
    /// </summary>
    public ToolpathLatheBAxisBasicMotionControlView() => this.InitializeComponent();
  }
}
