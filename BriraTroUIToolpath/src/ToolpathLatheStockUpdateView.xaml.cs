/*
 * Code-behind for a user control with no logic of its own; its constructor only builds the
 * markup's content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// Interaction logic for ToolpathLatheStockUpdateView.xaml
    /// </summary>
    public partial class ToolpathLatheStockUpdateView : UserControl
    {
        public ToolpathLatheStockUpdateView()
        {
            this.InitializeComponent();
        }
    }
}
