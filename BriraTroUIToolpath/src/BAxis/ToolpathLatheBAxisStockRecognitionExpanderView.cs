/*
 * WPF user control with no code-behind logic beyond building its markup layout.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.BAxis
{
  public partial class ToolpathLatheBAxisStockRecognitionExpanderView : UserControl
  {
    /// <summary>
    /// InitializeComponent builds the element tree declared in markup.
    /// </summary>
    public ToolpathLatheBAxisStockRecognitionExpanderView() => this.InitializeComponent();
  }
}
