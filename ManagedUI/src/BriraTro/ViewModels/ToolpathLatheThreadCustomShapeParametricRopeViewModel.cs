/*
 * Exposes five editable double values for a rope thread shape over ParametricRopeViewModelBase.
 * The base constructor wraps the native model. This constructor then creates the editors and
 * registers one destroyer for each. On Dispose(true) the base runs those destroyers in
 * registration order before it frees its observer and native handle.
 */
namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadCustomShapeParametricRopeViewModel : ManagedUI.Interop.ParametricRopeViewModelBase
    {
        #region Fields

        private bool m_IsDisposed;

        /// <summary>
        /// Each editor field is set in the constructor and becomes null only when its destroyer
        /// runs during disposal.
        /// </summary>
        private ManagedUI.Interop.EditableDoubleViewModel m_TopRadius;

        private ManagedUI.Interop.EditableDoubleViewModel m_BottomRadius;

        private ManagedUI.Interop.EditableDoubleViewModel m_DepthOfThread;

        private ManagedUI.Interop.EditableDoubleViewModel m_FlatTopWidth;

        private ManagedUI.Interop.EditableDoubleViewModel m_FlatBottomWidth;

        #endregion

        #region Constructors

        public unsafe ToolpathLatheThreadCustomShapeParametricRopeViewModel(global::IToolpathLatheThreadCustomShapeParametricRope* pNativeModel) : base(pNativeModel)
        {
            m_TopRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            m_BottomRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            m_DepthOfThread = new ManagedUI.Interop.EditableDoubleViewModel();
            m_FlatTopWidth = new ManagedUI.Interop.EditableDoubleViewModel();
            m_FlatBottomWidth = new ManagedUI.Interop.EditableDoubleViewModel();
            // Destroyers run in this order on Dispose: TopRadius, BottomRadius, DepthOfThread,
            // FlatTopWidth, FlatBottomWidth. The base ignores a second registration of the same
            // method on this instance.
            RegisterPropertyDestroyer(DestroyTopRadiusProperty);
            RegisterPropertyDestroyer(DestroyBottomRadiusProperty);
            RegisterPropertyDestroyer(DestroyDepthOfThreadProperty);
            RegisterPropertyDestroyer(DestroyFlatTopWidthProperty);
            RegisterPropertyDestroyer(DestroyFlatBottomWidthProperty);
        }

        #endregion

        #region Properties

        #region TopRadius

        public ManagedUI.Interop.EditableDoubleViewModel TopRadius => m_TopRadius;

        /// <summary>
        /// Nulls the field before raising PropertyChanged, so a binding that re-reads TopRadius
        /// gets null. The old editor is disposed only after listeners have been notified. The four
        /// other destroyers follow the same steps for their own fields.
        /// </summary>
        private void DestroyTopRadiusProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_TopRadius;
            m_TopRadius = null;
            RaisePropertyChanged("TopRadius");
            viewModelToDispose?.Dispose();
            // Holds this instance reachable until the destroyer has finished.
            System.GC.KeepAlive(this);
        }

        #endregion

        #region BottomRadius

        public ManagedUI.Interop.EditableDoubleViewModel BottomRadius => m_BottomRadius;

        private void DestroyBottomRadiusProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_BottomRadius;
            m_BottomRadius = null;
            RaisePropertyChanged("BottomRadius");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region DepthOfThread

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

        #region FlatTopWidth

        public ManagedUI.Interop.EditableDoubleViewModel FlatTopWidth => m_FlatTopWidth;

        private void DestroyFlatTopWidthProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_FlatTopWidth;
            m_FlatTopWidth = null;
            RaisePropertyChanged("FlatTopWidth");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #region FlatBottomWidth

        public ManagedUI.Interop.EditableDoubleViewModel FlatBottomWidth => m_FlatBottomWidth;

        private void DestroyFlatBottomWidthProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel viewModelToDispose = m_FlatBottomWidth;
            m_FlatBottomWidth = null;
            RaisePropertyChanged("FlatBottomWidth");
            viewModelToDispose?.Dispose();
            System.GC.KeepAlive(this);
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The base call sits in finally, so it runs even if the flag update throws. The base acts
        /// only for disposing true, so the other branch reaches base code that releases nothing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // A second Dispose(true) skips this block but still reaches the base. There,
                    // OnDisposing's flag keeps the destroyers from running twice.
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
