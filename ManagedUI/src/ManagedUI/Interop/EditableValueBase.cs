/*
 * Holds the editable state behind a combobox of predefined values: the current value, lock and
 * error flags, and two observable lists of standard and recent values. The constructor wraps the
 * model proxy in two observer handles and creates the empty lists. Subclasses add and remove
 * entries through AddCollectionValue and RemoveCollectionValue, which take the target list as a
 * parameter. Disposal first detaches and resets both observers, then runs the base chain, and only
 * then disposes the two handles. Each step sits in a finally, so a failure in an earlier step
 * still lets the later ones run.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using BriraTro.ViewModels;

namespace ManagedUI.Interop
{
    /// <summary>
    /// Contains a combobox of predefined values and an entry that
    /// description an arbitrary value which should not exist in 
    /// the predefined value set but may have been the default
    /// value for newly inserted toolpath statements.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class EditableValueBase :
        EditableTurretIndexViewModelBase, IDisposable
    {
        #region fields

        /// <summary>
        /// Gates ReleaseValueObservers so the observers are detached only once.
        /// </summary>
        private bool              m_IsDisposed;
        private ICommand          m_EnterKeyCommand;
        private ICommand          m_DeleteCommand;
        private ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition m_Value;
        private ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> m_StandardValues;
        private ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> m_RecentValues;
        /// <summary>
        /// Readonly handles set in the constructor. ReleaseValueObservers detaches and resets them,
        /// and Dispose disposes them after the base chain has run.
        /// </summary>
        private readonly InteropModelNativeHandle
            m_spStandardValuesObserver;

        private readonly InteropModelNativeHandle
            m_spRecentValuesObserver;

        #endregion //fields

        /// <summary>
        /// Attaches an observer for the standard and for the recent values to the host's editable
        /// value; Dispose detaches both.
        /// </summary>
        protected unsafe EditableValueBase(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* pNativeModel)
            : base(pNativeModel)
        {
            // Both handles wrap m_pModelProxy. The base constructor runs before this body, so the
            // proxy is already set when it is read here.
            m_spStandardValuesObserver = new InteropModelNativeHandle(m_pModelProxy);
            m_spRecentValuesObserver = new InteropModelNativeHandle(m_pModelProxy);
            // Both lists start empty; entries arrive only through the subclass's
            // AddCollectionValue.
            m_StandardValues = new ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition>();
            m_RecentValues = new ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition>();
            // Registers teardown for the Enter key command with the base class.
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        #region destruction

        /// <summary>
        /// Returns early once the flag is set, so a second Dispose does not detach again. In each
        /// pair, the pointer from op_MemberSelection is read and detached before reset clears the
        /// handle; swapping the two calls would detach whatever reset leaves behind.
        /// </summary>
        private unsafe void ReleaseValueObservers()
        {
            if (m_IsDisposed)
                return;
            NativeModule.DetachObserver(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();
            NativeModule.DetachObserver(m_spRecentValuesObserver.op_MemberSelection());
            m_spRecentValuesObserver.reset();

            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }

        private void OnDisposed()
        {
        }

        #endregion //destruction

        #region commands
        [Category("EditableValue")]
        [DisplayName("EnterKeyCommand")]
        public ICommand EnterKeyCommand => m_EnterKeyCommand;

        /// <summary>
        /// Clears, announces, then disposes, the same sequence as the other property destroyers.
        /// </summary>
        private void DestroyEnterKeyCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_EnterKeyCommand;
            m_EnterKeyCommand = null;
            RaisePropertyChanged("EnterKeyCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        [Category("EditableValue")]
        [DisplayName("DeleteCommand")]
        public ICommand DeleteCommand => m_DeleteCommand;

        #endregion //commands

        #region user api impl
        /// <summary>
        /// A plain stored value here; EditableEnumValue replaces it with its own storage.
        /// </summary>
        [Category("EditableValue")]
        public virtual ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition Value 
        {
            get => m_Value;
            set => m_Value = value;
        }
        [Category("EditableValue")]
        public bool                    IsEnabled { get; set; }
        [Category("EditableValue")]
        public bool                    IsReadOnly { get; set; }
        [Category("EditableValue")]
        public bool                    IsHardLocked { get; set; }
        [Category("EditableValue")]
        public bool                    IsSoftLocked { get; set; }
        [Category("EditableValue")]
        public bool                    HasSyntaxError { get; set; }
        [Category("EditableValue")]
        public bool                    HasValue { get; set; }
        /// <summary>
        /// Starts as the empty list created in the constructor; the setter replaces the whole list
        /// object.
        /// </summary>
        [Category("EditableValue")]
        public ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> StandardValues
        {
            get => m_StandardValues;
            set => m_StandardValues = value;
        }

        [Category("EditableValue")]
        public bool UseRecentValues { get; set; }
        [Category("EditableValue")]
        public bool CanRemoveRecentValues { get; set; }

        /// <summary>
        /// Implemented by subclasses to turn one native value into a list entry. The list is passed
        /// in, so one implementation serves both StandardValues and RecentValues.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> collection,
            NativeLayout.NativeTurretIndexPositionValue* spValue);

        protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> collection,
            NativeLayout.NativeTurretIndexPositionValue* spValue);

        [Category("EditableValue")]
        public ObservableCollection<ToolpathLatheTurretIndexPositionViewModel.TurretIndexPosition> RecentValues
        {
            get => m_RecentValues;
            set => m_RecentValues = value;
        }

        #endregion //user api impl

        #region debugger    display
        /// <summary>
        /// Wraps the virtual Value in braces, so a value of Right shows as {Right}; the nq in the
        /// attribute keeps the debugger from adding quotes.
        /// </summary>
        protected virtual string DebuggerDisplay
        {
            get
            {
                string display = "{" + Value.ToString() + "}";
                GC.KeepAlive(this);
                return display;
            }
        }
        #endregion //debugger    display

        #region IDisposable impl
        /// <summary>
        /// Detaching comes first, before the base chain runs its own teardown. The handles
        /// themselves are disposed last, recent before standard. Dispose(false) touches no handle
        /// and only chains to the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseValueObservers();
                }
                finally //continue destructor chain
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                m_spStandardValuesObserver.Dispose();
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }
            else
            {
                try
                {
                }
                finally //continue destructor chain
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion //IDisposable impl
    }
}
