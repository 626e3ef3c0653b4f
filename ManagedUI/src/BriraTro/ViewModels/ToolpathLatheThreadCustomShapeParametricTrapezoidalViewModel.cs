/*
 * Exposes five dimensions of a trapezoidal thread profile as editable number view models: top and
 * bottom radius, thread depth, and top and bottom width. These sit on the trapezoidal base view
 * model, which holds the native model and its observer. Each value has a teardown method
 * registered in the constructor, and base disposal runs them in that order, from TopRadius first
 * to BottomWidth last. A teardown sets the field to null, raises PropertyChanged for the matching
 * name and disposes the old object afterwards, so during the event the property reads null.
 */
#pragma warning disable

using ManagedUI.Interop;
using NativeLayout;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Markup;

namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadCustomShapeParametricTrapezoidalViewModel : ManagedUI.Interop.TrapezoidalViewModelBase
    {
        private bool m_IsDisposed;
        private ManagedUI.Interop.EditableDoubleViewModel m_TopRadius;
        private ManagedUI.Interop.EditableDoubleViewModel m_BottomRadius;
        private ManagedUI.Interop.EditableDoubleViewModel m_DepthOfThread;
        private ManagedUI.Interop.EditableDoubleViewModel m_TopWidth;
        private ManagedUI.Interop.EditableDoubleViewModel m_BottomWidth;
        /// <summary>
        /// The base constructor wraps the native pointer before any field of this class is set.
        /// </summary>
        public unsafe ToolpathLatheThreadCustomShapeParametricTrapezoidalViewModel(global::IToolpathLatheThreadCustomShapeParametricTrapezoidal* pNativeModel) : base(pNativeModel)
        {
            this.m_TopRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_BottomRadius = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_DepthOfThread = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_TopWidth = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_BottomWidth = new ManagedUI.Interop.EditableDoubleViewModel();
            // These five calls fix the teardown order. The base skips a repeat registration of the
            // same method on this instance, so each value is torn down once.
            this.RegisterPropertyDestroyer(this.DestroyTopRadiusProperty);
            this.RegisterPropertyDestroyer(this.DestroyBottomRadiusProperty);
            this.RegisterPropertyDestroyer(this.DestroyDepthOfThreadProperty);
            this.RegisterPropertyDestroyer(this.DestroyTopWidthProperty);
            this.RegisterPropertyDestroyer(this.DestroyBottomWidthProperty);
            this.DoConstructor();
        }
        private void MarkDisposeObject()
        {
            if (!m_IsDisposed) {
                m_IsDisposed = true;
            }
        }
        private void DoConstructor()
        {
        }
        public ManagedUI.Interop.EditableDoubleViewModel TopRadius => m_TopRadius;
        /// <summary>
        /// Teardown for TopRadius, called through the base's combined teardown delegate during
        /// disposal. Every value follows the same sequence: flag the destroyer state, drop the
        /// field, notify, dispose the old value, and keep this instance reachable to the end.
        /// </summary>
        private void DestroyTopRadiusProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_TopRadius;
            this.m_TopRadius = null;
            // The string must match the property name exactly, or bound views are not told to
            // refresh and keep the object that is disposed next.
            this.RaisePropertyChanged("TopRadius");
            // Skips Dispose when the field was already empty.
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            // Keeps this instance reachable until the teardown has finished, so the garbage
            // collector cannot reclaim it midway.
            GC.KeepAlive(this);
        }
        public ManagedUI.Interop.EditableDoubleViewModel BottomRadius => m_BottomRadius;
        private void DestroyBottomRadiusProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_BottomRadius;
            this.m_BottomRadius = null;
            this.RaisePropertyChanged("BottomRadius");
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            GC.KeepAlive(this);
        }
        public ManagedUI.Interop.EditableDoubleViewModel DepthOfThread => m_DepthOfThread;
        private void DestroyDepthOfThreadProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_DepthOfThread;
            this.m_DepthOfThread = null;
            // The same rule applies here: the name passed must equal the DepthOfThread property
            // for bindings to update.
            this.RaisePropertyChanged("DepthOfThread");
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            GC.KeepAlive(this);
        }
        public ManagedUI.Interop.EditableDoubleViewModel TopWidth => m_TopWidth;
        private void DestroyTopWidthProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_TopWidth;
            this.m_TopWidth = null;
            this.RaisePropertyChanged("TopWidth");
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            GC.KeepAlive(this);
        }
        public ManagedUI.Interop.EditableDoubleViewModel BottomWidth => m_BottomWidth;
        private void DestroyBottomWidthProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_BottomWidth;
            this.m_BottomWidth = null;
            this.RaisePropertyChanged("BottomWidth");
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            GC.KeepAlive(this);
        }
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The disposing path sets the local flag and then, in the finally, calls the base. The
            // base runs all five teardowns and then releases the observer and the native handle.
            if (disposing) {
                try {
                    if ((!this.m_IsDisposed)) {
                        this.m_IsDisposed = true;
                    }
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                // On the finalizer path this passes false. The base's Dispose has no branch for
                // false, so no teardown, observer release or handle release runs here.
                try {
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }
}

#pragma warning restore
