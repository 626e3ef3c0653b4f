/// <summary>
/// Owning handle for a native align solid body manager.
/// </summary>
public sealed unsafe partial class AlignSolidBodyManagerHandle : System.IDisposable
{
	/// <summary>
	/// Holds the native record created in the constructor. Its first pointer-sized slot holds the
	/// manager pointer that GetManager and op_MemberSelection read back. It is set to null once
	/// released.
	/// </summary>
	private NativeLayout.AlignSolidBodyManagerNative* pPtr;

	public AlignSolidBodyManagerHandle(IAlignSolidBodyManager* manager)
	{
		// The manager is passed to the record factory as its observable proxy. This handle owns
		// the returned record until Dispose or the finalizer deletes it.
		this.pPtr = (NativeLayout.AlignSolidBodyManagerNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)manager);
	}

	private void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	/// <summary>
	/// The finalizer path frees the record in the same way as Dispose, so an undisposed handle
	/// still returns its record when it is collected.
	/// </summary>
	private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

	public IAlignSolidBodyManager* GetManager()
	{
		// Reads the manager pointer from the record's first slot. KeepAlive keeps this handle, and
		// so its finalizer, from deleting the record before the read completes.
		IAlignSolidBodyManager* manager = *(IAlignSolidBodyManager**)this.pPtr;
		System.GC.KeepAlive(this);
		return manager;
	}

	public IAlignSolidBodyManager* op_MemberSelection()
	{
		// Reads the same pointer as GetManager, in the same way.
		IAlignSolidBodyManager* manager = *(IAlignSolidBodyManager**)this.pPtr;
		System.GC.KeepAlive(this);
		return manager;
	}

	public void reset()
	{
		// pPtr is left unchanged after the reset call, so the handle still owns the record.
		NativeMethods.ResetAlignSolidBodyManager(this.pPtr);
		System.GC.KeepAlive(this);
	}

	private void Dispose(System.Boolean disposing)
	{
		if (disposing)
			this.ReleaseOnDispose();
		else
			this.ReleaseOnFinalize();
	}

	public void Dispose()
	{
		this.Dispose(true);
		// Finalization is suppressed after the record is deleted, so the finalizer does not delete
		// it a second time.
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}

	~AlignSolidBodyManagerHandle()
	{
		this.Dispose(false);
	}
}

/// <summary>
/// Owning handle for a native model observer.
/// </summary>
public sealed unsafe partial class NativeObserverHandle : System.IDisposable
{
	/// <summary>
	/// NativeObserverRecord is used as it stands; this handle only resets and releases it.
	/// </summary>
	private NativeLayout.NativeObserverRecord* pPtr;

	public NativeObserverHandle(IObservableModelProxy* proxy)
	{
		// Creates an observer record for the given proxy. This handle owns it and deletes it on
		// Dispose or at finalization.
		this.pPtr = (NativeLayout.NativeObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

	public void reset()
	{
		NativeMethods.ResetNativeObserver(this.pPtr);
		System.GC.KeepAlive(this);
	}

	private void Dispose(System.Boolean disposing)
	{
		if (disposing)
			this.ReleaseOnDispose();
		else
			this.ReleaseOnFinalize();
	}

	public void Dispose()
	{
		this.Dispose(true);
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}

	~NativeObserverHandle()
	{
		this.Dispose(false);
	}
}

/// <summary>
/// Owning handle for a native lathe toolpath cutting direction.
/// </summary>
public sealed unsafe partial class ToolpathLatheCuttingDirectionHandle : System.IDisposable
{
	private NativeLayout.ToolpathLatheCuttingNative* pPtr;

	public ToolpathLatheCuttingDirectionHandle(IToolpathLatheCuttingDirection* direction)
	{
		// As with the manager handle, the direction is passed to the record factory as its proxy
		// and read back later from the record's first slot.
		this.pPtr = (NativeLayout.ToolpathLatheCuttingNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)direction);
	}

	private void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

	public IToolpathLatheCuttingDirection* GetDirection()
	{
		// The KeepAlive that follows stops the finalizer from deleting the record while this
		// pointer is being read.
		IToolpathLatheCuttingDirection* direction = *(IToolpathLatheCuttingDirection**)this.pPtr;
		System.GC.KeepAlive(this);
		return direction;
	}

	public IToolpathLatheCuttingDirection* op_MemberSelection()
	{
		IToolpathLatheCuttingDirection* direction = *(IToolpathLatheCuttingDirection**)this.pPtr;
		System.GC.KeepAlive(this);
		return direction;
	}

	public void reset()
	{
		NativeMethods.ResetToolpathLatheCuttingDirection(this.pPtr);
		System.GC.KeepAlive(this);
	}

	private void Dispose(System.Boolean disposing)
	{
		if (disposing)
			this.ReleaseOnDispose();
		else
			this.ReleaseOnFinalize();
	}

	public void Dispose()
	{
		this.Dispose(true);
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}

	~ToolpathLatheCuttingDirectionHandle()
	{
		this.Dispose(false);
	}
}

/// <summary>
/// Owning handle for a native lathe toolpath model observer.
/// </summary>
public sealed unsafe partial class ToolpathLatheCuttingDirectionObserver : System.IDisposable
{
	private NativeLayout.ToolpathLatheCuttingDirectionObserverRecord* pPtr;

	public ToolpathLatheCuttingDirectionObserver(IObservableModelProxy* proxy)
	{
		// The lathe observer record comes from the same factory as NativeObserverHandle and is
		// freed by the same delete call.
		this.pPtr = (NativeLayout.ToolpathLatheCuttingDirectionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

	public void reset()
	{
		NativeMethods.ResetToolpathLatheObserver(this.pPtr);
		System.GC.KeepAlive(this);
	}

	private void Dispose(System.Boolean disposing)
	{
		if (disposing)
			this.ReleaseOnDispose();
		else
			this.ReleaseOnFinalize();
	}

	public void Dispose()
	{
		this.Dispose(true);
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}

	~ToolpathLatheCuttingDirectionObserver()
	{
		this.Dispose(false);
	}
}
