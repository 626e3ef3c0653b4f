using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Owns the native manager of a lathe thread toolpath model.
/// </summary>
public sealed partial class CustomManagerHandle : IDisposable
{
    #region Members
    private unsafe NativeLayout.CustomManagerRecord* pPtr;
    #endregion

    public unsafe CustomManagerHandle(IToolpathLatheThreadCustomManager* manager)
    {
        this.pPtr = (NativeLayout.CustomManagerRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)manager);
    }

    private unsafe void OnDestroy() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void OnFinalize() { this.OnDestroy(); }

    #region Methods
    /// <summary>
    /// Gets the native manager.
    /// </summary>
    public unsafe IToolpathLatheThreadCustomManager* GetManager()
    {
        // The handle's first field holds the manager pointer; this must not be called after reset.
        IToolpathLatheThreadCustomManager* pManager = *(IToolpathLatheThreadCustomManager**)pPtr;
        GC.KeepAlive(this);
        return pManager;
    }   // method GetManager

    /// <summary>
    /// Gets the native manager.
    /// </summary>
    public unsafe IToolpathLatheThreadCustomManager* op_MemberSelection()
    {
        // Same read as GetManager, kept for callers that use the member-selection form.
        IToolpathLatheThreadCustomManager* pManager = *(IToolpathLatheThreadCustomManager**)pPtr;
        GC.KeepAlive(this);
        return pManager;
    }   // method op_MemberSelection

    /// <summary>
    /// Releases the native manager.
    /// </summary>
    public unsafe void reset()
    {
        // Releases the native manager; pointers obtained earlier from it must no longer be used.
        Module1.ResetCustomManager(pPtr);
        GC.KeepAlive(this);
    }   // method reset

    [HandleProcessCorruptedStateExceptions()]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // A disposing call runs OnDestroy; the finalizer runs OnFinalize, which calls it.
        if (disposing)
        {
            OnDestroy();
        }
        else
        {
            OnFinalize();
        }
    }   // method Dispose(bool)

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }   // method Dispose
    #endregion
}   // class CustomManagerHandle
