// Stand-in for the QuameFen.Controls assembly of the CAM host: a plain WPF expander where the
// host's advanced-options expander stands.
namespace QuameFen.Controls
{
	public class AdvancedExpander : System.Windows.Controls.Expander
	{
	}
}
