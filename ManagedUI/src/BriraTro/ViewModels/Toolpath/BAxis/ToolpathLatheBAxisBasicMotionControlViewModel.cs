/*
 * Wraps a native B-axis basic motion control model and exposes its settings as editors, commands
 * and expander flags for binding. The constructor builds each editor and registers a destroyer for
 * it with the base. Only ToolAngle and ToolAngleControlOption get native sub-models; the other
 * editors start with no native pointer. Each destroyer empties its field, raises PropertyChanged
 * with that property's name, and only then disposes the old object, so the getters return null
 * afterwards. Dispose(true) first removes the stored PropertyChanged handler from
 * DefineToolAxisControlBy and then hands off to the base.
 */
namespace BriraTro.ViewModels.Toolpath.BAxis
{
    using MCCoreBase.ViewModels.Entity;
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    public partial class ToolpathLatheBAxisBasicMotionControlViewModel : global::ManagedUI.Interop.MotionControlViewModelBase
    {
        private bool m_IsDisposed;

        /// <summary>
        /// Members are declared Automatic, Manual, Modified, but their numbers run 1, 0, 2. So
        /// (int)ToolAxisControlMethod.Manual is 0, and Enum.GetValues, which sorts by value,
        /// returns Manual, Automatic, Modified.
        /// </summary>
        public enum ToolAxisControlMethod
        {
            /// <summary>
            /// Manual, not Automatic, is 0, so default(ToolAxisControlMethod) means Manual. The
            /// Value handler compares members by name, so the numbers can stay out of declaration
            /// order.
            /// </summary>
            Automatic = 1,
            Manual = 0,
            /// <summary>
            /// Modified passes neither test in the Value handler. Choosing it collapses every
            /// advanced expander and disables the limits, selection and offset content.
            /// </summary>
            Modified = 2
        }

        /// <summary>
        /// LeadingEdge is 0, so a zero-initialized or default ToolAngleControlMethod reads as
        /// LeadingEdge. TrailingEdge is 1.
        /// </summary>
        public enum ToolAngleControlMethod
        {
            LeadingEdge = 0,
            TrailingEdge = 1
        }

        /// <summary>
        /// Built in the constructor from the native model's ToolAngle member, unlike most editors
        /// here. DestroyToolAngleProperty sets it back to null.
        /// </summary>
        private ToolpathLatheToolAngleViewModel m_ToolAngle;
        /// <summary>
        /// MinToolAngle, MaxToolAngle and ToolOffsetAngle are created with the parameterless
        /// constructor, with no native pointer passed in.
        /// </summary>
        private global::ManagedUI.Interop.EditableDoubleViewModel m_MinToolAngle;
        private global::ManagedUI.Interop.EditableDoubleViewModel m_MaxToolAngle;
        private global::ManagedUI.Interop.EditableDoubleViewModel m_ToolOffsetAngle;
        /// <summary>
        /// Created without a native pointer. The constructor subscribes to its PropertyChanged,
        /// which makes it the only child editor whose events this class listens to.
        /// </summary>
        private EditableToolAxisControlMethodViewModel m_DefineToolAxisControlBy;
        /// <summary>
        /// The getters hand back these command fields unchanged, so a binding sees null whenever a
        /// field is unset, and again after its destroyer runs.
        /// </summary>
        private ICommand m_EditAxisControlVectorCommand;
        /// <summary>
        /// Starts as an empty collection. It is disposed through its own Dispose when its destroyer
        /// runs.
        /// </summary>
        private EntityReferenceViewModelCollection m_ToolAxisControlEntityReferences;
        private ICommand m_ModifySelectionCommand;
        private ICommand m_ReselectAllCommand;
        /// <summary>
        /// Wraps the native ToolAngleControlOption member through the nested
        /// EditableToolAngleControlMethodViewModel declared below.
        /// </summary>
        private EditableToolAngleControlMethodViewModel m_ToolAngleControlOption;
        private global::ManagedUI.Interop.EditableBoolViewModel m_IsToolAngleControlEnabled;
        private global::ManagedUI.Interop.EditableDoubleViewModel m_LeadingEdgeAngle;
        private global::ManagedUI.Interop.EditableDoubleViewModel m_TrailingEdgeAngle;
        private global::ManagedUI.Interop.EditableDoubleViewModel m_FanDistance;
        /// <summary>
        /// Each expander flag is a bool field that the constructor never sets. Every advanced
        /// expander therefore starts closed with its content disabled until something assigns the
        /// flag.
        /// </summary>
        private bool m_ToolAngleLimitsAdvancedExpanderIsExpanded;
        private bool m_ToolAngleLimitsAdvancedExpanderIsContentEnabled;
        private bool m_SelectionAdvancedExpanderIsExpanded;
        private bool m_SelectionAdvancedExpanderIsContentEnabled;
        private bool m_ToolOffsetAngleAdvancedExpanderIsExpanded;
        private bool m_ToolOffsetAngleAdvancedExpanderIsContentEnabled;
        private bool m_ToolAngleControlAdvancedExpanderIsExpanded;
        /// <summary>
        /// This is the handler attached to DefineToolAxisControlBy.PropertyChanged, kept so Dispose
        /// can remove it.
        /// </summary>
        private PropertyChangedEventHandler m_DefineToolAxisControlByValuePropertyChanged;

        /// <summary>
        /// pNativeModel is dereferenced for ToolAngle and ToolAngleControlOption, so it must not be
        /// null. Each editor is created right before its destroyer is registered, so every field
        /// built here has a destroyer.
        /// </summary>
        public unsafe ToolpathLatheBAxisBasicMotionControlViewModel(global::IToolpathLatheBAxisBasicMotionControl* pNativeModel) : base(pNativeModel)
        {
            m_ToolAngle = new ToolpathLatheToolAngleViewModel(pNativeModel->ToolAngle);
            RegisterPropertyDestroyer(DestroyToolAngleProperty);
            m_MinToolAngle = new global::ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyMinToolAngleProperty);
            m_MaxToolAngle = new global::ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyMaxToolAngleProperty);
            m_ToolOffsetAngle = new global::ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyToolOffsetAngleProperty);
            m_DefineToolAxisControlBy = new EditableToolAxisControlMethodViewModel();
            RegisterPropertyDestroyer(DestroyDefineToolAxisControlByProperty);
            m_ToolAxisControlEntityReferences = new EntityReferenceViewModelCollection();
            RegisterPropertyDestroyer(DestroyToolAxisControlEntityReferencesProperty);
            m_ToolAngleControlOption = new EditableToolAngleControlMethodViewModel(pNativeModel->ToolAngleControlOption);
            RegisterPropertyDestroyer(DestroyToolAngleControlOptionProperty);
            m_IsToolAngleControlEnabled = new global::ManagedUI.Interop.EditableBoolViewModel();
            RegisterPropertyDestroyer(DestroyIsToolAngleControlEnabledProperty);
            m_LeadingEdgeAngle = new global::ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyLeadingEdgeAngleProperty);
            m_TrailingEdgeAngle = new global::ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyTrailingEdgeAngleProperty);
            m_FanDistance = new global::ManagedUI.Interop.EditableDoubleViewModel();
            RegisterPropertyDestroyer(DestroyFanDistanceProperty);
            // The selection commands have no callbacks here; the host answers them.
            RegisterPropertyDestroyer(DestroyEditAxisControlVectorCommandProperty);
            RegisterPropertyDestroyer(DestroyModifySelectionCommandProperty);
            RegisterPropertyDestroyer(DestroyReselectAllCommandProperty);
            // Dispose detaches this handler before the destroyers run.
            m_DefineToolAxisControlByValuePropertyChanged = OnDefineToolAxisControlByValuePropertyChanged;
            // The subscription comes after all editors and destroyers are set up. A change raised
            // by this editor before this point never reaches the handler.
            m_DefineToolAxisControlBy.PropertyChanged += m_DefineToolAxisControlByValuePropertyChanged;
        }

        /// <summary>
        /// Called from Dispose when disposing is true, before base.Dispose runs.
        /// </summary>
        private void DetachPropertyChangedHandlers()
        {
            // This goes through the property. If the DefineToolAxisControlBy destroyer has already
            // cleared the field, the handler is not removed here, so this must run before that
            // destroyer.
            if (DefineToolAxisControlBy != null)
            {
                // Passes the same stored delegate that was added in the constructor, so the
                // removal matches the original subscription.
                DefineToolAxisControlBy.PropertyChanged -= m_DefineToolAxisControlByValuePropertyChanged;
            }
        }

        /// <summary>
        /// Returns null once DestroyToolAxisControlEntityReferencesProperty has run, so anything
        /// reading it must handle a null collection.
        /// </summary>
        public EntityReferenceViewModelCollection ToolAxisControlEntityReferences
        {
            get { return m_ToolAxisControlEntityReferences; }
        }

        /// <summary>
        /// Each getter returns its field directly. After the matching destroyer runs it returns
        /// null, and the destroyer announces that with the same property name as a string.
        /// </summary>
        public ToolpathLatheToolAngleViewModel ToolAngle => m_ToolAngle;
        public global::ManagedUI.Interop.EditableDoubleViewModel MinToolAngle => m_MinToolAngle;
        public global::ManagedUI.Interop.EditableDoubleViewModel MaxToolAngle => m_MaxToolAngle;
        public global::ManagedUI.Interop.EditableDoubleViewModel ToolOffsetAngle => m_ToolOffsetAngle;
        public EditableToolAxisControlMethodViewModel DefineToolAxisControlBy => m_DefineToolAxisControlBy;
        public EditableToolAngleControlMethodViewModel ToolAngleControlOption => m_ToolAngleControlOption;
        public global::ManagedUI.Interop.EditableBoolViewModel IsToolAngleControlEnabled => m_IsToolAngleControlEnabled;
        public global::ManagedUI.Interop.EditableDoubleViewModel LeadingEdgeAngle => m_LeadingEdgeAngle;
        public global::ManagedUI.Interop.EditableDoubleViewModel TrailingEdgeAngle => m_TrailingEdgeAngle;
        public global::ManagedUI.Interop.EditableDoubleViewModel FanDistance => m_FanDistance;

        /// <summary>
        /// Invoked by the base through the delegate registered in the constructor. The name passed
        /// to RaisePropertyChanged is a plain string and must match the getter's name for bindings
        /// to refresh.
        /// </summary>
        private void DestroyToolAngleProperty()
        {
            // The order matters: clear the field, tell listeners the property is now null, and
            // only then dispose the old object. The local keeps the old instance reachable so it
            // can still be disposed.
            m_InPropertyDestroyer = true;
            ToolpathLatheToolAngleViewModel property = m_ToolAngle;
            m_ToolAngle = null;
            RaisePropertyChanged("ToolAngle");
            // If this destroyer runs twice, the field is already null the second time. Listeners
            // still get a change notification, but nothing is disposed again.
            if (property != null)
            {
                property.Dispose();
            }
        }

        private void DestroyMinToolAngleProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableDoubleViewModel property = m_MinToolAngle;
            m_MinToolAngle = null;
            RaisePropertyChanged("MinToolAngle");
            if (property != null)
            {
                property.Dispose();
            }
        }

        private void DestroyMaxToolAngleProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableDoubleViewModel property = m_MaxToolAngle;
            m_MaxToolAngle = null;
            RaisePropertyChanged("MaxToolAngle");
            if (property != null)
            {
                property.Dispose();
            }
        }

        private void DestroyToolOffsetAngleProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableDoubleViewModel property = m_ToolOffsetAngle;
            m_ToolOffsetAngle = null;
            RaisePropertyChanged("ToolOffsetAngle");
            if (property != null)
            {
                property.Dispose();
            }
        }

        /// <summary>
        /// Disposing this editor does not remove this class's handler from its PropertyChanged.
        /// That removal happens only in DetachPropertyChangedHandlers.
        /// </summary>
        private void DestroyDefineToolAxisControlByProperty()
        {
            m_InPropertyDestroyer = true;
            EditableToolAxisControlMethodViewModel property = m_DefineToolAxisControlBy;
            m_DefineToolAxisControlBy = null;
            RaisePropertyChanged("DefineToolAxisControlBy");
            if (property != null)
            {
                property.Dispose();
            }
        }

        /// <summary>
        /// Listeners are told the collection property is null before the collection itself is
        /// disposed.
        /// </summary>
        private void DestroyToolAxisControlEntityReferencesProperty()
        {
            m_InPropertyDestroyer = true;
            EntityReferenceViewModelCollection property = m_ToolAxisControlEntityReferences;
            m_ToolAxisControlEntityReferences = null;
            RaisePropertyChanged("ToolAxisControlEntityReferences");
            if (property != null)
            {
                property.Dispose();
            }
        }

        /// <summary>
        /// The object disposed here is the nested EditableToolAngleControlMethodViewModel that
        /// holds the native sub-model passed in by the constructor.
        /// </summary>
        private void DestroyToolAngleControlOptionProperty()
        {
            m_InPropertyDestroyer = true;
            EditableToolAngleControlMethodViewModel property = m_ToolAngleControlOption;
            m_ToolAngleControlOption = null;
            RaisePropertyChanged("ToolAngleControlOption");
            if (property != null)
            {
                property.Dispose();
            }
        }

        /// <summary>
        /// As in every destroyer here, m_InPropertyDestroyer is set on entry and is still true on
        /// return, because none of these methods clears it.
        /// </summary>
        private void DestroyIsToolAngleControlEnabledProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableBoolViewModel property = m_IsToolAngleControlEnabled;
            m_IsToolAngleControlEnabled = null;
            RaisePropertyChanged("IsToolAngleControlEnabled");
            if (property != null)
            {
                property.Dispose();
            }
        }

        private void DestroyLeadingEdgeAngleProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableDoubleViewModel property = m_LeadingEdgeAngle;
            m_LeadingEdgeAngle = null;
            RaisePropertyChanged("LeadingEdgeAngle");
            if (property != null)
            {
                property.Dispose();
            }
        }

        private void DestroyTrailingEdgeAngleProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableDoubleViewModel property = m_TrailingEdgeAngle;
            m_TrailingEdgeAngle = null;
            RaisePropertyChanged("TrailingEdgeAngle");
            if (property != null)
            {
                property.Dispose();
            }
        }

        /// <summary>
        /// Last of the editor destroyers registered in the constructor; the three command
        /// destroyers are registered after it.
        /// </summary>
        private void DestroyFanDistanceProperty()
        {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableDoubleViewModel property = m_FanDistance;
            m_FanDistance = null;
            RaisePropertyChanged("FanDistance");
            if (property != null)
            {
                property.Dispose();
            }
        }

        /// <summary>
        /// The public setter lets the view open or close the expander. A two-way binding that
        /// writes back the current value raises no notification.
        /// </summary>
        public bool ToolAngleLimitsAdvancedExpanderIsExpanded
        {
            get { return m_ToolAngleLimitsAdvancedExpanderIsExpanded; }
            set
            {
                // The equality guard raises a notification only on a real change. That lets the
                // mode handler assign every expander on each Value change without repeating
                // notifications.
                if (m_ToolAngleLimitsAdvancedExpanderIsExpanded != value)
                {
                    m_ToolAngleLimitsAdvancedExpanderIsExpanded = value;

                    RaisePropertyChanged("ToolAngleLimitsAdvancedExpanderIsExpanded");
                }
            }
        }

        /// <summary>
        /// Example: with the flag false, assigning false raises nothing. Assigning true stores it
        /// and raises exactly one ToolAngleLimitsAdvancedExpanderIsContentEnabled notification.
        /// </summary>
        public bool ToolAngleLimitsAdvancedExpanderIsContentEnabled
        {
            get { return m_ToolAngleLimitsAdvancedExpanderIsContentEnabled; }
            // Private set: content enablement follows the selected mode, not the view.
            private set
            {
                if (m_ToolAngleLimitsAdvancedExpanderIsContentEnabled != value)
                {
                    m_ToolAngleLimitsAdvancedExpanderIsContentEnabled = value;

                    RaisePropertyChanged("ToolAngleLimitsAdvancedExpanderIsContentEnabled");
                }
            }
        }

        public bool SelectionAdvancedExpanderIsExpanded
        {
            get { return m_SelectionAdvancedExpanderIsExpanded; }
            set
            {
                if (m_SelectionAdvancedExpanderIsExpanded != value)
                {
                    m_SelectionAdvancedExpanderIsExpanded = value;

                    RaisePropertyChanged("SelectionAdvancedExpanderIsExpanded");
                }
            }
        }

        /// <summary>
        /// Same change-only guard and private setter as the tool angle limits content flag.
        /// </summary>
        public bool SelectionAdvancedExpanderIsContentEnabled
        {
            get { return m_SelectionAdvancedExpanderIsContentEnabled; }
            private set
            {
                if (m_SelectionAdvancedExpanderIsContentEnabled != value)
                {
                    m_SelectionAdvancedExpanderIsContentEnabled = value;

                    RaisePropertyChanged("SelectionAdvancedExpanderIsContentEnabled");
                }
            }
        }

        public bool ToolOffsetAngleAdvancedExpanderIsExpanded
        {
            get { return m_ToolOffsetAngleAdvancedExpanderIsExpanded; }
            set
            {
                if (m_ToolOffsetAngleAdvancedExpanderIsExpanded != value)
                {
                    m_ToolOffsetAngleAdvancedExpanderIsExpanded = value;

                    RaisePropertyChanged("ToolOffsetAngleAdvancedExpanderIsExpanded");
                }
            }
        }

        /// <summary>
        /// The notification name must match the property name exactly, since bindings look it up by
        /// string.
        /// </summary>
        public bool ToolOffsetAngleAdvancedExpanderIsContentEnabled
        {
            get { return m_ToolOffsetAngleAdvancedExpanderIsContentEnabled; }
            private set
            {
                if (m_ToolOffsetAngleAdvancedExpanderIsContentEnabled != value)
                {
                    m_ToolOffsetAngleAdvancedExpanderIsContentEnabled = value;

                    RaisePropertyChanged("ToolOffsetAngleAdvancedExpanderIsContentEnabled");
                }
            }
        }

        /// <summary>
        /// There is no ContentEnabled counterpart. This expander opens for Automatic, but its
        /// content stays enabled in every mode.
        /// </summary>
        public bool ToolAngleControlAdvancedExpanderIsExpanded
        {
            get { return m_ToolAngleControlAdvancedExpanderIsExpanded; }
            set
            {
                if (m_ToolAngleControlAdvancedExpanderIsExpanded != value)
                {
                    m_ToolAngleControlAdvancedExpanderIsExpanded = value;

                    RaisePropertyChanged("ToolAngleControlAdvancedExpanderIsExpanded");
                }
            }
        }

        /// <summary>
        /// DisplayName only repeats the property name as attribute metadata; binding paths still
        /// use the property name itself.
        /// </summary>
        [DisplayName("EditAxisControlVectorCommand")]
        public ICommand EditAxisControlVectorCommand
        {
            get { return m_EditAxisControlVectorCommand; }
        }

        /// <summary>
        /// ICommand need not implement IDisposable, so only commands that do are disposed. The
        /// clear, notify, then dispose order matches the other destroyers.
        /// </summary>
        private void DestroyEditAxisControlVectorCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_EditAxisControlVectorCommand;
            m_EditAxisControlVectorCommand = null;
            RaisePropertyChanged("EditAxisControlVectorCommand");
            // The as cast also gives null when the field is null, so a missing command and a
            // non-disposable command are both skipped by the same test.
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        [DisplayName("ModifySelectionCommand")]
        public ICommand ModifySelectionCommand
        {
            get { return m_ModifySelectionCommand; }
        }

        private void DestroyModifySelectionCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_ModifySelectionCommand;
            m_ModifySelectionCommand = null;
            RaisePropertyChanged("ModifySelectionCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        [DisplayName("ReselectAllCommand")]
        public ICommand ReselectAllCommand
        {
            get { return m_ReselectAllCommand; }
        }

        /// <summary>
        /// Same clear, notify, dispose-if-IDisposable sequence as the other two command destroyers;
        /// only the field and the name differ.
        /// </summary>
        private void DestroyReselectAllCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_ReselectAllCommand;
            m_ReselectAllCommand = null;
            RaisePropertyChanged("ReselectAllCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Dispose sets a once-only flag and calls the base in a finally, so base cleanup runs even
        /// if this override throws. Repeat calls still reach the base.
        /// </summary>
        public class EditableToolAxisControlMethodViewModel : global::ManagedUI.Interop.EditableEnumViewModel4
        {
            private bool m_IsDisposed;

            [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected override void Dispose(bool disposing)
            {
                try
                {
                    // With disposing false, the flag is left unchanged and only the base call in
                    // the finally runs.
                    if (disposing)
                    {
                        if (!m_IsDisposed)
                        {
                            m_IsDisposed = true;
                        }

                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Same dispose pattern as EditableToolAxisControlMethodViewModel.
        /// </summary>
        public class EditableToolAngleControlMethodViewModel : global::ManagedUI.Interop.ToolAngleAssignableValue
        {
            private bool m_IsDisposed;

            /// <summary>
            /// Passes the native sub-model straight to ToolAngleAssignableValue; this class keeps
            /// no pointer of its own.
            /// </summary>
            public unsafe EditableToolAngleControlMethodViewModel(global::IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* pNativeModel)
                : base(pNativeModel)
            {
            }

            [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing)
                    {
                        if (!m_IsDisposed)
                        {
                            m_IsDisposed = true;
                        }

                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal. The base Dispose runs in the
            // finally either way.
            try
            {
                if (disposing)
                {
                    // Running before base.Dispose means the handler is removed while
                    // DefineToolAxisControlBy still returns the editor, so the null check in
                    // DetachPropertyChangedHandlers passes.
                    DetachPropertyChangedHandlers();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
