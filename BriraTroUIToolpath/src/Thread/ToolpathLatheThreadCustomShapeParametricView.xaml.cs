/*
 * WPF code-behind for a user control whose content is defined entirely in its XAML, so the class
 * itself adds only a constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath.Thread;

/// <summary>
/// Interaction logic for ToolpathLatheThreadCustomShapeParametricView.xaml
/// </summary>
[SuppressMessage("WpfAnalyzers.DependencyProperty", "WPF0040:Set property type")]
[SuppressMessage("WpfAnalyzers.DependencyProperty", "WPF0046:Property registration startswith get")]
[SuppressMessage("WpfAnalyzers.DependencyProperty", "WPF0047:Property registration: Keep naming convention")]
public partial class ToolpathLatheThreadCustomShapeParametricView : UserControl
{
  public ToolpathLatheThreadCustomShapeParametricView()
  {
    // Builds the element tree from the XAML, so named elements exist only after this call.
    InitializeComponent();
  }
}
