/*
 * Wraps host-side lathe toolpath models (home position, output, reference point) and a list of
 * feed-rate unit values in managed objects that WPF bindings can use. Each native handle and
 * observer class owns one record that NativeMethods creates from an IObservableModelProxy pointer,
 * and deletes it through NativeMethods.DeleteRecord on Dispose or finalization. The two view model
 * bases build a handle and an observer in their constructors and keep the raw proxy pointer. On
 * Dispose they first run the property destroyers that derived view models registered, then dispose
 * the observer, then the handle. FeedRateUnitValueCollection does the same for a host list and
 * passes collection changes on only while its observer still has a native target.
 */
using ManagedUI.Interop;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Media3D;

#region Native Unsafe Declarations

public sealed unsafe partial class NativeCollectionObserver : IDisposable
{
    /// <summary>
    /// Record allocated by NativeMethods.NewObserverRecord and set to null by Release, so members
    /// that dereference it must not run after Dispose.
    /// </summary>
    private NativeLayout.NativeCollectionObserverRecord* pPtr;

    /// <summary>
    /// Every live instance holds one record from here until Dispose or the finalizer deletes it.
    /// </summary>
    public NativeCollectionObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.NativeCollectionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// Deletes the record and clears the pointer; the Dispose path and the finalizer path both end
    /// here.
    /// </summary>
    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    /// <summary>
    /// Finalizer-path release; it deletes the record exactly as the Dispose path does, because a
    /// native record is not memory the GC can free.
    /// </summary>
    private void ReleaseNative() { this.Release(); }

    /// <summary>
    /// Runs only if Dispose was not called, since Dispose suppresses finalization, and still
    /// deletes the record.
    /// </summary>
    ~NativeCollectionObserver()
    {
        Dispose(false);
    }


    /// <summary>
    /// GC.KeepAlive in the finally keeps this handle reachable until the read has finished, so the
    /// finalizer cannot delete the record between loading pPtr and dereferencing it.
    /// </summary>
    public ManagedUI.Interop.CollectionObserver* GetNativeTarget()
    {
        try
        {
            // The first field of the storage is read as the object pointer.
            return *(ManagedUI.Interop.CollectionObserver**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Performs the same read as GetNativeTarget; FeedRateUnitValueCollection.Release uses it to
    /// pass the observer to DetachCollectionObserver.
    /// </summary>
    [SpecialName]
    public ManagedUI.Interop.CollectionObserver* op_MemberSelection()
    {
        try
        {
            return *(ManagedUI.Interop.CollectionObserver**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// The KeepAlive after the native call keeps the handle from being finalized while
    /// ResetCollectionObserver still uses pPtr; the record itself stays allocated, so Dispose still
    /// deletes it.
    /// </summary>
    public void reset()
    {
        NativeMethods.ResetCollectionObserver(this.pPtr);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Both branches reach the same DeleteRecord call, so the managed and finalizer paths clean up
    /// identically; the bool is marshalled as one byte.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    /// <summary>
    /// Deletes the record, then suppresses the finalizer so it does not run Dispose(false) later;
    /// KeepAlive holds the instance until both calls return.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class HomePositionNativeHandle : IDisposable
{
    /// <summary>
    /// Record from NewModelRecord, built from the home-position model viewed as its observable
    /// proxy; it is null after Release.
    /// </summary>
    private NativeLayout.HomePositionStorage* pPtr;

    /// <summary>
    /// Uses the same NewModelRecord call as the output and reference-point handles; only the
    /// pointer type of the result differs.
    /// </summary>
    public HomePositionNativeHandle(IToolpathLatheHomePosition* model)
    {
        this.pPtr = (NativeLayout.HomePositionStorage*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseNative() { this.Release(); }

    ~HomePositionNativeHandle()
    {
        Dispose(false);
    }


    /// <summary>
    /// HomePositionViewModelBase.RawNativeModel gets its pointer from here, and the pointer is only
    /// valid while this handle is undisposed.
    /// </summary>
    public IToolpathLatheHomePosition* GetNativeTarget()
    {
        try
        {
            // Same layout rule as the other handles: the first field of the storage is taken as
            // the home-position interface pointer.
            return *(IToolpathLatheHomePosition**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public IToolpathLatheHomePosition* op_MemberSelection()
    {
        try
        {
            return *(IToolpathLatheHomePosition**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Hands the record to NativeMethods.ResetHomePosition; pPtr is kept, so a later Dispose still
    /// deletes the record.
    /// </summary>
    public void reset()
    {
        NativeMethods.ResetHomePosition(this.pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    /// <summary>
    /// HomePositionViewModelBase calls this after disposing its observer, so the model record
    /// outlives the observer record.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class HomePositionObserver : IDisposable
{
    /// <summary>
    /// Observer record for a home-position proxy; this class offers no accessor for the observer,
    /// only reset and disposal.
    /// </summary>
    private NativeLayout.HomePositionObserverRecord* pPtr;

    public HomePositionObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.HomePositionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseNative() { this.Release(); }

    ~HomePositionObserver()
    {
        Dispose(false);
    }

    /// <summary>
    /// The KeepAlive keeps the finalizer from deleting the record while ResetHomePositionObserver
    /// is using it.
    /// </summary>
    public void reset()
    {
        NativeMethods.ResetHomePositionObserver(this.pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class LatheOutputNativeHandle : IDisposable
{
    /// <summary>
    /// Record for the output model, created through the same NewModelRecord call as the other model
    /// handles.
    /// </summary>
    private NativeLayout.OutputStorage* pPtr;

    public LatheOutputNativeHandle(IToolpathLatheOutput* model)
    {
        this.pPtr = (NativeLayout.OutputStorage*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseNative() { this.Release(); }

    ~LatheOutputNativeHandle()
    {
        Dispose(false);
    }


    /// <summary>
    /// OutputViewModelBase.RawNativeModel reads through here; the result is invalid once Release
    /// has cleared pPtr.
    /// </summary>
    public IToolpathLatheOutput* GetNativeTarget()
    {
        try
        {
            // Reads the output interface pointer from the first field of the storage.
            return *(IToolpathLatheOutput**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public IToolpathLatheOutput* op_MemberSelection()
    {
        try
        {
            return *(IToolpathLatheOutput**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    public void reset()
    {
        // Hands the record to NativeMethods.ResetOutput and keeps pPtr, so Dispose still deletes
        // the record afterwards.
        NativeMethods.ResetOutput(this.pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    /// <summary>
    /// Disposed by OutputViewModelBase after its observer, so the model record is deleted last.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class LatheOutputObserver : IDisposable
{
    /// <summary>
    /// Observer record for an output model's proxy; it has no accessor, only reset and disposal.
    /// </summary>
    private NativeLayout.LatheOutputObserverRecord* pPtr;

    public LatheOutputObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.LatheOutputObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseNative() { this.Release(); }

    ~LatheOutputObserver()
    {
        Dispose(false);
    }

    public void reset()
    {
        NativeMethods.ResetOutputObserver(this.pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ReferencePointNativeHandle : System.IDisposable
{
    /// <summary>
    /// Record for a reference-point model; ToolpathLatheReferencePointViewModel owns the single
    /// instance it creates.
    /// </summary>
    private NativeLayout.ReferencePointStorage* pPtr;

    public ReferencePointNativeHandle(IToolpathLatheReferencePoint* model)
    {
        this.pPtr = (NativeLayout.ReferencePointStorage*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseNative() { this.Release(); }

    ~ReferencePointNativeHandle()
    {
        Dispose(false);
    }


    public IToolpathLatheReferencePoint* GetNativeTarget()
    {
        try
        {
            // Reads the reference-point interface pointer from the first field of the storage,
            // under the same layout rule as the other handles.
            return *(IToolpathLatheReferencePoint**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public IToolpathLatheReferencePoint* op_MemberSelection()
    {
        try
        {
            return *(IToolpathLatheReferencePoint**)this.pPtr;
        }
        finally
        {
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Hands the record to NativeMethods.ResetReferencePoint; the KeepAlive keeps the handle alive
    /// until that call returns.
    /// </summary>
    public void reset()
    {
        NativeMethods.ResetReferencePoint(this.pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ReferencePointObserver : System.IDisposable
{
    /// <summary>
    /// Observer record for a reference point's proxy, allocated through the same NewObserverRecord
    /// call as the other observers.
    /// </summary>
    private NativeLayout.ReferencePointObserverRecord* pPtr;

    public ReferencePointObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.ReferencePointObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void Release() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseNative() { this.Release(); }

    ~ReferencePointObserver()
    {
        Dispose(false);
    }

    public void reset()
    {
        NativeMethods.ResetReferencePointObserver(this.pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

}

#endregion

#region Global Type Extensions

namespace NativeLayout
{
    /// <summary>
    /// Sequential layout with Size = 64 makes the struct 64 bytes even though it declares one long,
    /// so a NativeBlock* addresses a block of that fixed size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
    public unsafe struct NativeBlock
    {
        /// <summary>
        /// The only declared field; managed code never reads the rest of the 64 bytes.
        /// </summary>
        private long m_Storage;

        /// <summary>
        /// Static, so it can be called with a raw pointer; it forwards to
        /// NativeMethods.DestroyNativeBlock without reading any field.
        /// </summary>
        [SpecialName]
        public static void DestroyNative(NativeBlock* block)
        {
            // The block is reinterpreted as NativeBlockStorage for the native destroy call, so
            // both layouts must keep the same start address.
            NativeMethods.DestroyNativeBlock((NativeBlockStorage*)block);
        }
    };

}

#endregion

#region Inherited Type Extensions

namespace ManagedUI.Interop
{
    public partial class HomePositionViewModelBase
    {
        /// <summary>
        /// Public static fields shared by every instance of this class; they hold null until
        /// something assigns them.
        /// </summary>
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        /// <summary>
        /// Backing delegate for PropertyChanged; it is null while no handler is subscribed.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandler;
        private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChangedHandler;
        /// <summary>
        /// The ?. invokes the delegate read once, so with no subscribers nothing runs, and a
        /// handler removed during the call does not change the list being invoked.
        /// </summary>
        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.m_PropertyChangedHandler?.Invoke(sender, e);
        }

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks the instance for add and remove, so two threads subscribing at
            // once cannot lose a handler between reading and writing the field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine on a null field returns value itself; subscribing the same
                // handler twice adds it twice, and it is then called twice per event.
                this.m_PropertyChangedHandler = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(this.m_PropertyChangedHandler, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove takes off the last matching entry and leaves null once the final
                // handler is gone; removing a handler that is not subscribed changes nothing.
                this.m_PropertyChangedHandler = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(this.m_PropertyChangedHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The sender is always this; a null or empty name is passed through unchanged, which WPF
        /// treats as every property having changed.
        /// </summary>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            // Raises ErrorsChanged with the same single null-safe read as raise_PropertyChanged.
            this.m_ErrorsChangedHandler?.Invoke(sender, e);
        }

        public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locking and Combine behaviour as the PropertyChanged add accessor.
                this.m_ErrorsChangedHandler = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Combine(this.m_ErrorsChangedHandler, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_ErrorsChangedHandler = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Remove(this.m_ErrorsChangedHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Unlike RaisePropertyChanged this method is not virtual, so derived classes can only
        /// change how ErrorsChanged is raised by overriding raise_ErrorsChanged.
        /// </summary>
        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Returns an empty string, which WPF treats as valid, whatever the state of the model.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }

        string System.ComponentModel.IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns null rather than an empty sequence, so any caller of GetErrors must accept null.
        /// </summary>
        System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }
    }

    public partial class OutputViewModelBase
    {
        /// <summary>
        /// Static and shared across all OutputViewModelBase instances; they are null until
        /// assigned.
        /// </summary>
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        /// <summary>
        /// Backing delegate for PropertyChanged; it is null while nothing is subscribed.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandler;
        private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChangedHandler;
        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The single read of the field makes an empty subscriber list a no-op and keeps a
            // concurrent removal from affecting this call.
            this.m_PropertyChangedHandler?.Invoke(sender, e);
        }

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The instance lock makes concurrent subscriptions safe; a handler added twice is
                // invoked twice.
                this.m_PropertyChangedHandler = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(this.m_PropertyChangedHandler, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_PropertyChangedHandler = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(this.m_PropertyChangedHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Always sends this as the sender; a null or empty name reaches handlers as every property
        /// having changed.
        /// </summary>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            this.m_ErrorsChangedHandler?.Invoke(sender, e);
        }

        public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_ErrorsChangedHandler = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Combine(this.m_ErrorsChangedHandler, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_ErrorsChangedHandler = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Remove(this.m_ErrorsChangedHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Not virtual; derived classes change this behaviour by overriding raise_ErrorsChanged.
        /// </summary>
        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        string System.ComponentModel.IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }

        string System.ComponentModel.IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns null for every property name, and callers must handle that rather than an empty
        /// list.
        /// </summary>
        System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }
    }

    /// <summary>
    /// A read-only view over an internal ObservableCollection of FeedRateUnitValueViewModel, tied
    /// to a host list through a value handle and a collection observer.
    /// </summary>
    public class FeedRateUnitValueCollection : ReadOnlyObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel>, IDisposable
    {
        /// <summary>
        /// Set at the end of Release; the check at its start turns a second Release into a no-op.
        /// </summary>
        private bool m_IsDisposed;
        /// <summary>
        /// Factory from a host item proxy to its view model; the public constructor sets it and
        /// Release clears it.
        /// </summary>
        private ProxyWrapping m_ProxyWrapping;
        /// <summary>
        /// Handle over the host list seen as a NativeBlock; reset in Release and disposed last in
        /// Dispose.
        /// </summary>
        private readonly global::NativeValueHandle m_spWrapping;
        /// <summary>
        /// Observer on the host list's proxy; OnCollectionChanged checks its target to decide
        /// whether to raise events.
        /// </summary>
        private readonly global::NativeCollectionObserver m_spCollectionObserver;

        /// <summary>
        /// Holds a reference on the host's list and observes it; the host's item proxies become
        /// FeedRateUnitValueViewModels.
        /// </summary>
        public unsafe FeedRateUnitValueCollection(NativeCollectionBase* collection)
            : this(new ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel>())
        {
            // The same collection pointer goes to both handles, as a NativeBlock for the value
            // handle and as its observable proxy for the observer.
            this.m_spWrapping = new global::NativeValueHandle((NativeLayout.NativeBlock*)collection);
            this.m_spCollectionObserver = new global::NativeCollectionObserver((IObservableModelProxy*)collection);
            // Each proxy is cast to NativeFeedRateUnitValue* before wrapping, so only proxies of
            // feed-rate unit values may be passed to this factory.
            this.m_ProxyWrapping = proxy => new BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel((NativeFeedRateUnitValue*)proxy);
        }

        /// <summary>
        /// The public constructor chains here with a new ObservableCollection, so base.Items is
        /// that instance and ObservableItems can cast it back.
        /// </summary>
        protected FeedRateUnitValueCollection(ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel> items)
            : base(items)
        {
        }

        /// <summary>
        /// Item factory signature; it is unsafe because it takes a raw proxy pointer.
        /// </summary>
        public unsafe delegate BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel ProxyWrapping(IObservableModelProxy* proxy);

        /// <summary>
        /// Drops the native links first and disposes the items last; the disposed items stay in the
        /// list afterwards.
        /// </summary>
        private unsafe void Release()
        {
            if (this.m_IsDisposed)
                return;
            this.m_spWrapping.reset();
            this.m_ProxyWrapping = null;
            // Detaching reads the observer's target through op_MemberSelection, so it has to run
            // before the same observer is reset.
            global::NativeMethods.DetachCollectionObserver(this.m_spCollectionObserver.op_MemberSelection());
            this.m_spCollectionObserver.reset();
            // For an item that is not IDisposable the as cast yields null, and using on null does
            // nothing, so only disposable items are disposed.
            foreach (BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel item in this.ObservableItems)
            {
                using (item as IDisposable) { }
            }
            if (!this.m_IsDisposed)
            {
                ReleaseNative();
                this.m_IsDisposed = true;
            }
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// ReadOnlyObservableCollection calls this when the wrapped ObservableCollection changes;
        /// events pass on only while the observer has a native target and are dropped otherwise.
        /// </summary>
        protected override unsafe void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (this.m_spCollectionObserver.GetNativeTarget() != null)
            {
                base.OnCollectionChanged(args);
            }
        }

        /// <summary>
        /// The base class keeps the wrapped list as IList&lt;T&gt;; the cast holds because every
        /// constructor supplies an ObservableCollection.
        /// </summary>
        protected ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel> ObservableItems
        {
            get
            {
                return (ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnitValueViewModel>)base.Items;
            }
        }

        /// <summary>
        /// The nested finally blocks make each step run even if the one before throws: Release,
        /// then the observer's Dispose, then the value handle's Dispose. With disposing false
        /// nothing is released here, and the observer's own finalizer deletes its record.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Release();
                }
                finally
                {
                    try
                    {
                        this.m_spCollectionObserver.Dispose();
                    }
                    finally
                    {
                        this.m_spWrapping.Dispose();
                    }
                }
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Suppresses finalization only after Dispose(true) has finished; KeepAlive holds the
        /// collection reachable until then.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

namespace BriraTro.ViewModels
{

    /// <summary>
    /// Home-position view model: two EditableDoubleViewModel children, D and Z, three command
    /// properties and a BindingParent, built on the native handle and observer held by the base
    /// class.
    /// </summary>
    public class ToolpathLatheHomePositionViewModel : HomePositionViewModelBase
    {
        /// <summary>
        /// The explicit values 0, 1 and 2 fix each name's integer, so casts to and from int stay
        /// the same if members are reordered.
        /// </summary>
        public enum Source
        {
            Machine = 0,
            UserDefined = 1,
            Tool = 2
        }

        /// <summary>
        /// Set by this class's Dispose(true) and kept separate from the base class's own flag.
        /// </summary>
        private bool m_IsDisposed;
        private System.Windows.Input.ICommand m_DefineFromMachineCommand;
        private System.Windows.Input.ICommand m_DefineFromToolCommand;
        private System.Windows.Input.ICommand m_DefineUserDefinedCommand;
        private EditableDoubleViewModel m_D;
        private EditableDoubleViewModel m_Z;
        /// <summary>
        /// Held only as a reference; this class neither subscribes to its events nor disposes it.
        /// </summary>
        private System.ComponentModel.INotifyPropertyChanged m_BindingParent;

        /// <summary>
        /// The base constructor runs first, so the native handle and observer exist before the
        /// children are created and the destroyers are registered.
        /// </summary>
        public unsafe ToolpathLatheHomePositionViewModel(IToolpathLatheHomePosition* pNativeModel)
            : base(pNativeModel)
        {
            // Both children exist from construction on and stay non-null until their destroyer
            // runs.
            this.m_D = new EditableDoubleViewModel();
            this.m_Z = new EditableDoubleViewModel();
            // The Define* commands have no callbacks here; the host answers them.
            this.RegisterPropertyDestroyer(this.DestroyDefineFromMachineCommandProperty);
            this.RegisterPropertyDestroyer(this.DestroyDefineFromToolCommandProperty);
            this.RegisterPropertyDestroyer(this.DestroyDefineUserDefinedCommandProperty);
            // Destroyers run in registration order when the base class releases, so the three
            // command destroyers run before those for D and Z.
            this.RegisterPropertyDestroyer(this.DestroyDProperty);
            this.RegisterPropertyDestroyer(this.DestroyZProperty);
        }

        /// <summary>
        /// Only marks this instance disposed; the destroyers are run by the base class, not here.
        /// </summary>
        private void Release()
        {
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
            }
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// DisplayName sets the name shown in property grids; the getter returns the backing field,
        /// which the destroyer below sets to null.
        /// </summary>
        [DisplayName("DefineFromMachineCommand")]
        public System.Windows.Input.ICommand DefineFromMachineCommand
        {
            get
            {
                return this.m_DefineFromMachineCommand;
            }
        }

        /// <summary>
        /// Clears the field before raising PropertyChanged so bindings that re-read the property
        /// get null, then disposes the old command only if it implements IDisposable; a plain
        /// ICommand is simply dropped. m_InPropertyDestroyer is set first and stays true.
        /// </summary>
        private void DestroyDefineFromMachineCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_DefineFromMachineCommand;
            this.m_DefineFromMachineCommand = null;
            this.RaisePropertyChanged("DefineFromMachineCommand");
            if (oldValue is IDisposable disposableValue)
                disposableValue.Dispose();
            GC.KeepAlive(this);
        }

        [DisplayName("DefineFromToolCommand")]
        public System.Windows.Input.ICommand DefineFromToolCommand
        {
            get
            {
                return this.m_DefineFromToolCommand;
            }
        }

        /// <summary>
        /// Follows the same order as DestroyDefineFromMachineCommandProperty: clear, notify, then
        /// dispose the old value if it is disposable.
        /// </summary>
        private void DestroyDefineFromToolCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_DefineFromToolCommand;
            this.m_DefineFromToolCommand = null;
            this.RaisePropertyChanged("DefineFromToolCommand");
            if (oldValue is IDisposable disposableValue)
                disposableValue.Dispose();
            GC.KeepAlive(this);
        }

        [DisplayName("DefineUserDefinedCommand")]
        public System.Windows.Input.ICommand DefineUserDefinedCommand
        {
            get
            {
                return this.m_DefineUserDefinedCommand;
            }
        }

        /// <summary>
        /// Same clear, notify, dispose order for the user-defined command.
        /// </summary>
        private void DestroyDefineUserDefinedCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_DefineUserDefinedCommand;
            this.m_DefineUserDefinedCommand = null;
            this.RaisePropertyChanged("DefineUserDefinedCommand");
            if (oldValue is IDisposable disposableValue)
                disposableValue.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the backing field, which is null once DestroyDProperty has run.
        /// </summary>
        public EditableDoubleViewModel D => this.m_D;

        /// <summary>
        /// Unlike the command destroyers, this casts the old value straight to IDisposable once it
        /// is non-null; if the field is already null it only raises PropertyChanged.
        /// </summary>
        private void DestroyDProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_D;
            this.m_D = null;
            this.RaisePropertyChanged("D");
            if (oldValue != null)
                ((IDisposable)oldValue).Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the backing field, which is null once DestroyZProperty has run.
        /// </summary>
        public EditableDoubleViewModel Z => this.m_Z;

        /// <summary>
        /// Same clear, notify, dispose sequence as DestroyDProperty, applied to Z.
        /// </summary>
        private void DestroyZProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_Z;
            this.m_Z = null;
            this.RaisePropertyChanged("Z");
            if (oldValue != null)
                ((IDisposable)oldValue).Dispose();
            GC.KeepAlive(this);
        }

        public System.ComponentModel.INotifyPropertyChanged BindingParent
        {
            get
            {
                return this.m_BindingParent;
            }
            set
            {
                // != on an interface type compares references, so setting the same instance raises
                // nothing, while a different instance or null raises PropertyChanged once.
                if (m_BindingParent != value)
                {
                    m_BindingParent = value;
                    this.RaisePropertyChanged("BindingParent");
                }
            }
        }

        /// <summary>
        /// The override itself only sets m_IsDisposed; base.Dispose(true) sits in finally so the
        /// destroyers run and the observer and handle are released regardless. For disposing false
        /// it forwards to the base, whose Dispose(false) releases nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

namespace BriraTro.ViewModels
{

    /// <summary>
    /// Output view model: two EditableBoolViewModel children, ForceToolChange and
    /// IsBatchProcessing, on top of the base class's native handle and observer.
    /// </summary>
    public class ToolpathLatheOutputViewModel : OutputViewModelBase
    {
        private bool m_IsDisposed;
        private EditableBoolViewModel m_ForceToolChange;
        private EditableBoolViewModel m_IsBatchProcessing;

        public unsafe ToolpathLatheOutputViewModel(IToolpathLatheOutput* pNativeModel)
            : base(pNativeModel)
        {
            this.m_ForceToolChange = new EditableBoolViewModel();
            this.m_IsBatchProcessing = new EditableBoolViewModel();
            // Registration order, ForceToolChange then IsBatchProcessing, is the order in which
            // their destroyers run when the base class releases.
            this.RegisterPropertyDestroyer(this.DestroyForceToolChangeProperty);
            this.RegisterPropertyDestroyer(this.DestroyIsBatchProcessingProperty);
        }

        private void Release()
        {
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
            }
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// Returns the backing field, which is null after DestroyForceToolChangeProperty.
        /// </summary>
        public EditableBoolViewModel ForceToolChange => this.m_ForceToolChange;

        /// <summary>
        /// Clears the field, notifies bindings so they read null, then disposes the old child
        /// through IDisposable if it was non-null.
        /// </summary>
        private void DestroyForceToolChangeProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_ForceToolChange;
            this.m_ForceToolChange = null;
            this.RaisePropertyChanged("ForceToolChange");
            if (oldValue != null)
                ((IDisposable)oldValue).Dispose();
            GC.KeepAlive(this);
        }

        public EditableBoolViewModel IsBatchProcessing => this.m_IsBatchProcessing;

        /// <summary>
        /// Same clear, notify, dispose order as DestroyForceToolChangeProperty.
        /// </summary>
        private void DestroyIsBatchProcessingProperty()
        {
            this.m_InPropertyDestroyer = true;
            var oldValue = this.m_IsBatchProcessing;
            this.m_IsBatchProcessing = null;
            this.RaisePropertyChanged("IsBatchProcessing");
            if (oldValue != null)
                ((IDisposable)oldValue).Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sets this class's flag, then calls base.Dispose(true) in finally so the destroyers and
        /// the native releases always run; disposing false goes to the base, which releases nothing
        /// in that branch.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// An approach or retract reference point of a dialog: it holds the host's reference point
    /// model and observes it, as the home position and output sections hold theirs.
    /// </summary>
    public class ToolpathLatheReferencePointViewModel : IDisposable
    {
        /// <summary>
        /// Created first in the constructor and disposed last in Dispose.
        /// </summary>
        private readonly ReferencePointNativeHandle m_spNativeModel;
        private readonly ReferencePointObserver m_spModelObserver;

        /// <summary>
        /// No finalizer is declared here; if Dispose is never called, each handle's own finalizer
        /// deletes its record.
        /// </summary>
        public unsafe ToolpathLatheReferencePointViewModel(IToolpathLatheReferencePoint* pNativeModel)
        {
            this.m_spNativeModel = new ReferencePointNativeHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_spModelObserver = new ReferencePointObserver((IObservableModelProxy*)pNativeModel);
        }

        public void Dispose()
        {
            // The observer is disposed before the model it watches; the handles release their
            // records once, so a second Dispose releases nothing more.
            try
            {
                this.m_spModelObserver.Dispose();
            }
            finally
            {
                this.m_spNativeModel.Dispose();
            }
            GC.KeepAlive(this);
        }
    }
}

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class HomePositionViewModelBase : IViewModelBase, IDisposable
    {
        /// <summary>
        /// Protected so derived classes can reach the native model; disposed last, after the
        /// observer.
        /// </summary>
        protected readonly HomePositionNativeHandle m_spNativeModel;
        /// <summary>
        /// Raw pointer with no owner of its own: this class never resets or releases it, so it
        /// stays set after Dispose.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Set by the destroyers in derived classes and never reset here.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly HomePositionObserver m_spModelObserver;
        private bool m_IsDisposed;
        /// <summary>
        /// Multicast delegate holding the destroyers in registration order; null until the first
        /// registration and again after Release.
        /// </summary>
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe HomePositionViewModelBase(IToolpathLatheHomePosition* pNativeModel)
        {
            this.m_spNativeModel = new HomePositionNativeHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            this.m_spModelObserver = new HomePositionObserver(this.m_pModelProxy);
        }

        /// <summary>
        /// Dispose(false) is virtual, so the finalizer goes through a derived override first; this
        /// class does nothing on that branch and leaves the handle and observer to their own
        /// finalizers.
        /// </summary>
        ~HomePositionViewModelBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void Release()
        {
            // The flag is set before the destroyers run, so a destroyer that causes Dispose to be
            // called again does not re-enter this block.
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
                if (this.m_PropertyDestroyer != null)
                {
                    this.m_PropertyDestroyer();
                }
                this.m_PropertyDestroyer = null;
            }
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// Returns the raw native model associated with this view model.
        /// </summary>
        [Browsable(false)]
        public unsafe IToolpathLatheHomePosition* RawNativeModel
        {
            // Returns the pointer stored in the handle's record, not m_pModelProxy; KeepAlive
            // keeps this view model, and so its handle, alive until the read completes.
            get
            {
                try
                {
                    return m_spNativeModel.GetNativeTarget();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares target and method, so a new delegate built from the same
            // method on the same instance counts as already present. For example, registering
            // DestroyDProperty twice leaves one entry, and D is disposed once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                // += appends to the end, so invocation order is registration order.
                m_PropertyDestroyer += destroyer;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The try/finally chain runs Release, then the observer's Dispose, then the handle's
        /// Dispose, each even if the step before throws; with disposing false nothing happens here.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Release();
                }
                finally
                {
                    try
                    {
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Suppresses finalization after the full release chain has run; KeepAlive holds the
        /// instance until then.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class OutputViewModelBase : IViewModelBase, IDisposable
    {
        /// <summary>
        /// Protected so derived classes can reach the output model; disposed after the observer.
        /// </summary>
        protected readonly LatheOutputNativeHandle m_spNativeModel;
        /// <summary>
        /// Not owned: nothing in this class releases or clears it, so it stays set after Dispose.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly LatheOutputObserver m_spModelObserver;
        private bool m_IsDisposed;
        /// <summary>
        /// Destroyers in registration order; null before the first registration and after Release.
        /// </summary>
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe OutputViewModelBase(IToolpathLatheOutput* pNativeModel)
        {
            // Created before the observer, which is built from the same pointer viewed as its
            // proxy.
            this.m_spNativeModel = new LatheOutputNativeHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            this.m_spModelObserver = new LatheOutputObserver(this.m_pModelProxy);
        }

        /// <summary>
        /// Goes through the virtual Dispose(false), which releases nothing in this class; the
        /// handle and observer finalize on their own.
        /// </summary>
        ~OutputViewModelBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void Release()
        {
            // Setting the flag before calling the destroyers stops a nested Dispose from running
            // them twice.
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
                if (this.m_PropertyDestroyer != null)
                {
                    this.m_PropertyDestroyer();
                }
                this.m_PropertyDestroyer = null;
            }
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// Returns the raw native model associated with this view model.
        /// </summary>
        [Browsable(false)]
        public unsafe IToolpathLatheOutput* RawNativeModel
        {
            get
            {
                try
                {
                    // Reads the pointer from the handle's record; KeepAlive keeps this object and
                    // its handle alive until the read is done.
                    return m_spNativeModel.GetNativeTarget();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Skips a destroyer whose method and target already appear in the invocation list, so
            // each destroyer runs at most once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer += destroyer;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Release, the observer's Dispose and the handle's Dispose each run even if an earlier
        /// step throws; disposing false releases nothing here.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Release();
                }
                finally
                {
                    try
                    {
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the full release chain, then suppresses finalization so the finalizer does not call
        /// Dispose(false) afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

#endregion
