/*
 * WPF user control; its constructor only loads the layout declared in markup.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.BAxis
{
  public partial class ToolpathLatheBAxisManagerView : UserControl
  {
    /// <summary>
    /// Child elements exist only after InitializeComponent returns.
    /// </summary>
    public ToolpathLatheBAxisManagerView() => this.InitializeComponent();
  }
}
