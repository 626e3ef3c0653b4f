// Stand-in for the CAM host's entity reference collection: the geometry a dialog has selected.
namespace ZalvoBex.ViewModels.Entity
{
	public class EntityReferenceViewModelCollection : System.Collections.ObjectModel.ObservableCollection<object>, System.IDisposable
	{
		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			this.Clear();
			this.IsDisposed = true;
		}
	}
}
