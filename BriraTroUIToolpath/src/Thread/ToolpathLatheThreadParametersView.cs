/*
 * WPF user control whose content and bindings are declared entirely in markup.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.Thread
{
  public partial class ToolpathLatheThreadParametersView : UserControl
  {
    /// <summary>
    /// InitializeComponent loads that markup when the control is constructed.
    /// </summary>
    public ToolpathLatheThreadParametersView() => this.InitializeComponent();
  }
}
