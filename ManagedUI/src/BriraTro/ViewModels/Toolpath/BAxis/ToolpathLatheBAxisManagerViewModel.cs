/*
 * Exposes a lathe B-axis toolpath dialog as a set of section view models for data binding, most of
 * them built over their own sub-model of the native manager model. The constructor creates every
 * section and registers a destroyer for each, so construction order fixes teardown order: the
 * three dialog commands from DialogViewModelBase2, then the sections from ModalContentStack to
 * ToolDisplay, then the two defaults commands, 28 destroyers in all. Each destroyer clears its
 * field, announces the change and disposes the old object, so after Dispose every property here
 * returns null. Disposal itself is driven through the base classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using ManagedUI.Interop;
using MCCoreBase.ViewModels.Toolpath;

namespace BriraTro.ViewModels.Toolpath.BAxis
{
    public class ToolpathLatheBAxisManagerViewModel : DialogViewModelBase2
    {
        /// <summary>
        /// Private to this level; the base class keeps its own flag, and that is the one that
        /// guards the destroyer chain.
        /// </summary>
        private bool m_IsDisposed;

        private ModalContentBaseViewModelStack m_ModalContentStack;

        private ToolpathLatheCuttingDirectionViewModel m_CuttingDirection;

        private ToolpathAxisCombinationViewModel m_AxisCombination;

        private ToolpathLatheSpindleOriginViewModel m_SpindleOrigin;

        private ToolpathLatheToolOrientationOnMachineViewModel m_ToolOrientationOnMachine;

        private ToolpathLatheToolSelectionViewModel m_ToolSelection;

        private ToolpathLatheToolDataViewModel m_ToolData;

        private ToolpathLatheFeedsAndSpeedsViewModel m_FeedsAndSpeeds;

        private EditableIntViewModel m_MaxSpindleSpeed;

        private ToolpathLatheReferencePointViewModel m_ApproachReferencePoint;

        private ToolpathLatheReferencePointViewModel m_RetractReferencePoint;

        private ToolpathLatheOutputViewModel m_Output;

        private ToolpathCommentViewModel m_OperationComment;

        private ToolpathLatheBAxisGeometryChainViewModel m_GeometryChains;

        private ToolpathLatheStockToLeaveViewModel m_StockToLeave;

        private ToolpathLatheLeadViewModel m_LeadIn;

        private ToolpathLatheLeadViewModel m_LeadOut;

        private ToolpathLatheBAxisBasicMotionControlViewModel m_BasicMotionControl;

        private ToolpathLatheBAxisAdvancedMotionControlViewModel m_AdvancedMotionControl;

        private ToolpathLatheStockClearanceViewModel m_StockClearance;

        private ToolpathLatheBAxisStockRecognitionExpanderViewModel m_BAxisStockRecognitionExpander;

        private ToolpathLatheStockUpdateViewModel m_StockUpdate;

        private ToolpathLatheToolDisplayViewModel m_ToolDisplay;

        private ICommand m_SaveDefaultsCommand;

        private ICommand m_LoadDefaultsCommand;

        /// <summary>
        /// The base constructors have already taken the model handle and attached the observer
        /// before any section is made here; pNativeModel is then read once per section, so it must
        /// point at a live model.
        /// </summary>
        public unsafe ToolpathLatheBAxisManagerViewModel(global::IToolpathLatheBAxisManager* pNativeModel) : base(pNativeModel)
        {
            // Each section is made over its sub-model of the host's model; the host's own sections
            // (modal stack, axis combination, comment) and the plain values hold nothing native.
            m_ModalContentStack = new ModalContentBaseViewModelStack();
            // Registered right after creation, so the stack's destroyer runs fourth, after OK,
            // Cancel and Help.
            RegisterPropertyDestroyer(DestroyModalContentStackProperty);
            m_CuttingDirection = new ToolpathLatheCuttingDirectionViewModel(pNativeModel->CuttingDirection);
            RegisterPropertyDestroyer(DestroyCuttingDirectionProperty);
            m_AxisCombination = new ToolpathAxisCombinationViewModel();
            RegisterPropertyDestroyer(DestroyAxisCombinationProperty);
            m_SpindleOrigin = new ToolpathLatheSpindleOriginViewModel(pNativeModel->SpindleOrigin);
            RegisterPropertyDestroyer(DestroySpindleOriginProperty);
            m_ToolOrientationOnMachine = new ToolpathLatheToolOrientationOnMachineViewModel(pNativeModel->ToolOrientationOnMachine);
            RegisterPropertyDestroyer(DestroyToolOrientationOnMachineProperty);
            m_ToolSelection = new ToolpathLatheToolSelectionViewModel(pNativeModel->ToolSelection);
            RegisterPropertyDestroyer(DestroyToolSelectionProperty);
            m_ToolData = new ToolpathLatheToolDataViewModel(pNativeModel->ToolData);
            RegisterPropertyDestroyer(DestroyToolDataProperty);
            m_FeedsAndSpeeds = new ToolpathLatheFeedsAndSpeedsViewModel(pNativeModel->FeedsAndSpeeds);
            RegisterPropertyDestroyer(DestroyFeedsAndSpeedsProperty);
            m_MaxSpindleSpeed = new EditableIntViewModel();
            RegisterPropertyDestroyer(DestroyMaxSpindleSpeedProperty);
            // Approach and Retract share a type but need separate destroyer methods:
            // RegisterPropertyDestroyer drops a delegate equal to one already in the chain, so one
            // shared method would be registered, and run, only once.
            m_ApproachReferencePoint = new ToolpathLatheReferencePointViewModel(pNativeModel->ApproachReferencePoint);
            RegisterPropertyDestroyer(DestroyApproachReferencePointProperty);
            m_RetractReferencePoint = new ToolpathLatheReferencePointViewModel(pNativeModel->RetractReferencePoint);
            RegisterPropertyDestroyer(DestroyRetractReferencePointProperty);
            m_Output = new ToolpathLatheOutputViewModel(pNativeModel->Output);
            RegisterPropertyDestroyer(DestroyOutputProperty);
            m_OperationComment = new ToolpathCommentViewModel();
            RegisterPropertyDestroyer(DestroyOperationCommentProperty);
            m_GeometryChains = new ToolpathLatheBAxisGeometryChainViewModel(pNativeModel->GeometryChains);
            RegisterPropertyDestroyer(DestroyGeometryChainsProperty);
            m_StockToLeave = new ToolpathLatheStockToLeaveViewModel(pNativeModel->StockToLeave);
            RegisterPropertyDestroyer(DestroyStockToLeaveProperty);
            // LeadIn and LeadOut likewise get distinct destroyers so each section is disposed.
            m_LeadIn = new ToolpathLatheLeadViewModel(pNativeModel->LeadIn);
            RegisterPropertyDestroyer(DestroyLeadInProperty);
            m_LeadOut = new ToolpathLatheLeadViewModel(pNativeModel->LeadOut);
            RegisterPropertyDestroyer(DestroyLeadOutProperty);
            m_BasicMotionControl = new ToolpathLatheBAxisBasicMotionControlViewModel(pNativeModel->BasicMotionControl);
            RegisterPropertyDestroyer(DestroyBasicMotionControlProperty);
            m_AdvancedMotionControl = new ToolpathLatheBAxisAdvancedMotionControlViewModel(pNativeModel->AdvancedMotionControl);
            RegisterPropertyDestroyer(DestroyAdvancedMotionControlProperty);
            m_StockClearance = new ToolpathLatheStockClearanceViewModel(pNativeModel->StockClearance);
            RegisterPropertyDestroyer(DestroyStockClearanceProperty);
            m_BAxisStockRecognitionExpander = new ToolpathLatheBAxisStockRecognitionExpanderViewModel(pNativeModel->BAxisStockRecognitionExpander);
            RegisterPropertyDestroyer(DestroyBAxisStockRecognitionExpanderProperty);
            m_StockUpdate = new ToolpathLatheStockUpdateViewModel(pNativeModel->StockUpdate);
            RegisterPropertyDestroyer(DestroyStockUpdateProperty);
            m_ToolDisplay = new ToolpathLatheToolDisplayViewModel(pNativeModel->ToolDisplay);
            RegisterPropertyDestroyer(DestroyToolDisplayProperty);
            // Saving and loading defaults are answered by the host; only their destroyers run here.
            RegisterPropertyDestroyer(DestroySaveDefaultsCommandProperty);
            RegisterPropertyDestroyer(DestroyLoadDefaultsCommandProperty);
        }

        /// <summary>
        /// Each getter reads its field directly and returns null once that field's destroyer has
        /// run.
        /// </summary>
        public ToolpathLatheCuttingDirectionViewModel CuttingDirection => m_CuttingDirection;
        public ToolpathAxisCombinationViewModel AxisCombination => m_AxisCombination;
        public ToolpathLatheSpindleOriginViewModel SpindleOrigin => m_SpindleOrigin;
        public ToolpathLatheToolOrientationOnMachineViewModel ToolOrientationOnMachine => m_ToolOrientationOnMachine;
        public ToolpathLatheToolSelectionViewModel ToolSelection => m_ToolSelection;
        public ToolpathLatheToolDataViewModel ToolData => m_ToolData;
        public ToolpathLatheFeedsAndSpeedsViewModel FeedsAndSpeeds => m_FeedsAndSpeeds;
        public EditableIntViewModel MaxSpindleSpeed => m_MaxSpindleSpeed;
        public ToolpathLatheReferencePointViewModel ApproachReferencePoint => m_ApproachReferencePoint;
        public ToolpathLatheReferencePointViewModel RetractReferencePoint => m_RetractReferencePoint;
        public ToolpathLatheOutputViewModel Output => m_Output;
        public ToolpathCommentViewModel OperationComment => m_OperationComment;
        public ToolpathLatheBAxisGeometryChainViewModel GeometryChains => m_GeometryChains;
        public ToolpathLatheStockToLeaveViewModel StockToLeave => m_StockToLeave;
        public ToolpathLatheLeadViewModel LeadIn => m_LeadIn;
        public ToolpathLatheLeadViewModel LeadOut => m_LeadOut;
        public ToolpathLatheBAxisBasicMotionControlViewModel BasicMotionControl => m_BasicMotionControl;
        public ToolpathLatheBAxisAdvancedMotionControlViewModel AdvancedMotionControl => m_AdvancedMotionControl;
        public ToolpathLatheStockClearanceViewModel StockClearance => m_StockClearance;
        public ToolpathLatheBAxisStockRecognitionExpanderViewModel BAxisStockRecognitionExpander => m_BAxisStockRecognitionExpander;
        public ToolpathLatheStockUpdateViewModel StockUpdate => m_StockUpdate;
        public ToolpathLatheToolDisplayViewModel ToolDisplay => m_ToolDisplay;

        public ModalContentBaseViewModelStack ModalContentStack
        {
            get { return m_ModalContentStack; }
        }

        /// <summary>
        /// Runs fourth in teardown. Clearing the field before raising the change lets a binding
        /// re-read null rather than the stack that is about to be disposed; the stack is disposed
        /// only if the field was not null.
        /// </summary>
        private void DestroyModalContentStackProperty()
        {
            m_InPropertyDestroyer = true;
            ModalContentBaseViewModelStack stack = m_ModalContentStack;
            m_ModalContentStack = null;
            RaisePropertyChanged("ModalContentStack");
            if (stack != null)
            {
                ((IDisposable)stack).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs fifth. The direct cast throws InvalidCastException if the section does not
        /// implement IDisposable, and a throw here skips every destroyer after it in the chain.
        /// </summary>
        private void DestroyCuttingDirectionProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheCuttingDirectionViewModel viewModel = m_CuttingDirection;
            m_CuttingDirection = null;
            RaisePropertyChanged("CuttingDirection");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs sixth; this section was created with no native sub-model, yet it is disposed the
        /// same way.
        /// </summary>
        private void DestroyAxisCombinationProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathAxisCombinationViewModel viewModel = m_AxisCombination;
            m_AxisCombination = null;
            RaisePropertyChanged("AxisCombination");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs seventh, disposing the section built over the native SpindleOrigin sub-model.
        /// </summary>
        private void DestroySpindleOriginProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheSpindleOriginViewModel viewModel = m_SpindleOrigin;
            m_SpindleOrigin = null;
            RaisePropertyChanged("SpindleOrigin");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs eighth, in the same clear, notify, dispose order.
        /// </summary>
        private void DestroyToolOrientationOnMachineProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheToolOrientationOnMachineViewModel viewModel = m_ToolOrientationOnMachine;
            m_ToolOrientationOnMachine = null;
            RaisePropertyChanged("ToolOrientationOnMachine");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs ninth; PropertyChanged handlers still attached see "ToolSelection" with the getter
        /// already returning null.
        /// </summary>
        private void DestroyToolSelectionProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheToolSelectionViewModel viewModel = m_ToolSelection;
            m_ToolSelection = null;
            RaisePropertyChanged("ToolSelection");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs tenth, right after the tool selection section.
        /// </summary>
        private void DestroyToolDataProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheToolDataViewModel viewModel = m_ToolData;
            m_ToolData = null;
            RaisePropertyChanged("ToolData");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs eleventh, disposing the feeds and speeds section.
        /// </summary>
        private void DestroyFeedsAndSpeedsProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheFeedsAndSpeedsViewModel viewModel = m_FeedsAndSpeeds;
            m_FeedsAndSpeeds = null;
            RaisePropertyChanged("FeedsAndSpeeds");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twelfth; the editable value was created here with no native sub-model.
        /// </summary>
        private void DestroyMaxSpindleSpeedProperty()
        {
            m_InPropertyDestroyer = true;
            EditableIntViewModel viewModel = m_MaxSpindleSpeed;
            m_MaxSpindleSpeed = null;
            RaisePropertyChanged("MaxSpindleSpeed");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs thirteenth; clears only the approach field, leaving the retract section for the
        /// next destroyer.
        /// </summary>
        private void DestroyApproachReferencePointProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheReferencePointViewModel viewModel = m_ApproachReferencePoint;
            m_ApproachReferencePoint = null;
            RaisePropertyChanged("ApproachReferencePoint");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs fourteenth, straight after the approach point destroyer.
        /// </summary>
        private void DestroyRetractReferencePointProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheReferencePointViewModel viewModel = m_RetractReferencePoint;
            m_RetractReferencePoint = null;
            RaisePropertyChanged("RetractReferencePoint");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs fifteenth, disposing the output section.
        /// </summary>
        private void DestroyOutputProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheOutputViewModel viewModel = m_Output;
            m_Output = null;
            RaisePropertyChanged("Output");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs sixteenth; the comment section was created here with no native sub-model.
        /// </summary>
        private void DestroyOperationCommentProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathCommentViewModel viewModel = m_OperationComment;
            m_OperationComment = null;
            RaisePropertyChanged("OperationComment");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs seventeenth, disposing the geometry chain section.
        /// </summary>
        private void DestroyGeometryChainsProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheBAxisGeometryChainViewModel viewModel = m_GeometryChains;
            m_GeometryChains = null;
            RaisePropertyChanged("GeometryChains");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs eighteenth, in the same clear, notify, dispose order.
        /// </summary>
        private void DestroyStockToLeaveProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheStockToLeaveViewModel viewModel = m_StockToLeave;
            m_StockToLeave = null;
            RaisePropertyChanged("StockToLeave");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs nineteenth; touches only m_LeadIn even though LeadOut has the same type.
        /// </summary>
        private void DestroyLeadInProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheLeadViewModel viewModel = m_LeadIn;
            m_LeadIn = null;
            RaisePropertyChanged("LeadIn");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twentieth, straight after the lead-in destroyer.
        /// </summary>
        private void DestroyLeadOutProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheLeadViewModel viewModel = m_LeadOut;
            m_LeadOut = null;
            RaisePropertyChanged("LeadOut");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twenty-first, before the advanced motion control destroyer.
        /// </summary>
        private void DestroyBasicMotionControlProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheBAxisBasicMotionControlViewModel viewModel = m_BasicMotionControl;
            m_BasicMotionControl = null;
            RaisePropertyChanged("BasicMotionControl");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twenty-second.
        /// </summary>
        private void DestroyAdvancedMotionControlProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheBAxisAdvancedMotionControlViewModel viewModel = m_AdvancedMotionControl;
            m_AdvancedMotionControl = null;
            RaisePropertyChanged("AdvancedMotionControl");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twenty-third, disposing the stock clearance section.
        /// </summary>
        private void DestroyStockClearanceProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheStockClearanceViewModel viewModel = m_StockClearance;
            m_StockClearance = null;
            RaisePropertyChanged("StockClearance");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twenty-fourth.
        /// </summary>
        private void DestroyBAxisStockRecognitionExpanderProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheBAxisStockRecognitionExpanderViewModel viewModel = m_BAxisStockRecognitionExpander;
            m_BAxisStockRecognitionExpander = null;
            RaisePropertyChanged("BAxisStockRecognitionExpander");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twenty-fifth.
        /// </summary>
        private void DestroyStockUpdateProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheStockUpdateViewModel viewModel = m_StockUpdate;
            m_StockUpdate = null;
            RaisePropertyChanged("StockUpdate");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs twenty-sixth, the last section destroyer; only the two defaults commands follow.
        /// </summary>
        private void DestroyToolDisplayProperty()
        {
            m_InPropertyDestroyer = true;
            ToolpathLatheToolDisplayViewModel viewModel = m_ToolDisplay;
            m_ToolDisplay = null;
            RaisePropertyChanged("ToolDisplay");
            if (viewModel != null)
            {
                ((IDisposable)viewModel).Dispose();
            }
            GC.KeepAlive(this);
        }

        [DisplayName("SaveDefaultsCommand")]
        public ICommand SaveDefaultsCommand
        {
            get { return m_SaveDefaultsCommand; }
        }

        /// <summary>
        /// Runs twenty-seventh. Unlike the sections, a command is disposed only if it implements
        /// IDisposable, so a command of any other kind is simply dropped.
        /// </summary>
        private void DestroySaveDefaultsCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_SaveDefaultsCommand;
            m_SaveDefaultsCommand = null;
            RaisePropertyChanged("SaveDefaultsCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }

        [DisplayName("LoadDefaultsCommand")]
        public ICommand LoadDefaultsCommand
        {
            get { return m_LoadDefaultsCommand; }
        }

        /// <summary>
        /// Runs twenty-eighth and last in the whole chain.
        /// </summary>
        private void DestroyLoadDefaultsCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_LoadDefaultsCommand;
            m_LoadDefaultsCommand = null;
            RaisePropertyChanged("LoadDefaultsCommand");
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only flags this level; the sections are disposed by their destroyers, which run once the
        /// call reaches the native base's Dispose(true) through DialogViewModelBase2.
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
                    base.Dispose(disposing: true);
                }
            }
            else
            {
                // Finalizer path: no level releases anything, since the base ignores disposing
                // false.
                try
                {
                }
                finally
                {
                    base.Dispose(disposing: false);
                }
            }
        }
    }
}
