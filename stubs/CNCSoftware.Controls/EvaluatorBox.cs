// Stand-in for the CNCSoftware.Controls assembly of the CAM host: a plain WPF text box where the
// host's expression-evaluating box stands.
namespace CNCSoftware.Controls
{
	public class EvaluatorBox : System.Windows.Controls.TextBox
	{
	}
}
