/// <summary>
/// The host model that a plain section holds (see ManagedUI.Interop.SectionViewModelBase): a
/// counted reference on it, released once.
/// </summary>
public sealed unsafe class SectionModelHandle : System.IDisposable
{
	private NativeLayout.NativeSectionModel* pPtr;

	public SectionModelHandle(IObservableModelProxy* model)
	{
		this.pPtr = (NativeLayout.NativeSectionModel*)NativeMethods.NewModelRecord(model);
	}

	public void Dispose()
	{
		NativeMethods.DeleteRecord(this.pPtr);
		this.pPtr = null;
		System.GC.KeepAlive(this);
	}
}
