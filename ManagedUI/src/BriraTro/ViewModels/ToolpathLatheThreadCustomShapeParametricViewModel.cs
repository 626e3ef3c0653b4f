#pragma warning disable 1591

namespace BriraTro.ViewModels
{
    
    
    /// <summary>
    /// Parametric custom thread shape view model. It owns editors for name, groove style, major
    /// diameter and pitch, plus one child view model per ShapeStyle. Each is released through a
    /// registered destroyer.
    /// </summary>
    public class ToolpathLatheThreadCustomShapeParametricViewModel : ManagedUI.Interop.ParametricViewModelBase
    {
        
        private bool m_IsDisposed;
        
        /// <summary>
        /// Not assigned anywhere in this class. Its destroyer tolerates null.
        /// </summary>
        private global::System.Windows.Input.ICommand m_EnumDefineGrooveAsCommand;
        
        private global::System.Windows.Input.ICommand m_PreviewCommand;
        
        private ManagedUI.Interop.EditableStringViewModel m_Name;
        
        private global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.EditableShapeStyleViewModel m_DefineGrooveAs;
        
        private ManagedUI.Interop.EditableDoubleViewModel m_MajorDiameter;
        
        private ManagedUI.Interop.EditableDoubleViewModel m_Pitch;
        
        private global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricRopeViewModel m_Rope;
        
        private global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricButtressViewModel m_Buttress;
        
        private global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricSquareViewModel m_Square;
        
        private global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricTrapezoidalViewModel m_Trapezoidal;
        
        public unsafe ToolpathLatheThreadCustomShapeParametricViewModel(global::IToolpathLatheThreadCustomShapeParametric* pNativeModel) : 
                base(pNativeModel)
        {
            this.m_Name = new ManagedUI.Interop.EditableStringViewModel();
            // pNativeModel is dereferenced here and in the child constructors below, so it must
            // not be null.
            this.m_DefineGrooveAs = new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.EditableShapeStyleViewModel(pNativeModel->DefineGrooveAs);
            this.m_MajorDiameter = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_Pitch = new ManagedUI.Interop.EditableDoubleViewModel();
            // A child exists for every shape style from the start, whatever DefineGrooveAs
            // currently holds.
            this.m_Rope = new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricRopeViewModel(pNativeModel->Rope);
            this.m_Buttress = new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricButtressViewModel(pNativeModel->Buttress);
            this.m_Square = new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricSquareViewModel(pNativeModel->Square);
            this.m_Trapezoidal = new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricTrapezoidalViewModel(pNativeModel->Trapezoidal);
            // The groove and preview commands have no callbacks here; the host answers them.
            this.RegisterPropertyDestroyer(this.DestroyEnumDefineGrooveAsCommandProperty);
            // Registration order follows field order. When they run is up to the base class.
            this.RegisterPropertyDestroyer(this.DestroyPreviewCommandProperty);
            this.RegisterPropertyDestroyer(this.DestroyNameProperty);
            this.RegisterPropertyDestroyer(this.DestroyDefineGrooveAsProperty);
            this.RegisterPropertyDestroyer(this.DestroyMajorDiameterProperty);
            this.RegisterPropertyDestroyer(this.DestroyPitchProperty);
            this.RegisterPropertyDestroyer(this.DestroyRopeProperty);
            this.RegisterPropertyDestroyer(this.DestroyButtressProperty);
            this.RegisterPropertyDestroyer(this.DestroySquareProperty);
            this.RegisterPropertyDestroyer(this.DestroyTrapezoidalProperty);
        }
        
        [global::System.ComponentModel.DisplayNameAttribute("EnumDefineGrooveAsCommand")]
        public global::System.Windows.Input.ICommand EnumDefineGrooveAsCommand
        {
            get
            {
                return m_EnumDefineGrooveAsCommand;
            }
        }
        
        private void DestroyEnumDefineGrooveAsCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand previousValue = this.m_EnumDefineGrooveAsCommand;
            this.m_EnumDefineGrooveAsCommand = null;
            this.RaisePropertyChanged("EnumDefineGrooveAsCommand");
            // The as-cast gives null both for a cleared field and for a command that is not
            // IDisposable, so only disposable commands get disposed.
            global::System.IDisposable disposableCommand = previousValue as global::System.IDisposable;
            if ((disposableCommand != null))
            {
                disposableCommand.Dispose();
            }
        }
        
        [global::System.ComponentModel.DisplayNameAttribute("PreviewCommand")]
        public global::System.Windows.Input.ICommand PreviewCommand
        {
            get
            {
                return m_PreviewCommand;
            }
        }
        
        private void DestroyPreviewCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand previousValue = this.m_PreviewCommand;
            this.m_PreviewCommand = null;
            this.RaisePropertyChanged("PreviewCommand");
            global::System.IDisposable disposableCommand = previousValue as global::System.IDisposable;
            if ((disposableCommand != null))
            {
                disposableCommand.Dispose();
            }
        }
        
        public ManagedUI.Interop.EditableStringViewModel Name => m_Name;
        
        private void DestroyNameProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableStringViewModel previousValue = this.m_Name;
            // Cleared before the notice, so a binding that re-reads Name sees null rather than an
            // editor being disposed.
            this.m_Name = null;
            this.RaisePropertyChanged("Name");
            if ((previousValue != null))
            {
                // Disposed only after listeners have been told. A second call finds null and skips
                // this.
                previousValue.Dispose();
            }
        }
        
        public global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.EditableShapeStyleViewModel DefineGrooveAs => m_DefineGrooveAs;
        
        private void DestroyDefineGrooveAsProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.EditableShapeStyleViewModel previousValue = this.m_DefineGrooveAs;
            this.m_DefineGrooveAs = null;
            this.RaisePropertyChanged("DefineGrooveAs");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        public ManagedUI.Interop.EditableDoubleViewModel MajorDiameter => m_MajorDiameter;
        
        private void DestroyMajorDiameterProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel previousValue = this.m_MajorDiameter;
            this.m_MajorDiameter = null;
            this.RaisePropertyChanged("MajorDiameter");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        public ManagedUI.Interop.EditableDoubleViewModel Pitch => m_Pitch;
        
        private void DestroyPitchProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel previousValue = this.m_Pitch;
            this.m_Pitch = null;
            this.RaisePropertyChanged("Pitch");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        public global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricRopeViewModel Rope => m_Rope;
        
        private void DestroyRopeProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricRopeViewModel previousValue = this.m_Rope;
            this.m_Rope = null;
            // Listeners learn of the removal before the child's own Dispose(true) runs.
            this.RaisePropertyChanged("Rope");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        public global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricButtressViewModel Buttress => m_Buttress;
        
        private void DestroyButtressProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricButtressViewModel previousValue = this.m_Buttress;
            this.m_Buttress = null;
            this.RaisePropertyChanged("Buttress");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        public global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricSquareViewModel Square => m_Square;
        
        private void DestroySquareProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricSquareViewModel previousValue = this.m_Square;
            this.m_Square = null;
            this.RaisePropertyChanged("Square");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        public global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricTrapezoidalViewModel Trapezoidal => m_Trapezoidal;
        
        private void DestroyTrapezoidalProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricTrapezoidalViewModel previousValue = this.m_Trapezoidal;
            this.m_Trapezoidal = null;
            this.RaisePropertyChanged("Trapezoidal");
            if ((previousValue != null))
            {
                previousValue.Dispose();
            }
        }
        
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // Same pattern as the shape children: the disposing path sets the flag, then base
            // disposal always runs.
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
                // Without this return, the finalizer branch would also run, calling
                // base.Dispose(false) after base.Dispose(true).
                return;
            }
            // The finalizer path touches no managed field, because referenced objects may already
            // have been finalized.
            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }
        
        /// <summary>
        /// Binds the native DefineGrooveAs member to a ShapeStyle editor. Beyond its base class it
        /// adds only its own disposal flag.
        /// </summary>
        public class EditableShapeStyleViewModel : global::ManagedUI.Interop.EditableShapeStyleValueViewModel
        {
            
            private bool m_IsDisposed;
            
            public unsafe EditableShapeStyleViewModel(global::IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* pNativeModel) : 
                    base(pNativeModel)
            {
            }
            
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
        
        /// <summary>
        /// The int base type matters because native values are read into this enum by pointer cast.
        /// Changing a number changes which native value maps to which member. Member names are also
        /// parsed from command text.
        /// </summary>
        public enum ShapeStyle : int
        {
            Rope = 0,
            Buttress = 1,
            Square = 2,
            Trapezoidal = 3,
        }
    }
}
#pragma warning restore 1591
