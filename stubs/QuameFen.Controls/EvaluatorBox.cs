// Stand-in for the QuameFen.Controls assembly of the CAM host: a plain WPF text box where the
// host's expression-evaluating box stands.
namespace QuameFen.Controls
{
	public class EvaluatorBox : System.Windows.Controls.TextBox
	{
	}
}
