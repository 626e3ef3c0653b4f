/*
 * WPF user control; the constructor only instantiates the layout its markup declares.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.Thread
{
  public partial class ToolpathLatheThreadShapeTypeView : UserControl
  {
    /// <summary>
    /// Skipping InitializeComponent would leave the control without its declared elements.
    /// </summary>
    public ToolpathLatheThreadShapeTypeView() => this.InitializeComponent();
  }
}
