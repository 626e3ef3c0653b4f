/*
 * WPF user control holding no logic beyond loading its markup-defined layout.
 */
using System.Windows.Controls;

#nullable disable
namespace BriraTro.UI.Toolpath.BAxis
{
  public partial class ToolpathLatheBAxisGeometryChainView : UserControl
  {
    /// <summary>
    /// InitializeComponent creates and wires the declared child elements.
    /// </summary>
    public ToolpathLatheBAxisGeometryChainView() => this.InitializeComponent();
  }
}
