/*
 * Code-behind for a WPF user control that adds no behaviour of its own and only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// Interaction logic for ToolpathLatheFeedsAndSpeedsView.xaml
    /// </summary>
    public partial class ToolpathLatheFeedsAndSpeedsView : UserControl
    {
        public ToolpathLatheFeedsAndSpeedsView()
        {
            InitializeComponent();
        }
    }
}
