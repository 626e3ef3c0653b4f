/*
 * WPF user control with no behaviour of its own; all content comes from its markup.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.BAxis
{
  public partial class ToolpathLatheBAxisAdvancedMotionControlView : UserControl
  {
    /// <summary>
    /// InitializeComponent must run first so the markup-declared elements exist.
    /// </summary>
    public ToolpathLatheBAxisAdvancedMotionControlView() => this.InitializeComponent();
  }
}
