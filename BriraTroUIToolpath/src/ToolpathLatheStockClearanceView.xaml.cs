/*
 * Code-behind for a user control with no logic of its own; its constructor only builds the
 * markup's content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// Interaction logic for ToolpathLatheStockClearanceView.xaml
    /// </summary>
    public partial class ToolpathLatheStockClearanceView : UserControl
    {
        public ToolpathLatheStockClearanceView()
        {
            // Loads the markup-defined elements, which must happen before any named element is
            // used.
            this.InitializeComponent();
        }
    }
}
