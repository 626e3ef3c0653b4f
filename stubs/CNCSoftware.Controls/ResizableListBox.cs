// Stand-in for the CNCSoftware.Controls assembly of the CAM host: a plain WPF list box where the
// host's user-resizable list box stands.
namespace CNCSoftware.Controls
{
	public class ResizableListBox : System.Windows.Controls.ListBox
	{
	}
}
