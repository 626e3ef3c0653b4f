namespace BriraTro.ViewModels
{
/// <summary>
/// View model for the thread orientation. The thread manager creates and disposes it; until then it
/// holds the native model and an observer on it.
/// </summary>
public class ToolpathLatheThreadOrientationViewModel
  :
    System.IDisposable
{
  private readonly NativeOrientationHandle m_spNativeModel;
  private readonly NativeOrientationObserver m_spModelObserver;

  public unsafe ToolpathLatheThreadOrientationViewModel ( IToolpathLatheThreadOrientation* pNativeModel )
  {
    this.m_spNativeModel = new NativeOrientationHandle ( pNativeModel );
    // Every host model begins with its observable proxy.
    this.m_spModelObserver = new NativeOrientationObserver ( (IObservableModelProxy*) pNativeModel );
  }

  /// <summary>
  /// The observer is released before the model it watches; each handle releases its record once.
  /// </summary>
  public void Dispose ()
  {
    try
    {
      this.m_spModelObserver.Dispose ();
    }
    finally
    {
      this.m_spNativeModel.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }
}
}
