/*
 * Code-behind for a WPF user control that adds no behaviour of its own and only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// Interaction logic for ToolpathLatheCuttingDirectionView.xaml
    /// </summary>
    public partial class ToolpathLatheCuttingDirectionView : UserControl
    {
        public ToolpathLatheCuttingDirectionView()
        {
            InitializeComponent();
        }
    }
}
