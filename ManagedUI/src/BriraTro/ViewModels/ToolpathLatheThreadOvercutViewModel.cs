/*
 * Presents a lathe thread overcut setting for binding. It holds an editable overcut amount and an
 * editable choice of unit that wraps the native model's DefineOvercutBy sub-model. It also holds
 * the list of units to offer and a metric flag read once from the native model. The constructor
 * builds both editable children before registering one destroyer for each with the base class.
 * Each destroyer clears its field, raises a change notification for that property and only then
 * disposes the old child, so bindings stop using the child before it is torn down. The unit list
 * and metric flag stay fixed after construction, since their private setters are called only
 * there.
 */
using ManagedUI.Interop;
using NativeLayout;
using System.Windows;
using System.Collections.Generic;


namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadOvercutViewModel : OvercutViewModelBase
    {
        /// <summary>
        /// The units a user can pick; GetValues returns them in declaration order, Units then
        /// Revolutions, and the nested editable value parses strings into this type by name or
        /// number.
        /// </summary>
        public enum OvercutUnit { Units, Revolutions }

        private bool m_IsDisposed;
        
        private EditableDoubleViewModel m_Overcut;
        /// <summary>
        /// Wraps the native DefineOvercutBy sub-model, so disposing this child releases the native
        /// handles that its base classes hold for that sub-model.
        /// </summary>
        private EditableOvercutUnitViewModel m_DefineOvercutBy;

        private IEnumerable<OvercutUnit> m_OvercutUnits;
        private bool m_IsMetric;

        /// <summary>
        /// pNativeModel must be non-null, because it is dereferenced here for both DefineOvercutBy
        /// and IsMetric.
        /// </summary>
        public unsafe ToolpathLatheThreadOvercutViewModel(IToolpathLatheThreadOvercut* pNativeModel) : base(pNativeModel)
        {
            m_Overcut = new EditableDoubleViewModel();
            m_DefineOvercutBy = new EditableOvercutUnitViewModel(pNativeModel->DefineOvercutBy);
            RegisterPropertyDestroyer(DestroyOvercutProperty);
            RegisterPropertyDestroyer(DestroyDefineOvercutByProperty);
            // The units to choose from are the enum's; the host model says whether it is metric.
            OvercutUnits = (OvercutUnit[])System.Enum.GetValues(typeof(OvercutUnit));
            // Any nonzero native value counts as metric; 0 gives false, and because the field
            // already starts false, no change notification is raised in that case.
            IsMetric = pNativeModel->IsMetric != 0;
        }

        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    if (!m_IsDisposed)
                        m_IsDisposed = true;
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

        /// <summary>
        /// Nulls the field before raising, so a handler that reads Overcut sees null; a second call
        /// finds the field null and disposes nothing.
        /// </summary>
        private void DestroyOvercutProperty()
        {
            m_InPropertyDestroyer = true;

            EditableDoubleViewModel spOldValue = m_Overcut;
            m_Overcut = null;

            RaisePropertyChanged("Overcut");

            if (spOldValue != null)
                spOldValue.Dispose();
        }

        private void DestroyDefineOvercutByProperty()
        {
            m_InPropertyDestroyer = true;

            EditableOvercutUnitViewModel spOldValue = m_DefineOvercutBy;
            m_DefineOvercutBy = null;

            RaisePropertyChanged("DefineOvercutBy");

            if (spOldValue != null)
                spOldValue.Dispose();
        }

        public EditableDoubleViewModel Overcut => m_Overcut;

        public EditableOvercutUnitViewModel DefineOvercutBy => m_DefineOvercutBy;

        public IEnumerable<OvercutUnit> OvercutUnits
        {
            get { return m_OvercutUnits; }
            private set
            {
                // Compares references, so assigning a new array that holds the same units still
                // raises OvercutUnits.
                if (m_OvercutUnits != value)
                {
                    m_OvercutUnits = value;
                    RaisePropertyChanged("OvercutUnits");
                }
            }
        } // End of 'OvercutUnits' property

        public bool IsMetric
        {
            get { return m_IsMetric; }
            private set
            {
                if (m_IsMetric != value)
                {
                    m_IsMetric = value;
                    RaisePropertyChanged("IsMetric");
                }
            }
        } // End of 'IsMetric' property

        public class EditableOvercutUnitViewModel : EditableEnumValueViewModel
        {
            private bool m_IsDisposed;

            public unsafe EditableOvercutUnitViewModel(IToolpathLatheThreadOvercut.IEditableOvercutUnit* pNativeModel) : base(pNativeModel)
            {
            }

            protected override void Dispose(bool bDisposing)
            {
                if (bDisposing)
                {
                    try
                    {
                        if (!m_IsDisposed)
                            m_IsDisposed = true;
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
        }
    }

    // End of 'ToolpathLatheThreadOvercutViewModel' class
}
