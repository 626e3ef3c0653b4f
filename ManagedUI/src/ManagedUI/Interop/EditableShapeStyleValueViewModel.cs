#pragma warning disable 1591

namespace ManagedUI.Interop
{
    using BriraTro.ViewModels;
    
    /// <summary>
    /// ShapeStyle editor. It adds an assign-by-text command on top of the editable value base and
    /// converts native values to ShapeStyle.
    /// </summary>
    public class EditableShapeStyleValueViewModel : EditableValueViewModelBase
    {
        
        private bool m_IsDisposed;
        
        private global::System.Windows.Input.ICommand m_AssignValueCommand;
        
        public unsafe EditableShapeStyleValueViewModel(global::IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* pNativeModel) : 
                base(pNativeModel)
        {
            // The command exists from construction on. The registered destroyer clears it and
            // disposes it if it is disposable.
            this.m_AssignValueCommand = new global::CommunityToolkit.Mvvm.Input.RelayCommand<string>(this.OnAssignValueCommand);
            this.RegisterPropertyDestroyer(this.DestroyAssignValueCommandProperty);
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DisplayNameAttribute("AssignValueCommand")]
        public global::System.Windows.Input.ICommand AssignValueCommand
        {
            get
            {
                return m_AssignValueCommand;
            }
        }
        
        private void DestroyAssignValueCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand previousValue = this.m_AssignValueCommand;
            this.m_AssignValueCommand = null;
            this.RaisePropertyChanged("AssignValueCommand");
            global::System.IDisposable disposableCommand = previousValue as global::System.IDisposable;
            if ((disposableCommand != null))
            {
                disposableCommand.Dispose();
            }
        }
        
        /// <summary>
        /// This auto-property has its own storage. On this type, Value never reads or writes the
        /// base class's m_Value.
        /// </summary>
        public override BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle Value
        {
            get;
            set;
        }
        
        private void OnAssignValueCommand(
                    string value)
        {
            // Enum.Parse takes a member name or a number string and is case-sensitive. A null or
            // an unknown name throws, leaving Value unchanged. A number string such as "7" parses
            // even though no member has that number.
            this.Value = ((global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle)(global::System.Enum.Parse(this.Value.GetType(), value)));
        }
        
        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> collection, global::NativeLayout.NativeShapeStyleValue* spValue) { collection.Add(*(global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle*)spValue); }
        
        /// <summary>
        /// Remove drops only the first equal entry and does nothing if the value is absent.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> collection, global::NativeLayout.NativeShapeStyleValue* spValue) { collection.Remove(*(global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle*)spValue); }
        
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!(m_IsDisposed))
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
#pragma warning restore 1591
