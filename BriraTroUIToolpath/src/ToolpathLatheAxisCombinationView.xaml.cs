using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
  /// <summary>
  ///   Interaction logic for ToolpathLatheAxisCombinationView.xaml
  /// </summary>
  public partial class ToolpathLatheAxisCombinationView : UserControl
  {
    /// <summary>
    /// Loads the panel's XAML; its controls exist only after InitializeComponent returns.
    /// </summary>
    public ToolpathLatheAxisCombinationView()
    {
      InitializeComponent();
    }
  }
}
