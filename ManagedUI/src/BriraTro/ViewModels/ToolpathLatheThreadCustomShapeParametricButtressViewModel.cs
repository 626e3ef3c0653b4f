/*
 * Exposes eight editable double values for a buttress thread shape, built on the native-model
 * wrapper in ParametricButtressViewModelBase. The base constructor runs first and takes the native
 * model pointer. This constructor then creates one editor per value and registers one destroyer
 * per editor. On Dispose the base invokes the destroyers in registration order. Each destroyer
 * clears its field, raises PropertyChanged for its property name and disposes the old editor. Only
 * after that does the base release its observer and native handle.
 */
namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadCustomShapeParametricButtressViewModel : ManagedUI.Interop.ParametricButtressViewModelBase
    {
        #region Fields

        private bool m_IsDisposed;

        /// <summary>
        /// Each of the eight editor fields below is non-null from construction until its destroyer
        /// runs during disposal. After that it stays null, and its property returns that null.
        /// </summary>
        private ManagedUI.Interop.EditableDoubleViewModel m_LeftAngle;

        private ManagedUI.Interop.EditableDoubleViewModel m_RightAngle;

        private ManagedUI.Interop.EditableDoubleViewModel m_LeftTopRadius;

        private ManagedUI.Interop.EditableDoubleViewModel m_RightTopRadius;

        private ManagedUI.Interop.EditableDoubleViewModel m_LeftBottomRadius;

        private ManagedUI.Interop.EditableDoubleViewModel m_RightBottomRadius;

        private ManagedUI.Interop.EditableDoubleViewModel m_DepthOfThread;

        private ManagedUI.Interop.EditableDoubleViewModel m_BottomWidth;

        #endregion

        #region Constructors

        public unsafe ToolpathLatheThreadCustomShapeParametricButtressViewModel(global::IToolpathLatheThreadCustomShapeParametricButtress* pNativeModel) : base(pNativeModel)
        {
            // All eight editors are created before any destroyer is registered. Each editor is
            // built with no arguments, so its value does not come from the native pointer in this
            // constructor.
            m_LeftAngle = new ManagedUI.Interop.EditableDoubleViewModel();
            m_RightAngle = new ManagedUI.Interop.EditableDoubleViewModel();
            m_LeftTopRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            m_RightTopRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            m_LeftBottomRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            m_RightBottomRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            m_DepthOfThread = new ManagedUI.Interop.EditableDoubleViewModel();
            m_BottomWidth = new ManagedUI.Interop.EditableDoubleViewModel();
            // Registration order is invocation order, so on Dispose LeftAngle is destroyed first
            // and BottomWidth last. The base skips a destroyer already in its list, so registering
            // one of these methods twice still runs it once.
            RegisterPropertyDestroyer(DestroyLeftAngleProperty);
            RegisterPropertyDestroyer(DestroyRightAngleProperty);
            RegisterPropertyDestroyer(DestroyLeftTopRadiusProperty);
            RegisterPropertyDestroyer(DestroyRightTopRadiusProperty);
            RegisterPropertyDestroyer(DestroyLeftBottomRadiusProperty);
            RegisterPropertyDestroyer(DestroyRightBottomRadiusProperty);
            RegisterPropertyDestroyer(DestroyDepthOfThreadProperty);
            RegisterPropertyDestroyer(DestroyBottomWidthProperty);
        }

        #endregion

        #region Properties

        #region LeftAngle

        /// <summary>
        /// Read-only pass-through of the field. Bindings get the same editor until disposal and
        /// null afterwards.
        /// </summary>
        public ManagedUI.Interop.EditableDoubleViewModel LeftAngle => m_LeftAngle;

        /// <summary>
        /// The order of steps matters. The field is nulled before PropertyChanged is raised, so a
        /// handler that re-reads LeftAngle gets null rather than an editor about to be disposed.
        /// The editor is disposed only after listeners have been told. The seven other destroyers
        /// repeat these steps for their own field.
        /// </summary>
        private void DestroyLeftAngleProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_LeftAngle;
            m_LeftAngle = null;
            RaisePropertyChanged("LeftAngle");
            // The null-conditional call means that, if the field was already null, the destroyer
            // does nothing beyond raising the notification.
            viewModelToDispose?.Dispose();
            // Keeps this view model reachable until the destroyer has finished, including while
            // the PropertyChanged handlers run.
            System.GC.KeepAlive(this);
        }

        #endregion

        #region RightAngle

        public ManagedUI.Interop.EditableDoubleViewModel RightAngle => m_RightAngle;

        private void DestroyRightAngleProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_RightAngle;
            m_RightAngle = null;
            RaisePropertyChanged("RightAngle");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region LeftTopRadius

        public ManagedUI.Interop.EditableDoubleViewModel LeftTopRadius => m_LeftTopRadius;

        private void DestroyLeftTopRadiusProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_LeftTopRadius;
            m_LeftTopRadius = null;
            RaisePropertyChanged("LeftTopRadius");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region RightTopRadius

        public ManagedUI.Interop.EditableDoubleViewModel RightTopRadius => m_RightTopRadius;

        private void DestroyRightTopRadiusProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_RightTopRadius;
            m_RightTopRadius = null;
            RaisePropertyChanged("RightTopRadius");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region LeftBottomRadius

        public ManagedUI.Interop.EditableDoubleViewModel LeftBottomRadius => m_LeftBottomRadius;

        private void DestroyLeftBottomRadiusProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_LeftBottomRadius;
            m_LeftBottomRadius = null;
            RaisePropertyChanged("LeftBottomRadius");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region RightBottomRadius

        public ManagedUI.Interop.EditableDoubleViewModel RightBottomRadius => m_RightBottomRadius;

        private void DestroyRightBottomRadiusProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_RightBottomRadius;
            m_RightBottomRadius = null;
            RaisePropertyChanged("RightBottomRadius");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region DepthOfThread

        /// <summary>
        /// DepthOfThread is destroyed seventh of the eight, after the four radius editors and
        /// before BottomWidth.
        /// </summary>
        public ManagedUI.Interop.EditableDoubleViewModel DepthOfThread => m_DepthOfThread;

        private void DestroyDepthOfThreadProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_DepthOfThread;
            m_DepthOfThread = null;
            RaisePropertyChanged("DepthOfThread");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region BottomWidth

        public ManagedUI.Interop.EditableDoubleViewModel BottomWidth => m_BottomWidth;

        private void DestroyBottomWidthProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_BottomWidth;
            m_BottomWidth = null;
            RaisePropertyChanged("BottomWidth");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Both branches end in the base Dispose, reached through finally, so the base runs even if
        /// the flag update throws. The base acts only when disposing is true: it runs the
        /// destroyers and then releases the native observer and handle. The false branch therefore
        /// reaches base code that releases nothing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // A repeat Dispose(true) skips this block but still calls the base. There,
                    // OnDisposing's own flag stops the destroyers from running a second time.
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
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }
}
