/*
 * Adds editable width and height values to the square base view model, which holds the native
 * model and its observer. The constructor creates both values and registers one teardown method
 * for each. Base disposal runs these teardowns in the order they were registered, so width is torn
 * down before height. Each teardown clears its field, raises PropertyChanged for that name, and
 * only then disposes the old object.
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
    public class ToolpathLatheThreadCustomShapeParametricSquareViewModel : ManagedUI.Interop.SquareViewModelBase
    {
        private bool m_IsDisposed;
        private ManagedUI.Interop.EditableDoubleViewModel m_Width;
        private ManagedUI.Interop.EditableDoubleViewModel m_Height;
        public unsafe ToolpathLatheThreadCustomShapeParametricSquareViewModel(global::IToolpathLatheThreadCustomShapeParametricSquare* pNativeModel) : base(pNativeModel)
        {
            this.m_Width = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_Height = new ManagedUI.Interop.EditableDoubleViewModel();
            // Registration order sets teardown order, and the base ignores a second registration
            // of the same method on this instance.
            this.RegisterPropertyDestroyer(this.DestroyWidthProperty);
            this.RegisterPropertyDestroyer(this.DestroyHeightProperty);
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
        public ManagedUI.Interop.EditableDoubleViewModel Width => m_Width;
        /// <summary>
        /// The field is set to null before the event is raised, so a listener that reads Width
        /// during the event gets null rather than an object about to be disposed.
        /// </summary>
        private void DestroyWidthProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_Width;
            this.m_Width = null;
            this.RaisePropertyChanged("Width");
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            GC.KeepAlive(this);
        }
        public ManagedUI.Interop.EditableDoubleViewModel Height => m_Height;
        private void DestroyHeightProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldvalue = this.m_Height;
            this.m_Height = null;
            this.RaisePropertyChanged("Height");
            if ((oldvalue != null)) {
                oldvalue.Dispose();
            }
            GC.KeepAlive(this);
        }
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Sets the local flag, then always hands on to the base. The base runs the registered
            // teardowns and releases the observer and the native handle; the finally keeps that
            // hand-off if the first step throws.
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
