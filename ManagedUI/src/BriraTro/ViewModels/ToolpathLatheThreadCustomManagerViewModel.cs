/*
 * Exposes a custom lathe-thread operation dialog to the view as a tree of section view models,
 * most of them built over matching sub-models of one native model. The constructor makes each
 * section and plain value, then registers one destroyer per member with the base class. Each
 * destroyer empties its field, tells bindings the property changed, and only then disposes the old
 * object. The class also keeps the state of the add-category and add-preset forms, and works out
 * two coolant visibilities from two flags. Two commands have callbacks in this class; the other
 * command fields are only read and destroyed here.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using ManagedUI.Interop;
using MCCoreBase.ViewModels.Toolpath;

namespace BriraTro.ViewModels;

/// <inheritdoc />
public partial class ToolpathLatheThreadCustomManagerViewModel : DialogViewModel
{
    /// <summary>
    /// Set on the first Dispose(true) call, so later disposing calls skip the guarded block. It
    /// does not stop the base Dispose from running again.
    /// </summary>
    private bool m_IsDisposed;
    /// <summary>
    /// Command fields. The constructor assigns only the cancel-add-category and launch-add-preset
    /// commands, so the others stay null after construction unless something else in the class
    /// assigns them. Their getters return whatever the field holds, including null.
    /// </summary>
    private ICommand m_SaveDefaultsCommand;
    private ICommand m_LoadDefaultsCommand;
    private ICommand m_AddCategoryCommand;
    private ICommand m_CancelAddCategoryCommand;
    private ICommand m_EditCategoryCommand;
    private ICommand m_DeleteCategoryCommand;
    private ICommand m_LaunchAddPresetCommand;
    private ICommand m_AddPresetCommand;
    /// <summary>
    /// Section fields, one per bound property. Each one is paired with a registered destroyer that
    /// sets it back to null, so any getter here can return null once its destroyer has run.
    /// </summary>
    private ModalContentBaseViewModelStack m_ModalContentStack;
    private ToolpathLatheHomePositionViewModel m_HomePosition;
    private ToolpathLatheReferencePointViewModel m_ApproachReferencePoint;
    private ToolpathLatheReferencePointViewModel m_RetractReferencePoint;
    private ToolpathLatheOutputViewModel m_Output;
    private ToolpathCommentViewModel m_OperationComment;
    private ToolpathAxisCombinationViewModel m_AxisCombination;
    private ToolpathLatheSpindleOriginViewModel m_SpindleOrigin;
    private ToolpathLatheToolAngleViewModel m_ToolAngle;
    private ToolpathLatheToolOrientationOnMachineViewModel m_ToolOrientationOnMachine;
    private ToolpathLatheCuttingDirectionViewModel m_CuttingDirection;
    private ToolpathLatheTurretIndexPositionViewModel m_TurretIndexPosition;
    private ToolpathLatheToolSelectionViewModel m_ToolSelection;
    private ToolpathLatheToolDataViewModel m_ToolData;
    private CoolantReferenceViewModelCollection m_Coolant;
    private ToolpathCannedTextViewModel m_CannedTextCoolant;
    private ToolpathLatheThreadShapeTypeViewModel m_ShapeType;
    private ShapeCategoryCollection m_ShapeCategories;
    /// <summary>
    /// Starts null because the constructor never sets it. It changes only through the
    /// SelectedCategory setter, and no destroyer here disposes it.
    /// </summary>
    private ToolpathLatheThreadCustomShapeParametricCategoryViewModel m_SelectedCategory;
    private ToolpathLatheThreadOrientationViewModel m_ThreadOrientation;
    private EditableBoolViewModel m_CrossCenterLineCut;
    private ToolpathLatheThreadCustomShapeParametricViewModel m_ParametricShape;
    private ToolpathLatheThreadCustomShapeChainViewModel m_ChainShape;
    private ToolpathLatheThreadCustomRoughMotionControlViewModel m_RoughMotionControl;
    private ToolpathLatheThreadCustomFinishMotionControlViewModel m_FinishMotionControl;
    private ToolpathLatheThreadAccelerationClearanceViewModel m_AccelerationClearance;
    private ToolpathLatheThreadOvercutViewModel m_Overcut;
    private ToolpathLatheThreadAllowanceViewModel m_ThreadAllowance;
    private ToolpathLatheThreadParametersViewModel m_ThreadParameters;
    private ToolpathLatheThreadMultiStartViewModel m_MultiStart;
    private ToolpathLatheThreadRetractMotionViewModel m_RetractMotion;
    private ToolpathLatheThreadCustomToolCheckPositionViewModel m_ToolCheckPosition;
    private ToolpathLatheThreadCustomConditionsViewModel m_Conditions;
    private ToolpathCommentViewModel m_ToolInspectionComment;
    private ToolpathLatheStockClearanceViewModel m_StockClearance;
    private ToolpathLatheStockUpdateViewModel m_StockUpdate;
    private ToolpathCannedTextViewModel m_CannedText;
    private MiscellaneousValuesOptionsViewModel m_MiscellaneousValuesOptions;
    private MiscellaneousIntegerViewModelCollection m_MiscellaneousIntegers;
    private MiscellaneousRealViewModelCollection m_MiscellaneousReals;
    private ToolpathLatheToolDisplayViewModel m_ToolDisplay;
    /// <summary>
    /// State of the add-category and add-preset forms. These are plain managed values with no
    /// native side, so they get no destroyers.
    /// </summary>
    private string m_AddCategoryName;
    private int m_AddPresetCategoryIndex;
    private bool m_IsAddCategoryPopupOpen;
    private string m_AddPresetName;
    /// <summary>
    /// Starts at 0 because the constructor never sets it. Among the methods shown, only the cancel
    /// callback writes it, setting it to -1. It is a bare field, so changing it raises no
    /// notification.
    /// </summary>
    private int m_EditingCategoryIndex;
    /// <summary>
    /// A value of -1 means no category is selected. The launch-add-preset callback copies this
    /// index only when it is zero or more.
    /// </summary>
    private int m_SelectedCategoryIndex;
    /// <summary>
    /// Both coolant flags are read once from the native model when the view model is built. After
    /// that they change only through their setters, which also refresh the two coolant
    /// visibilities.
    /// </summary>
    private bool m_IsMillTurnMachine;
    private bool m_IsUsingCoolantFromPost;

    /// <summary>
    /// Each section is made and then its destroyer is registered right away, so every member that
    /// exists has a matching cleanup. The order of the destroyer registrations follows the order of
    /// the fields.
    /// </summary>
    public unsafe ToolpathLatheThreadCustomManagerViewModel(IToolpathLatheThreadCustomManager* pNativeModel) : base(pNativeModel)
    {
        // Only the commands whose callbacks this view model holds are made; the host answers the
        // others.
        RegisterPropertyDestroyer(DestroySaveDefaultsCommandProperty);
        RegisterPropertyDestroyer(DestroyLoadDefaultsCommandProperty);
        RegisterPropertyDestroyer(DestroyAddCategoryCommandProperty);
        // The toolkit RelayCommand wraps the private callback. It has no can-execute predicate, so
        // it is always enabled.
        m_CancelAddCategoryCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(OnCancelAddCategoryCommand);
        RegisterPropertyDestroyer(DestroyCancelAddCategoryCommandProperty);
        RegisterPropertyDestroyer(DestroyEditCategoryCommandProperty);
        RegisterPropertyDestroyer(DestroyDeleteCategoryCommandProperty);
        // CanLaunchAddPresetCommand is passed as the predicate. The toolkit RelayCommand asks it
        // again only when NotifyCanExecuteChanged is called on the command, so a change in the
        // category count does not re-enable the command by itself.
        m_LaunchAddPresetCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(OnLaunchAddPresetCommand, CanLaunchAddPresetCommand);
        RegisterPropertyDestroyer(DestroyLaunchAddPresetCommandProperty);
        RegisterPropertyDestroyer(DestroyAddPresetCommandProperty);
        // Each section is made over its sub-model of the host's model; the host's own sections and
        // the plain values hold nothing native.
        m_ModalContentStack = new ModalContentBaseViewModelStack();
        RegisterPropertyDestroyer(DestroyModalContentStackProperty);
        // Dereferencing the native pointer needs the unsafe context of this constructor. Each
        // section gets the matching member of the host's model, not a copy made here.
        m_HomePosition = new ToolpathLatheHomePositionViewModel(pNativeModel->HomePosition);
        RegisterPropertyDestroyer(DestroyHomePositionProperty);
        m_ApproachReferencePoint = new ToolpathLatheReferencePointViewModel(pNativeModel->ApproachReferencePoint);
        RegisterPropertyDestroyer(DestroyApproachReferencePointProperty);
        m_RetractReferencePoint = new ToolpathLatheReferencePointViewModel(pNativeModel->RetractReferencePoint);
        RegisterPropertyDestroyer(DestroyRetractReferencePointProperty);
        m_Output = new ToolpathLatheOutputViewModel(pNativeModel->Output);
        RegisterPropertyDestroyer(DestroyOutputProperty);
        m_OperationComment = new ToolpathCommentViewModel();
        RegisterPropertyDestroyer(DestroyOperationCommentProperty);
        m_AxisCombination = new ToolpathAxisCombinationViewModel();
        RegisterPropertyDestroyer(DestroyAxisCombinationProperty);
        m_SpindleOrigin = new ToolpathLatheSpindleOriginViewModel(pNativeModel->SpindleOrigin);
        RegisterPropertyDestroyer(DestroySpindleOriginProperty);
        m_ToolAngle = new ToolpathLatheToolAngleViewModel(pNativeModel->ToolAngle);
        RegisterPropertyDestroyer(DestroyToolAngleProperty);
        m_ToolOrientationOnMachine = new ToolpathLatheToolOrientationOnMachineViewModel(pNativeModel->ToolOrientationOnMachine);
        RegisterPropertyDestroyer(DestroyToolOrientationOnMachineProperty);
        m_CuttingDirection = new ToolpathLatheCuttingDirectionViewModel(pNativeModel->CuttingDirection);
        RegisterPropertyDestroyer(DestroyCuttingDirectionProperty);
        m_TurretIndexPosition = new ToolpathLatheTurretIndexPositionViewModel(pNativeModel->TurretIndexPosition);
        RegisterPropertyDestroyer(DestroyTurretIndexPositionProperty);
        m_ToolSelection = new ToolpathLatheToolSelectionViewModel(pNativeModel->ToolSelection);
        RegisterPropertyDestroyer(DestroyToolSelectionProperty);
        m_ToolData = new ToolpathLatheToolDataViewModel(pNativeModel->ToolData);
        RegisterPropertyDestroyer(DestroyToolDataProperty);
        m_Coolant = new CoolantReferenceViewModelCollection();
        RegisterPropertyDestroyer(DestroyCoolantProperty);
        m_CannedTextCoolant = new ToolpathCannedTextViewModel();
        RegisterPropertyDestroyer(DestroyCannedTextCoolantProperty);
        m_ShapeType = new ToolpathLatheThreadShapeTypeViewModel(pNativeModel->ShapeType);
        RegisterPropertyDestroyer(DestroyShapeTypeProperty);
        // The category collection is filled through a ref to its field, so the field is assigned
        // inside that call and not by an expression here.
        CreateCategoryCollection(ref m_ShapeCategories, pNativeModel->ShapeCategories);
        RegisterPropertyDestroyer(DestroyShapeCategoriesProperty);
        m_ThreadOrientation = new ToolpathLatheThreadOrientationViewModel(pNativeModel->ThreadOrientation);
        RegisterPropertyDestroyer(DestroyThreadOrientationProperty);
        m_CrossCenterLineCut = new EditableBoolViewModel();
        RegisterPropertyDestroyer(DestroyCrossCenterLineCutProperty);
        m_ParametricShape = new ToolpathLatheThreadCustomShapeParametricViewModel(pNativeModel->ParametricShape);
        RegisterPropertyDestroyer(DestroyParametricShapeProperty);
        m_ChainShape = new ToolpathLatheThreadCustomShapeChainViewModel(pNativeModel->ChainShape);
        RegisterPropertyDestroyer(DestroyChainShapeProperty);
        m_RoughMotionControl = new ToolpathLatheThreadCustomRoughMotionControlViewModel(pNativeModel->RoughMotionControl);
        RegisterPropertyDestroyer(DestroyRoughMotionControlProperty);
        m_FinishMotionControl = new ToolpathLatheThreadCustomFinishMotionControlViewModel(pNativeModel->FinishMotionControl);
        RegisterPropertyDestroyer(DestroyFinishMotionControlProperty);
        m_AccelerationClearance = new ToolpathLatheThreadAccelerationClearanceViewModel();
        RegisterPropertyDestroyer(DestroyAccelerationClearanceProperty);
        m_Overcut = new ToolpathLatheThreadOvercutViewModel(pNativeModel->Overcut);
        RegisterPropertyDestroyer(DestroyOvercutProperty);
        m_ThreadAllowance = new ToolpathLatheThreadAllowanceViewModel(pNativeModel->ThreadAllowance);
        RegisterPropertyDestroyer(DestroyThreadAllowanceProperty);
        m_ThreadParameters = new ToolpathLatheThreadParametersViewModel(pNativeModel->ThreadParameters);
        RegisterPropertyDestroyer(DestroyThreadParametersProperty);
        m_MultiStart = new ToolpathLatheThreadMultiStartViewModel(pNativeModel->MultiStart);
        RegisterPropertyDestroyer(DestroyMultiStartProperty);
        m_RetractMotion = new ToolpathLatheThreadRetractMotionViewModel(pNativeModel->RetractMotion);
        RegisterPropertyDestroyer(DestroyRetractMotionProperty);
        m_ToolCheckPosition = new ToolpathLatheThreadCustomToolCheckPositionViewModel(pNativeModel->ToolCheckPosition);
        RegisterPropertyDestroyer(DestroyToolCheckPositionProperty);
        m_Conditions = new ToolpathLatheThreadCustomConditionsViewModel(pNativeModel->Conditions);
        RegisterPropertyDestroyer(DestroyConditionsProperty);
        m_ToolInspectionComment = new ToolpathCommentViewModel();
        RegisterPropertyDestroyer(DestroyToolInspectionCommentProperty);
        m_StockClearance = new ToolpathLatheStockClearanceViewModel(pNativeModel->StockClearance);
        RegisterPropertyDestroyer(DestroyStockClearanceProperty);
        m_StockUpdate = new ToolpathLatheStockUpdateViewModel(pNativeModel->StockUpdate);
        RegisterPropertyDestroyer(DestroyStockUpdateProperty);
        m_CannedText = new ToolpathCannedTextViewModel();
        RegisterPropertyDestroyer(DestroyCannedTextProperty);
        m_MiscellaneousValuesOptions = new MiscellaneousValuesOptionsViewModel();
        RegisterPropertyDestroyer(DestroyMiscellaneousValuesOptionsProperty);
        m_MiscellaneousIntegers = new MiscellaneousIntegerViewModelCollection();
        RegisterPropertyDestroyer(DestroyMiscellaneousIntegersProperty);
        m_MiscellaneousReals = new MiscellaneousRealViewModelCollection();
        RegisterPropertyDestroyer(DestroyMiscellaneousRealsProperty);
        m_ToolDisplay = new ToolpathLatheToolDisplayViewModel(pNativeModel->ToolDisplay);
        RegisterPropertyDestroyer(DestroyToolDisplayProperty);
        // The value is set to -1 explicitly because the int default of 0 would read as the first
        // category being selected.
        m_SelectedCategoryIndex = -1;
        // The native flags are integers, and any non-zero value counts as true. Assigning the
        // fields directly, not through the setters, means no PropertyChanged is raised while the
        // object is still being built.
        m_IsMillTurnMachine = pNativeModel->IsMillTurnMachine != 0;
        m_IsUsingCoolantFromPost = pNativeModel->IsUsingCoolantFromPost != 0;
    }

    /// <summary>
    /// These getters just return the fields. After a destroyer has run, the matching property
    /// returns null, so bindings have to accept null.
    /// </summary>
    public ToolpathLatheHomePositionViewModel HomePosition => m_HomePosition;
    public ToolpathLatheReferencePointViewModel ApproachReferencePoint => m_ApproachReferencePoint;
    public ToolpathLatheReferencePointViewModel RetractReferencePoint => m_RetractReferencePoint;
    public ToolpathLatheOutputViewModel Output => m_Output;
    public ToolpathCommentViewModel OperationComment => m_OperationComment;
    public ToolpathAxisCombinationViewModel AxisCombination => m_AxisCombination;
    public ToolpathLatheSpindleOriginViewModel SpindleOrigin => m_SpindleOrigin;
    public ToolpathLatheToolAngleViewModel ToolAngle => m_ToolAngle;
    public ToolpathLatheToolOrientationOnMachineViewModel ToolOrientationOnMachine => m_ToolOrientationOnMachine;
    public ToolpathLatheCuttingDirectionViewModel CuttingDirection => m_CuttingDirection;
    public ToolpathLatheTurretIndexPositionViewModel TurretIndexPosition => m_TurretIndexPosition;
    public ToolpathLatheToolSelectionViewModel ToolSelection => m_ToolSelection;
    public ToolpathLatheToolDataViewModel ToolData => m_ToolData;
    public ToolpathCannedTextViewModel CannedTextCoolant => m_CannedTextCoolant;
    public ToolpathLatheThreadShapeTypeViewModel ShapeType => m_ShapeType;
    public ToolpathLatheThreadOrientationViewModel ThreadOrientation => m_ThreadOrientation;
    public EditableBoolViewModel CrossCenterLineCut => m_CrossCenterLineCut;
    public ToolpathLatheThreadCustomShapeParametricViewModel ParametricShape => m_ParametricShape;
    public ToolpathLatheThreadCustomShapeChainViewModel ChainShape => m_ChainShape;
    public ToolpathLatheThreadCustomRoughMotionControlViewModel RoughMotionControl => m_RoughMotionControl;
    public ToolpathLatheThreadCustomFinishMotionControlViewModel FinishMotionControl => m_FinishMotionControl;
    public ToolpathLatheThreadAccelerationClearanceViewModel AccelerationClearance => m_AccelerationClearance;
    public ToolpathLatheThreadOvercutViewModel Overcut => m_Overcut;
    public ToolpathLatheThreadAllowanceViewModel ThreadAllowance => m_ThreadAllowance;
    public ToolpathLatheThreadParametersViewModel ThreadParameters => m_ThreadParameters;
    public ToolpathLatheThreadMultiStartViewModel MultiStart => m_MultiStart;
    public ToolpathLatheThreadRetractMotionViewModel RetractMotion => m_RetractMotion;
    public ToolpathLatheThreadCustomToolCheckPositionViewModel ToolCheckPosition => m_ToolCheckPosition;
    public ToolpathLatheThreadCustomConditionsViewModel Conditions => m_Conditions;
    public ToolpathCommentViewModel ToolInspectionComment => m_ToolInspectionComment;
    public ToolpathLatheStockClearanceViewModel StockClearance => m_StockClearance;
    public ToolpathLatheStockUpdateViewModel StockUpdate => m_StockUpdate;
    public ToolpathCannedTextViewModel CannedText => m_CannedText;
    public MiscellaneousValuesOptionsViewModel MiscellaneousValuesOptions => m_MiscellaneousValuesOptions;
    public ToolpathLatheToolDisplayViewModel ToolDisplay => m_ToolDisplay;

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // The finally block makes sure the base cleanup runs, including the registered destroyers
        // it may call, whatever happens in the guarded block.
        try
        {
            // The guard is only acted on when disposing, so a finalizer call (disposing false)
            // leaves m_IsDisposed as it is.
            if (disposing && !m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }
        finally
        {
            // The base call runs on every Dispose call, first or not, and in both the disposing
            // and the finalizer paths.
            base.Dispose(disposing);
        }
    }

    #region properties

    /// <summary>
    /// Gets the save defaults command.
    /// </summary>
    [DisplayName("SaveDefaultsCommand")]
    public ICommand SaveDefaultsCommand => m_SaveDefaultsCommand;

    /// <summary>
    /// This follows the same steps as every destroyer below: mark the base flag, take the old
    /// value, empty the field, notify, then dispose the old value.
    /// </summary>
    private void DestroySaveDefaultsCommandProperty()
    {
        // The flag belongs to the base class and is set before the field is touched. This method
        // never clears it.
        m_InPropertyDestroyer = true;

        var item = m_SaveDefaultsCommand;
        // The field is emptied before the notification, so a binding that re-reads the property in
        // response gets null, never an object about to be disposed.
        m_SaveDefaultsCommand = null;
        // The property name string must match the public property, or the binding will not re-read
        // it and keeps the old command.
        RaisePropertyChanged("SaveDefaultsCommand");
        (item as IDisposable)?.Dispose();

        // This keeps the instance reachable until the destroyer finishes, so the finalizer cannot
        // run during the steps above.
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the load defaults command.
    /// </summary>
    [DisplayName("LoadDefaultsCommand")]
    public ICommand LoadDefaultsCommand => m_LoadDefaultsCommand;

    /// <summary>
    /// The load-defaults command is not assigned by the constructor. If the field is still null,
    /// the cast and the conditional call below do nothing.
    /// </summary>
    private void DestroyLoadDefaultsCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_LoadDefaultsCommand;
        m_LoadDefaultsCommand = null;
        RaisePropertyChanged("LoadDefaultsCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the add category command.
    /// </summary>
    [DisplayName("AddCategoryCommand")]
    public ICommand AddCategoryCommand => m_AddCategoryCommand;

    /// <summary>
    /// The add-category command is also null after construction. Its destroyer still raises the
    /// change notification even when there was nothing to dispose.
    /// </summary>
    private void DestroyAddCategoryCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_AddCategoryCommand;
        m_AddCategoryCommand = null;
        RaisePropertyChanged("AddCategoryCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the cancel add category command.
    /// </summary>
    [DisplayName("CancelAddCategoryCommand")]
    public ICommand CancelAddCategoryCommand => m_CancelAddCategoryCommand;

    /// <summary>
    /// This field holds the RelayCommand made in the constructor. It is disposed only if that type
    /// implements IDisposable, because ICommand itself does not.
    /// </summary>
    private void DestroyCancelAddCategoryCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_CancelAddCategoryCommand;
        m_CancelAddCategoryCommand = null;
        RaisePropertyChanged("CancelAddCategoryCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the edit category command.
    /// </summary>
    [DisplayName("EditCategoryCommand")]
    public ICommand EditCategoryCommand => m_EditCategoryCommand;

    private void DestroyEditCategoryCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_EditCategoryCommand;
        m_EditCategoryCommand = null;
        RaisePropertyChanged("EditCategoryCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the delete category command.
    /// </summary>
    [DisplayName("DeleteCategoryCommand")]
    public ICommand DeleteCategoryCommand => m_DeleteCategoryCommand;

    private void DestroyDeleteCategoryCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_DeleteCategoryCommand;
        m_DeleteCategoryCommand = null;
        RaisePropertyChanged("DeleteCategoryCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the launch add preset command.
    /// </summary>
    [DisplayName("LaunchAddPresetCommand")]
    public ICommand LaunchAddPresetCommand => m_LaunchAddPresetCommand;

    /// <summary>
    /// This destroyer releases the second command made in the constructor, the one whose enablement
    /// depends on the category count.
    /// </summary>
    private void DestroyLaunchAddPresetCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_LaunchAddPresetCommand;
        m_LaunchAddPresetCommand = null;
        RaisePropertyChanged("LaunchAddPresetCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the add preset command.
    /// </summary>
    [DisplayName("AddPresetCommand")]
    public ICommand AddPresetCommand => m_AddPresetCommand;

    /// <summary>
    /// The add-preset command is not assigned by the constructor, so here the destroyer mostly
    /// clears a null field and sends out a notification.
    /// </summary>
    private void DestroyAddPresetCommandProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_AddPresetCommand;
        m_AddPresetCommand = null;
        RaisePropertyChanged("AddPresetCommand");
        (item as IDisposable)?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the modal content stack.
    /// </summary>
    public ModalContentBaseViewModelStack ModalContentStack => m_ModalContentStack;

    /// <summary>
    /// The stack is the first member after the commands. From here on the members are typed view
    /// models that are disposed directly.
    /// </summary>
    private void DestroyModalContentStackProperty()
    {
        m_InPropertyDestroyer = true;

        // From here on the fields are typed view models, so they are disposed with a plain
        // conditional call rather than through a cast to IDisposable.
        var item = m_ModalContentStack;
        m_ModalContentStack = null;
        RaisePropertyChanged("ModalContentStack");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The string has to match the HomePosition property that the view binds to.
    /// </summary>
    private void DestroyHomePositionProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_HomePosition;
        m_HomePosition = null;
        // A binding on HomePosition re-reads the property here and gets null before the old
        // section is disposed on the next line.
        RaisePropertyChanged("HomePosition");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyApproachReferencePointProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ApproachReferencePoint;
        m_ApproachReferencePoint = null;
        RaisePropertyChanged("ApproachReferencePoint");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyRetractReferencePointProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_RetractReferencePoint;
        m_RetractReferencePoint = null;
        RaisePropertyChanged("RetractReferencePoint");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Output was built over the native Output sub-model. Disposing it is left to its own Dispose;
    /// this method does not touch the native model directly.
    /// </summary>
    private void DestroyOutputProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_Output;
        m_Output = null;
        RaisePropertyChanged("Output");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The operation comment was made without a native sub-model, yet it is still disposed the same
    /// way as the native-backed sections.
    /// </summary>
    private void DestroyOperationCommentProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_OperationComment;
        m_OperationComment = null;
        RaisePropertyChanged("OperationComment");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The axis combination, made with no native argument, follows the same empty-notify-dispose
    /// order.
    /// </summary>
    private void DestroyAxisCombinationProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_AxisCombination;
        m_AxisCombination = null;
        RaisePropertyChanged("AxisCombination");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroySpindleOriginProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_SpindleOrigin;
        m_SpindleOrigin = null;
        RaisePropertyChanged("SpindleOrigin");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyToolAngleProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolAngle;
        m_ToolAngle = null;
        RaisePropertyChanged("ToolAngle");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyToolOrientationOnMachineProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolOrientationOnMachine;
        m_ToolOrientationOnMachine = null;
        RaisePropertyChanged("ToolOrientationOnMachine");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyCuttingDirectionProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_CuttingDirection;
        m_CuttingDirection = null;
        RaisePropertyChanged("CuttingDirection");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyTurretIndexPositionProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_TurretIndexPosition;
        m_TurretIndexPosition = null;
        RaisePropertyChanged("TurretIndexPosition");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyToolSelectionProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolSelection;
        m_ToolSelection = null;
        RaisePropertyChanged("ToolSelection");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyToolDataProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolData;
        m_ToolData = null;
        RaisePropertyChanged("ToolData");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the coolant.
    /// </summary>
    public CoolantReferenceViewModelCollection Coolant => m_Coolant;

    /// <summary>
    /// The coolant collection as a whole is disposed. What that does to its elements depends on the
    /// collection type.
    /// </summary>
    private void DestroyCoolantProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_Coolant;
        m_Coolant = null;
        RaisePropertyChanged("Coolant");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The coolant canned-text section is separate from the general CannedText section and has its
    /// own destroyer.
    /// </summary>
    private void DestroyCannedTextCoolantProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_CannedTextCoolant;
        m_CannedTextCoolant = null;
        RaisePropertyChanged("CannedTextCoolant");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets or sets whether the machine is a mill-turn machine; its value comes from the host's
    /// model.
    /// </summary>
    public bool IsMillTurnMachine
    {
        get
        {
            return m_IsMillTurnMachine;
        }

        set
        {
            // Equal values return early, so setting the same flag again raises no notifications.
            if (m_IsMillTurnMachine != value)
            {
                m_IsMillTurnMachine = value;
                RaisePropertyChanged("IsMillTurnMachine");
                // Both visibilities depend on the machine and the coolant source.
                RaisePropertyChanged("IsCoolantFromPostVisible");
                // Both computed visibilities are recalculated because each one reads this flag.
                RaisePropertyChanged("IsCannedTextCoolantVisible");
            }
        }
    }

    /// <summary>
    /// Gets or sets whether the coolant comes from the post; its value comes from the host's model.
    /// </summary>
    public bool IsUsingCoolantFromPost
    {
        get
        {
            return m_IsUsingCoolantFromPost;
        }

        set
        {
            if (m_IsUsingCoolantFromPost != value)
            {
                m_IsUsingCoolantFromPost = value;
                RaisePropertyChanged("IsUsingCoolantFromPost");
                // Changing the coolant source flips which of the two coolant panels is shown, so
                // both are announced.
                RaisePropertyChanged("IsCoolantFromPostVisible");
                RaisePropertyChanged("IsCannedTextCoolantVisible");
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether to show the coolant from the post.
    /// </summary>
    public bool IsCoolantFromPostVisible
    {
        get
        {
            // The result is true only when the machine is not mill-turn and coolant comes from the
            // post. For example, mill-turn false and from-post true gives true, while mill-turn
            // true gives false whatever the source is.
            return !IsMillTurnMachine && IsUsingCoolantFromPost;
        }
    }

    /// <summary>
    /// Gets a value indicating whether to show the canned texts.
    /// </summary>
    public bool IsCannedTextCoolantVisible
    {
        get
        {
            // The two visibilities are never true together. With mill-turn false and from-post
            // false, this returns true and the other returns false. With mill-turn true, both are
            // false.
            return !IsMillTurnMachine && !IsUsingCoolantFromPost;
        }
    }

    private void DestroyShapeTypeProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ShapeType;
        m_ShapeType = null;
        RaisePropertyChanged("ShapeType");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the shape categories.
    /// </summary>
    public ShapeCategoryCollection ShapeCategories => m_ShapeCategories;

    /// <summary>
    /// Clearing the categories leaves ShapeCategories null from then on, so later reads of it see
    /// null.
    /// </summary>
    private void DestroyShapeCategoriesProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ShapeCategories;
        m_ShapeCategories = null;
        RaisePropertyChanged("ShapeCategories");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets or sets the index of the selected category; negative when none is selected.
    /// </summary>
    public int SelectedCategoryIndex
    {
        get
        {
            return m_SelectedCategoryIndex;
        }

        set
        {
            // There is no range check, so any int is stored, including values past the end of
            // ShapeCategories or below -1.
            if (m_SelectedCategoryIndex != value)
            {
                m_SelectedCategoryIndex = value;
                RaisePropertyChanged("SelectedCategoryIndex");
            }
        }
    }

    /// <summary>
    /// Gets or sets the selected category.
    /// </summary>
    public ToolpathLatheThreadCustomShapeParametricCategoryViewModel SelectedCategory
    {
        get
        {
            return m_SelectedCategory;
        }

        set
        {
            // The comparison is by reference for this class type, so handing in the same instance
            // again raises nothing.
            if (m_SelectedCategory != value)
            {
                m_SelectedCategory = value;
                RaisePropertyChanged("SelectedCategory");
            }
        }
    }

    /// <summary>
    /// The thread orientation destroyer uses the same order as the others: field, notify, dispose.
    /// </summary>
    private void DestroyThreadOrientationProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ThreadOrientation;
        m_ThreadOrientation = null;
        RaisePropertyChanged("ThreadOrientation");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyCrossCenterLineCutProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_CrossCenterLineCut;
        m_CrossCenterLineCut = null;
        RaisePropertyChanged("CrossCenterLineCut");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The parametric and chain shape sections are cleared separately. After this one runs,
    /// ParametricShape is null, and the launch-add-preset callback reads its Name.
    /// </summary>
    private void DestroyParametricShapeProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ParametricShape;
        m_ParametricShape = null;
        RaisePropertyChanged("ParametricShape");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyChainShapeProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ChainShape;
        m_ChainShape = null;
        RaisePropertyChanged("ChainShape");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The rough and finish motion control sections each own their own native sub-model, so each
    /// has its own destroyer.
    /// </summary>
    private void DestroyRoughMotionControlProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_RoughMotionControl;
        m_RoughMotionControl = null;
        RaisePropertyChanged("RoughMotionControl");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyFinishMotionControlProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_FinishMotionControl;
        m_FinishMotionControl = null;
        RaisePropertyChanged("FinishMotionControl");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The acceleration clearance section was made without a native sub-model, yet it is destroyed
    /// like the native-backed ones.
    /// </summary>
    private void DestroyAccelerationClearanceProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_AccelerationClearance;
        m_AccelerationClearance = null;
        RaisePropertyChanged("AccelerationClearance");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyOvercutProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_Overcut;
        m_Overcut = null;
        RaisePropertyChanged("Overcut");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyThreadAllowanceProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ThreadAllowance;
        m_ThreadAllowance = null;
        RaisePropertyChanged("ThreadAllowance");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The thread parameters section is cleared and disposed using the shared pattern.
    /// </summary>
    private void DestroyThreadParametersProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ThreadParameters;
        m_ThreadParameters = null;
        RaisePropertyChanged("ThreadParameters");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyMultiStartProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_MultiStart;
        m_MultiStart = null;
        RaisePropertyChanged("MultiStart");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyRetractMotionProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_RetractMotion;
        m_RetractMotion = null;
        RaisePropertyChanged("RetractMotion");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyToolCheckPositionProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolCheckPosition;
        m_ToolCheckPosition = null;
        RaisePropertyChanged("ToolCheckPosition");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// The conditions section is cleared the same way; its name string has to stay "Conditions" for
    /// the binding.
    /// </summary>
    private void DestroyConditionsProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_Conditions;
        m_Conditions = null;
        RaisePropertyChanged("Conditions");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyToolInspectionCommentProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolInspectionComment;
        m_ToolInspectionComment = null;
        RaisePropertyChanged("ToolInspectionComment");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyStockClearanceProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_StockClearance;
        m_StockClearance = null;
        RaisePropertyChanged("StockClearance");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyStockUpdateProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_StockUpdate;
        m_StockUpdate = null;
        RaisePropertyChanged("StockUpdate");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// This is the general canned-text section, not the coolant one cleared earlier.
    /// </summary>
    private void DestroyCannedTextProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_CannedText;
        m_CannedText = null;
        RaisePropertyChanged("CannedText");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    private void DestroyMiscellaneousValuesOptionsProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_MiscellaneousValuesOptions;
        m_MiscellaneousValuesOptions = null;
        RaisePropertyChanged("MiscellaneousValuesOptions");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the miscellaneous integers.
    /// </summary>
    public MiscellaneousIntegerViewModelCollection MiscellaneousIntegers => m_MiscellaneousIntegers;

    /// <summary>
    /// The miscellaneous integer and real collections are disposed as whole objects, each in its
    /// own destroyer.
    /// </summary>
    private void DestroyMiscellaneousIntegersProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_MiscellaneousIntegers;
        m_MiscellaneousIntegers = null;
        RaisePropertyChanged("MiscellaneousIntegers");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the miscellaneous reals.
    /// </summary>
    public MiscellaneousRealViewModelCollection MiscellaneousReals => m_MiscellaneousReals;

    private void DestroyMiscellaneousRealsProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_MiscellaneousReals;
        m_MiscellaneousReals = null;
        RaisePropertyChanged("MiscellaneousReals");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// ToolDisplay is the last member registered in the constructor.
    /// </summary>
    private void DestroyToolDisplayProperty()
    {
        m_InPropertyDestroyer = true;

        var item = m_ToolDisplay;
        m_ToolDisplay = null;
        RaisePropertyChanged("ToolDisplay");
        item?.Dispose();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets or sets the add category name.
    /// </summary>
    public string AddCategoryName
    {
        get
        {
            return m_AddCategoryName;
        }

        set
        {
            // The string != operator compares by value, so typing the same text again raises no
            // notification. Null and an empty string count as different.
            if (m_AddCategoryName != value)
            {
                m_AddCategoryName = value;
                RaisePropertyChanged("AddCategoryName");
            }
        }
    }

    /// <summary>
    /// Gets or sets the add preset category index.
    /// </summary>
    public int AddPresetCategoryIndex
    {
        get
        {
            return m_AddPresetCategoryIndex;
        }

        set
        {
            // The value is stored unchecked. The launch-add-preset callback writes it only when a
            // category is selected.
            if (m_AddPresetCategoryIndex != value)
            {
                m_AddPresetCategoryIndex = value;
                RaisePropertyChanged("AddPresetCategoryIndex");
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the add category popup is open.
    /// </summary>
    public bool IsAddCategoryPopupOpen
    {
        get
        {
            return m_IsAddCategoryPopupOpen;
        }

        set
        {
            // This plain flag only reports changes. No method shown here opens or closes the popup
            // by setting it.
            if (m_IsAddCategoryPopupOpen != value)
            {
                m_IsAddCategoryPopupOpen = value;
                RaisePropertyChanged("IsAddCategoryPopupOpen");
            }
        }
    }

    /// <summary>
    /// Gets or sets the add preset name.
    /// </summary>
    public string AddPresetName
    {
        get
        {
            return m_AddPresetName;
        }

        set
        {
            if (m_AddPresetName != value)
            {
                m_AddPresetName = value;
                RaisePropertyChanged("AddPresetName");
            }
        }
    }
    #endregion

    #region command callbacks

    /// <summary>
    /// The add-category form is reset here without touching IsAddCategoryPopupOpen, so the popup's
    /// open state is left to the view.
    /// </summary>
    private void OnCancelAddCategoryCommand()
    {
        // The name is cleared through the property, so a text box bound to AddCategoryName empties
        // as well.
        AddCategoryName = string.Empty;
        // The editing index goes to -1, the same value used for "none" elsewhere. It is set on the
        // bare field, so no notification is raised.
        m_EditingCategoryIndex = -1;
    }

    private void OnLaunchAddPresetCommand()
    {
        // With no selection (-1), AddPresetCategoryIndex keeps its earlier value, which is 0 the
        // first time. For example, selected index 2 makes it 2, while selected index -1 leaves it
        // at 0.
        if (SelectedCategoryIndex >= 0)
        {
            AddPresetCategoryIndex = SelectedCategoryIndex;
        }

        // The preset name is prefilled from the current parametric shape's name, so the new preset
        // starts as a copy of what is being edited.
        AddPresetName = ParametricShape.Name.Value;

        // The instance is kept alive until the properties above have been read and written.
        GC.KeepAlive(this);
    }

    private bool CanLaunchAddPresetCommand()
    {
        // The command is enabled only when at least one category exists. With an empty collection,
        // Count is 0 and the result is false.
        var result = ShapeCategories.Count != 0;

        // The result is computed first and this call comes before the return, so the instance
        // stays reachable through the read of ShapeCategories.
        GC.KeepAlive(this);
        return result;
    }
    #endregion
}
