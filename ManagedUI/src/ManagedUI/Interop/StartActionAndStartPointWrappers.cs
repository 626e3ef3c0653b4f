/*
 * Wraps native multi-start thread editing models for start actions and start points as managed
 * view models that can be bound and disposed. Each wrapper holds a handle and an observer, which
 * are native records built from the model's observable proxy, and it reads the model back through
 * the handle's first field. The start-action editor also attaches two value observers to the same
 * proxy and maps native values into enum collections. Disposal runs from the most derived class
 * down: the editor releases its value collections, then the wrapper runs its property destroyers,
 * deletes the observer record and then the model record, and last the editor deletes its value
 * observers. The start-point types repeat the start-action pattern.
 */
using System;
using global::System.Collections.Generic;
using System.ComponentModel;
using global::System.Collections.ObjectModel;
using global::System.Globalization;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ManagedUI.Interop;
using NativeLayout;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Runtime.InteropServices;
using StartAction = BriraTro.ViewModels.ToolpathLatheThreadMultiStartViewModel.StartAction;

namespace ManagedUI.Interop
{
    public sealed partial class StartActionHandle : IDisposable
    {
        /// <summary>
        /// Native record made by NewModelRecord; its first pointer-sized field holds the model
        /// pointer that get() returns, and it is null once DestroyPointer has run.
        /// </summary>
        private unsafe NativeStartActionHandle* pPtr;

        public unsafe StartActionHandle(IToolpathLatheThreadMultiStart.IEditableStartAction* model)
        {
            // The model pointer is passed as its proxy pointer, so the record is built from the
            // same address the wrapper later uses as m_pModelProxy.
            pPtr = (NativeStartActionHandle*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
        }

        /// <summary>
        /// Nulling pPtr after DeleteRecord keeps the field from holding the address of a deleted
        /// record.
        /// </summary>
        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        /// <summary>
        /// This is the Dispose(false) path, and it deletes the record the same way as the disposing
        /// path.
        /// </summary>
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe IToolpathLatheThreadMultiStart.IEditableStartAction* get()
        {
            // Reads the model pointer from the record each time it is called, so it reflects
            // whatever the record currently holds, for example after reset.
            return *(IToolpathLatheThreadMultiStart.IEditableStartAction**)pPtr;
        }

        public unsafe IToolpathLatheThreadMultiStart.IEditableStartAction* op_MemberSelection()
        {
            // Same read as get(); both names return the same pointer.
            return *(IToolpathLatheThreadMultiStart.IEditableStartAction**)pPtr;
        }

        public unsafe void reset()
        {
            // Works on the record in place; pPtr keeps its value, unlike DestroyPointer.
            NativeMethods.ResetStartAction(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            // Both branches end in DeleteRecord, so the record is freed whichever path disposes
            // it.
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public sealed partial class StartActionObserver : IDisposable
    {
        private unsafe StartActionObserverRecord* pPtr;

        public unsafe StartActionObserver(IObservableModelProxy* proxy)
        {
            // The record is created from the proxy alone; the observer keeps no managed link to
            // the wrapper that owns it.
            pPtr = (StartActionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
        }

        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe void reset()
        {
            // The record stays allocated; only DestroyPointer frees it and clears pPtr.
            NativeMethods.ResetStartActionObserver(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    ///<summary>
    /// Class StartActionWrapper - view model for the ToolpathLatheThreadMultiStart::IEditableStartAction C++ class
    ///</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class StartActionWrapper : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        /// <summary>
        /// Backing delegate for PropertyChanged, changed only under the instance lock taken by the
        /// accessors.
        /// </summary>
        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        /// <summary>
        /// Owns the model record. Dispose releases it last, after the property destroyers and the
        /// observer.
        /// </summary>
        protected readonly StartActionHandle m_spNativeModel;
        /// <summary>
        /// Same address as the model pointer and not owned by this object; subclasses use it to
        /// attach more observers before it is released.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Set to true by each property destroyer before it clears its field; nothing in this class
        /// sets it back to false.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly StartActionObserver m_spModelObserver;
        /// <summary>
        /// Private to this class; subclasses keep their own flags of the same name, so each level
        /// guards only its own cleanup.
        /// </summary>
        private bool m_IsDisposed;
        /// <summary>
        /// Multicast list of cleanup callbacks, run in the order they were registered, then
        /// dropped.
        /// </summary>
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe StartActionWrapper(IToolpathLatheThreadMultiStart.IEditableStartAction* pNativeModel)
        {
            // The handle is created before the observer, and Dispose deletes them in the reverse
            // order.
            m_spNativeModel = new StartActionHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new StartActionObserver(m_pModelProxy);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // MethodImplOptions.Synchronized on an instance accessor locks this instance, so
            // concurrent add and remove calls cannot lose a handler when the delegate is combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value); }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying the delegate first means that a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = m_PropertyChanged;
            if (handler != null)
                handler(sender, e);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            // A new PropertyChangedEventArgs is made on each call, with this object as the sender.
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual bool HasErrors
        {
            // Getter-only auto-property that the shown constructor does not set; subclasses may
            // override it.
            get;
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value); }
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
            if (handler != null)
                handler(sender, e);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            // Raised with this object as the sender; nothing in this class calls it.
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public bool IsInvalid
        {
            get;
        }

        string IDataErrorInfo.Error
        {
            // An empty string is the IDataErrorInfo way of saying that the object has no error.
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            // Every property name, including null or unknown names, gets an empty string.
            get { return string.Empty; }
        }

        /// <summary>
        /// These explicit implementations need IViewModelBase to bring in IDataErrorInfo and
        /// INotifyDataErrorInfo, because neither is listed on the class.
        /// </summary>
        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // Returns null instead of an empty sequence, so callers must handle null.
            return null;
        }

        [Browsable(false)]
        public unsafe IToolpathLatheThreadMultiStart.IEditableStartAction* RawNativeModel
        {
            // Returns the pointer held in the handle's record, not m_pModelProxy, although the two
            // start at the same address.
            get { return m_spNativeModel.get(); }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Array.LastIndexOf compares with delegate equality, meaning the same target and
            // method. If DestroyEnterKeyCommandProperty is registered twice by one object, the
            // second call does nothing and the destroyer runs once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseModel()
        {
            if (!m_IsDisposed)
            {
                // The flag is set before the destroyers run, so a repeated or re-entrant Dispose
                // skips them.
                m_IsDisposed = true;
                if (m_PropertyDestroyer != null)
                {
                    // If one destroyer throws, the ones after it in the list do not run; the flag
                    // is already set, so they are not retried, and Dispose still goes on to the
                    // observer and handle.
                    m_PropertyDestroyer();
                }
                // Dropping the list releases the delegates and the targets they hold.
                m_PropertyDestroyer = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nothing is released when disposing is false; subclasses pass false up to this
            // method.
            if (disposing)
            {
                // Free managed objects.
                try
                {
                    ReleaseModel();
                }
                finally
                {
                    try
                    {
                        // The nested finally blocks make the handle's Dispose run even if the
                        // observer's Dispose throws.
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public sealed partial class StartActionValuesObserver : IDisposable
    {
        private unsafe StartActionValuesObserverRecord* pPtr;

        public unsafe StartActionValuesObserver(IObservableModelProxy* proxy)
        {
            // Each values observer makes its own record from the proxy, so the standard and recent
            // observers do not share native state.
            pPtr = (StartActionValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
        }

        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe NativeValueCollection* op_MemberSelection()
        {
            // Reads the value collection pointer from the record's first field; ReleaseObservers
            // passes it to ReleaseValueCollection.
            return *(NativeValueCollection**)pPtr;
        }

        public unsafe void reset()
        {
            NativeMethods.ResetStartActionValuesObserver(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    ///<summary>
    /// Class StartActionEditorBase - view model for the ToolpathLatheThreadMultiStart::IEditableStartAction C++ class
    ///</summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class StartActionEditorBase : StartActionWrapper, IDisposable
    {
        /// <summary>
        /// Guards only ReleaseObservers; it is separate from the m_IsDisposed fields of the base
        /// class and the subclass.
        /// </summary>
        private bool m_IsDisposed;
        private ICommand m_EnterKeyCommand;
        private ICommand m_DeleteCommand;
        private StartAction m_Value;
        private ObservableCollection<StartAction> m_StandardValues;
        private ObservableCollection<StartAction> m_RecentValues;
        /// <summary>
        /// Watches the model's standard values; its pointer goes to ReleaseValueCollection before
        /// its record is deleted.
        /// </summary>
        private readonly StartActionValuesObserver m_spStandardValuesObserver;
        private readonly StartActionValuesObserver m_spRecentValuesObserver;

        /// <summary>
        /// Attaches the standard and recent value observers to the model's proxy. The value
        /// commands have no callbacks here; the host answers them.
        /// </summary>
        protected unsafe StartActionEditorBase(IToolpathLatheThreadMultiStart.IEditableStartAction* pNativeModel) : base(pNativeModel)
        {
            // The base constructor has already run, so m_pModelProxy is set and the model record
            // exists before these observers attach.
            m_spStandardValuesObserver = new StartActionValuesObserver(m_pModelProxy);
            m_spRecentValuesObserver = new StartActionValuesObserver(m_pModelProxy);
            // Both collections start empty and non-null, and they are replaced only through the
            // property setters.
            m_StandardValues = new ObservableCollection<StartAction>();
            m_RecentValues = new ObservableCollection<StartAction>();
            // Registered after the base constructor, so it runs before any destroyer that a
            // subclass constructor adds later.
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        #region StartActionEditorBase properties and methods
        /// <summary>
        /// Subclasses turn a native value into a StartAction and add it to, or remove it from, the
        /// given collection.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(ObservableCollection<StartAction> collection, NativeStartActionValue* spValue);

        protected abstract unsafe void RemoveCollectionValue(ObservableCollection<StartAction> collection, NativeStartActionValue* spValue);

        private unsafe void ReleaseObservers()
        {
            // After the first call the value collections are not released again, so a second
            // Dispose is harmless here.
            if (m_IsDisposed)
                return;
            // Each collection is released before its observer is reset; standard values go first,
            // then recent values.
            NativeMethods.ReleaseValueCollection(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();
            NativeMethods.ReleaseValueCollection(m_spRecentValuesObserver.op_MemberSelection());
            m_spRecentValuesObserver.reset();
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }

        [Category("EditableValue")]
        [DisplayName("EnterKeyCommand")]
        public ICommand EnterKeyCommand
        {
            get { return m_EnterKeyCommand; }
        }

        void DestroyEnterKeyCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = this.m_EnterKeyCommand;
            // The field is cleared before PropertyChanged is raised, so listeners that read
            // EnterKeyCommand get null.
            this.m_EnterKeyCommand = null;
            RaisePropertyChanged("EnterKeyCommand");
            // The old command is disposed only after listeners have been notified, and only if it
            // implements IDisposable.
            if (oldValue is IDisposable)
                ((IDisposable)oldValue).Dispose();
        }

        [Category("EditableValue")]
        public virtual StartAction Value
        {
            get { return m_Value; }
            set
            {
                // Only the backing field changes: no PropertyChanged is raised and nothing is sent
                // to the native model.
                m_Value = value;
            }
        }

        [Category("EditableValue")]
        [DisplayName("DeleteCommand")]
        public ICommand DeleteCommand
        {
            get { return m_DeleteCommand; }
        }

        [Category("EditableValue")]
        public bool IsEnabled
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public bool IsReadOnly
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public bool IsHardLocked
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public bool IsSoftLocked
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public bool HasSyntaxError
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public bool HasValue
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public ObservableCollection<StartAction> StandardValues
        {
            get { return m_StandardValues; }
            // The setter swaps in a new collection without raising PropertyChanged, and it may
            // store null.
            set { m_StandardValues = value; }
        }

        [Category("EditableValue")]
        public bool UseRecentValues
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public bool CanRemoveRecentValues
        {
            get;
            set;
        }

        [Category("EditableValue")]
        public ObservableCollection<StartAction> RecentValues
        {
            get { return m_RecentValues; }
            set { m_RecentValues = value; }
        }

        protected virtual string DebuggerDisplay
        {
            // With the nq specifier the debugger shows the enum's ToString in braces, such as
            // {Name}, or the number when no member matches.
            get { return "{" + Value.ToString() + "}"; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free managed objects.
                try
                {
                    // The value collections are released while the model handle is still held,
                    // because base.Dispose deletes the handle.
                    ReleaseObservers();
                }
                finally
                {
                    try
                    {
                        // This runs the destroyers, deletes the model observer and then the model
                        // record; the value observer records are deleted after it.
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            // The recent values observer is deleted before the standard one; each
                            // step sits in its own finally.
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            m_spStandardValuesObserver.Dispose();
                        }
                    }
                }
            }
            else
            {
                // The non-disposing path skips the value observers and only goes to the base
                // class, which does nothing for false.
                base.Dispose(false);
            }
        }
        #endregion
    }

    ///<summary>
    /// Class AssignableStartActionEditor - view model for the ToolpathLatheThreadMultiStart::IEditableStartAction C++ class
    ///</summary>
    public class AssignableStartActionEditor : StartActionEditorBase
    {
        /// <summary>
        /// Private to this class and set in its Dispose; it has no effect on the base classes'
        /// cleanup.
        /// </summary>
        private bool m_IsDisposed;
        private ICommand m_AssignValueCommand;

        public unsafe AssignableStartActionEditor(IToolpathLatheThreadMultiStart.IEditableStartAction* pNativeModel) : base(pNativeModel)
        {
            // The command takes the enum member's name as a string parameter.
            m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<String>(OnAssignValueCommand);
            // After the base constructor has registered its destroyer, this one runs second during
            // disposal.
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(ObservableCollection<StartAction> collection, NativeStartActionValue* spValue) { collection.Add(*(StartAction*)spValue); }
        /// <summary>
        /// ObservableCollection.Remove takes out only the first equal entry and does nothing if the
        /// value is missing; Add keeps duplicates.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(ObservableCollection<StartAction> collection, NativeStartActionValue* spValue) { collection.Remove(*(StartAction*)spValue); }

        #region <<AssignableStartActionEditor class methods>>
        public override StartAction Value
        {
            // Passes through to the base property, so get and set behave exactly as they do in the
            // base class.
            get { return base.Value; }
            set { base.Value = value; }
        }

        [Browsable(false)]
        [DisplayName("AssignValueCommand")]
        public ICommand AssignValueCommand
        {
            get { return m_AssignValueCommand; }
        }

        void DestroyAssignValueCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = this.m_AssignValueCommand;
            this.m_AssignValueCommand = null;
            // The field is already null when listeners hear of the change, as with
            // EnterKeyCommand.
            RaisePropertyChanged("AssignValueCommand");
            if (oldValue is IDisposable)
                ((IDisposable)oldValue).Dispose();
        }

        void OnAssignValueCommand(String value)
        {
            // Enum.Parse is case-sensitive and also accepts numeric strings. For example, "2"
            // gives (StartAction)2 even if no member has that value. An unknown name throws
            // ArgumentException, and null throws ArgumentNullException.
            Value = (StartAction)Enum.Parse(typeof(StartAction), value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free managed objects.
                try
                {
                    // Only this class's flag is set; all native cleanup happens in base.Dispose.
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    // In a finally block, so the base cleanup runs even if the step above throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }

    public sealed partial class StartPointHandle : IDisposable
    {
        /// <summary>
        /// Record for a start-point model; get() reads its first field as the model pointer.
        /// </summary>
        private unsafe NativeStartPointHandle* pPtr;

        public unsafe StartPointHandle(IToolpathLatheThreadMultiStart.IEditableStartPoint* model)
        {
            // Built from the start-point model viewed as its proxy, the same way as for a start
            // action.
            pPtr = (NativeStartPointHandle*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
        }

        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        /// <summary>
        /// Dispose(false) reaches this method and deletes the record exactly like DestroyPointer.
        /// </summary>
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe IToolpathLatheThreadMultiStart.IEditableStartPoint* get()
        {
            return *(IToolpathLatheThreadMultiStart.IEditableStartPoint**)pPtr;
        }

        public unsafe IToolpathLatheThreadMultiStart.IEditableStartPoint* op_MemberSelection()
        {
            return *(IToolpathLatheThreadMultiStart.IEditableStartPoint**)pPtr;
        }

        public unsafe void reset()
        {
            // Resets the record in place; pPtr keeps its address.
            NativeMethods.ResetStartPoint(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            // Both branches free the record.
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public sealed partial class StartPointObserver : IDisposable
    {
        private unsafe StartPointObserverRecord* pPtr;

        public unsafe StartPointObserver(IObservableModelProxy* proxy)
        {
            // The observer record is made from the proxy only and is deleted by Dispose.
            pPtr = (StartPointObserverRecord*)NativeMethods.NewObserverRecord(proxy);
        }

        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe void reset()
        {
            // The record stays allocated until Dispose.
            NativeMethods.ResetStartPointObserver(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    ///<summary>
    /// Class StartPointWrapper - view model for the ToolpathLatheThreadMultiStart::IEditableStartPoint C++ class
    ///</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class StartPointWrapper : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        /// <summary>
        /// Owns the start-point model record; it is deleted after the observer.
        /// </summary>
        protected readonly StartPointHandle m_spNativeModel;
        /// <summary>
        /// Not owned; it is the model address, used as the proxy for the observer.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly StartPointObserver m_spModelObserver;
        /// <summary>
        /// Stops ReleaseModel from running the destroyers more than once.
        /// </summary>
        private bool m_IsDisposed;
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe StartPointWrapper(IToolpathLatheThreadMultiStart.IEditableStartPoint* pNativeModel)
        {
            // The handle comes first so the model record exists before the observer attaches to
            // the proxy.
            m_spNativeModel = new StartPointHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new StartPointObserver(m_pModelProxy);
        }

        #region StartPointWrapper properties and methods
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized accessors lock this instance while the handler list is changed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value); }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The local copy keeps the call valid if a handler is removed between the check and
            // the invocation.
            PropertyChangedEventHandler handler = m_PropertyChanged;
            if (handler != null)
                handler(sender, e);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual bool HasErrors
        {
            // The shown constructor does not set it, and subclasses may override it.
            get;
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value); }
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
            if (handler != null)
                handler(sender, e);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public bool IsInvalid
        {
            get;
        }

        string IDataErrorInfo.Error
        {
            // An empty string reports no object-level error.
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // Callers get null, not an empty sequence.
            return null;
        }

        [Browsable(false)]
        public unsafe IToolpathLatheThreadMultiStart.IEditableStartPoint* RawNativeModel
        {
            get { return m_spNativeModel.get(); }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Skips a destroyer that is already in the invocation list, so each one runs once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseModel()
        {
            if (!m_IsDisposed)
            {
                // Set before the destroyers run, so a repeated Dispose or one entered from a
                // destroyer does nothing here.
                m_IsDisposed = true;
                if (m_PropertyDestroyer != null)
                {
                    // If a destroyer throws, the later ones are skipped, while Dispose's finally
                    // blocks still delete the observer and the model records.
                    m_PropertyDestroyer();
                }
                m_PropertyDestroyer = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nothing is freed when disposing is false.
            if (disposing)
            {
                // Free managed objects.
                try
                {
                    ReleaseModel();
                }
                finally
                {
                    try
                    {
                        // The observer record goes before the model record; a throw here still
                        // lets the handle's Dispose run.
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
