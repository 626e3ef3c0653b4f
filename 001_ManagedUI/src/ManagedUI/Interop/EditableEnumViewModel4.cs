using System;
using System.ComponentModel;

namespace ManagedUI.Interop
{
    /// <summary>
    /// An editable tool axis control method. The value is held here in a managed field, as
    /// EditableValueBase holds its own; the basic motion control view model listens for "Value".
    /// </summary>
    public class EditableEnumViewModel4 : INotifyPropertyChanged, IDisposable
    {
        private BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod m_Value;

        public event PropertyChangedEventHandler PropertyChanged;

        public BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod Value
        {
            get { return m_Value; }
            set
            {
                if (m_Value != value)
                {
                    m_Value = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>
        /// The value holds nothing native, so there is nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
