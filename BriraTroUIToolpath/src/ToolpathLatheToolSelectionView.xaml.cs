/*
 * User control whose code-behind only builds its XAML-declared content.
 */
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath;


public partial class ToolpathLatheToolSelectionView : UserControl
{
    public ToolpathLatheToolSelectionView()
    {
        InitializeComponent();
    }
}
