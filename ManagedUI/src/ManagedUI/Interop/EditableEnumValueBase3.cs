/*
 * Wraps a host editable feed rate unit in two layers of view model. EditableEnumValueBase3 builds
 * on EditableViewModelBase2. It hangs two value observers off the model proxy, one for standard
 * values and one for recent values, keeps a matching ObservableCollection for each, and exposes
 * the editor flags and commands. Its subclasses decide how a native value pointer becomes a
 * collection entry. EditableFeedRateUnitBase adds a command that takes a string and reads each
 * native value as a FeedRateUnit. Disposal runs from derived to base: each level does its own work
 * and then calls the next base, and the observer handles here are released only after
 * EditableViewModelBase2 has run the property destroyers and dropped the model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using BriraTro.ViewModels.Toolpath;
using NativeLayout;

namespace ManagedUI.Interop
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class EditableEnumValueBase3 : EditableViewModelBase2, IDisposable
    {
        /// <summary>
        /// Guards DoDispose so the observers are detached at most once.
        /// </summary>
        bool m_IsDisposed = false;

        /// <summary>
        /// Each subclass decides how the native value behind spValue maps to a FeedRateUnit;
        /// EditableFeedRateUnitBase reads it in place.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> collection, ObservableValueSharedPtr* spValue);
        protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> collection, ObservableValueSharedPtr* spValue);

        private unsafe void DoDispose()
        {
            if (this.m_IsDisposed)
                return;
            // Detaching uses the pointer returned by op_MemberSelection, so it must happen before
            // reset is called on the same handle.
            global::Module1.DetachValueObserver(this.m_spStandardValuesObserver.op_MemberSelection());
            this.m_spStandardValuesObserver.reset();
            global::Module1.DetachValueObserver(this.m_spRecentValuesObserver.op_MemberSelection());
            this.m_spRecentValuesObserver.reset();
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
            }
        }

        private unsafe void DoFinalize()
        {
        }

        private ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> m_StandardValues;
        private ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> m_RecentValues;

        [DisplayName("EnterKeyCommand")]
        [Category("EditableValue")]
        public ICommand EnterKeyCommand => m_EnterKeyCommand;

        /// <summary>
        /// Runs from the base's DoDispose through the destroyer list. m_EnterKeyCommand is not
        /// assigned anywhere in this class, so this raises the change and then finds nothing to
        /// dispose.
        /// </summary>
        private void DestroyEnterKeyCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            ICommand command = this.m_EnterKeyCommand;
            this.m_EnterKeyCommand = null;
            this.RaisePropertyChanged("EnterKeyCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }
        [Category("EditableValue")]
        [DisplayName("DeleteCommand")]
        public ICommand DeleteCommand => m_DeleteCommand;

        private ICommand m_EnterKeyCommand;
        private ICommand m_DeleteCommand;
        [Category("EditableValue")]
        public virtual ToolpathLatheLeadViewModel.FeedRateUnit Value { get; set; }
        [Category("EditableValue")]
        public bool IsEnabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public bool IsReadOnly { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public bool IsHardLocked { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public bool IsSoftLocked { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public bool HasSyntaxError { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public bool HasValue { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> StandardValues { get => m_StandardValues; set => m_StandardValues = value; }
        [Category("EditableValue")]
        public bool UseRecentValues { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public bool CanRemoveRecentValues { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        [Category("EditableValue")]
        public ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> RecentValues { get => m_RecentValues; set => m_RecentValues = value; }
        /// <summary>
        /// Created in the constructor on the base's model proxy, detached in DoDispose, and
        /// disposed at the end of Dispose(true).
        /// </summary>
        readonly NativeValueObserverHandle m_spStandardValuesObserver;
        readonly NativeValueObserverHandle m_spRecentValuesObserver;

        /// <summary>
        /// Attaches the standard and recent values observers to the model's proxy; Dispose
        /// releases them after the base.
        /// </summary>
        protected unsafe EditableEnumValueBase3(global::IToolpathLatheLead.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
        {
            // m_pModelProxy is already set here because the base constructor runs first.
            this.m_spStandardValuesObserver = new NativeValueObserverHandle(this.m_pModelProxy);
            this.m_spRecentValuesObserver = new NativeValueObserverHandle(this.m_pModelProxy);
            this.m_StandardValues = new ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit>();
            this.m_RecentValues = new ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit>();
            // The enter key command has no callback here; the host's editor answers it.
            this.RegisterPropertyDestroyer(this.DestroyEnterKeyCommandProperty);
        }
        /// <summary>
        /// Wraps Value's ToString in braces. A value named X shows as {X}, and a number that no
        /// member has shows as its digits, for example {7}.
        /// </summary>
        protected virtual string DebuggerDisplay => "{" + this.Value.ToString() + "}";

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    // The return passes through the finally chain below, so on the dispose path
                    // control never reaches DoFinalize or base.Dispose(false).
                    this.DoDispose();
                    return;
                }
                finally
                {
                    // The nested finally blocks make each later release run even when an earlier
                    // one throws. The order is the base first, then the recent observer, then the
                    // standard observer.
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            this.m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                this.m_spStandardValuesObserver.Dispose();
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }

            // Reached only when isDisposing is false.
            try
            {
                this.DoFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public class EditableFeedRateUnitBase : EditableEnumValueBase3
    {
        /// <summary>
        /// This flag belongs to this level; EditableEnumValueBase3 keeps a separate private one.
        /// </summary>
        bool m_IsDisposed = false;

        private unsafe void DoDispose()
        {
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
            }
        }

        private unsafe void DoFinalize()
        {
        }

        /// <summary>
        /// Called from the base destroyer list during DoDispose. Delegates combine in registration
        /// order, so the enter-key destroyer, which the base constructor registers, runs before
        /// this one.
        /// </summary>
        private void DestroyAssignValueCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            ICommand command = this.m_AssignValueCommand;
            this.m_AssignValueCommand = null;
            this.RaisePropertyChanged("AssignValueCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }
        [Browsable(false)]
        [DisplayName("AssignValueCommand")]
        public ICommand AssignValueCommand => m_AssignValueCommand;

        private ICommand m_AssignValueCommand;
        /// <summary>
        /// Overrides the virtual auto-property with its own storage, so reads and writes through
        /// Value do not touch the base's backing field.
        /// </summary>
        public override ToolpathLatheLeadViewModel.FeedRateUnit Value { get; set; }

        public unsafe EditableFeedRateUnitBase(global::IToolpathLatheLead.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
        {
            this.m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(this.OnAssignValueCommand);
            this.RegisterPropertyDestroyer(this.DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> collection, ObservableValueSharedPtr* spValue) { collection.Add(*(ToolpathLatheLeadViewModel.FeedRateUnit*)spValue); }
        /// <summary>
        /// Reads the enum directly from where spValue points. Remove drops the first equal entry
        /// and does nothing when none is present.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.FeedRateUnit> collection, ObservableValueSharedPtr* spValue) { collection.Remove(*(ToolpathLatheLeadViewModel.FeedRateUnit*)spValue); }

        private void OnAssignValueCommand(string value)
        {
            // An empty or whitespace string makes Enum.Parse throw ArgumentException, which
            // reaches the command's caller. A numeric string such as "2" is accepted even when no
            // member has that value.
            this.Value = (ToolpathLatheLeadViewModel.FeedRateUnit)Enum.Parse(this.Value.GetType(), value);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    if (!this.m_IsDisposed)
                    {
                        this.m_IsDisposed = true;
                    }
                }
                finally
                {
                    // This runs in finally so the base chain still releases the observers and the
                    // model if the flag step throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    // Finalization path: this level does nothing of its own, then runs the base's
                    // false branch.
                    base.Dispose(false);
                }
            }
        }
    }
}
