/*
 * Presents the settings of a native lathe lead model to the UI as child editable view models, one
 * per setting, plus a list of feed rate units and a metric flag. The constructor reads the native
 * host model once. Three children wrap sub-interfaces taken from it, the other seven are created
 * empty, and the metric flag is copied. Each child is paired with a destroyer registered with the
 * base class. The nested classes wrap the host's feed rate type, contour modification type and
 * feed rate unit sub-interfaces, and the enums give the numbers those choices use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;
using ZalvoBex.ViewModels;

namespace BriraTro.ViewModels.Toolpath
{
    /// <summary>
    /// View model for the lead settings of a lathe toolpath: direction angle, length, feed rate
    /// type and unit, and contour lengthening or shortening.
    /// </summary>
    public class ToolpathLatheLeadViewModel : LeadViewModelBase
    {
        // A simple flag to more easily detect redundant calls
        private bool m_IsDisposed = false;
        /// <summary>
        /// Each child below is created in the constructor, read through the matching read-only
        /// property and set to null by its destroyer, so once that destroyer has run the property
        /// returns null.
        /// </summary>
        private ManagedUI.Interop.EditableBoolViewModel m_VectorIsEnabled = null;
        private ManagedUI.Interop.EditableDoubleViewModel m_LeadDirectionAngle = null;
        private ManagedUI.Interop.EditableDoubleViewModel m_LeadLength = null;
        private ManagedUI.Interop.EditableDoubleViewModel m_LeadAngleResolution = null;
        /// <summary>
        /// The three typed children wrap sub-interface pointers read from the native host model;
        /// the plain bool and double children are built without any native pointer.
        /// </summary>
        private EditableFeedRateTypeViewModel m_LeadFeedRateType = null;
        private ManagedUI.Interop.EditableDoubleViewModel m_UserDefinedFeedRate = null;
        private EditableFeedRateUnitViewModel m_UserDefinedFeedRateCalculationType = null;
        private ManagedUI.Interop.EditableBoolViewModel m_ExtendOrShortenContourIsEnabled = null;
        private EditableContourModificationTypeViewModel m_LeadContourModificationType = null;
        private ManagedUI.Interop.EditableDoubleViewModel m_ExtendOrShortenContourDistance = null;
        /// <summary>
        /// Feed rate units offered to the user; it is set only inside this class.
        /// </summary>
        private IEnumerable<ToolpathLatheLeadViewModel.FeedRateUnit> m_FeedRateUnits = null;
        /// <summary>
        /// Copied from the native model once, in the constructor; the setter is private and nothing
        /// else in this class assigns it.
        /// </summary>
        private bool m_IsMetric = default;

        /// <summary>
        /// pNativeModel must point to a live native lead: it is dereferenced here for three
        /// sub-interface pointers and the metric flag, and is also handed to the base class.
        /// </summary>
        public unsafe ToolpathLatheLeadViewModel(IToolpathLatheLead* pNativeModel) : base(pNativeModel)
        {
            this.m_VectorIsEnabled = new ManagedUI.Interop.EditableBoolViewModel();
            this.m_LeadDirectionAngle = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_LeadLength = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_LeadAngleResolution = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_LeadFeedRateType = new EditableFeedRateTypeViewModel(pNativeModel->LeadFeedRateType);
            this.m_UserDefinedFeedRate = new ManagedUI.Interop.EditableDoubleViewModel();
            this.m_UserDefinedFeedRateCalculationType = new EditableFeedRateUnitViewModel(pNativeModel->UserDefinedFeedRateCalculationType);
            this.m_ExtendOrShortenContourIsEnabled = new ManagedUI.Interop.EditableBoolViewModel();
            this.m_LeadContourModificationType = new EditableContourModificationTypeViewModel(pNativeModel->LeadContourModificationType);
            this.m_ExtendOrShortenContourDistance = new ManagedUI.Interop.EditableDoubleViewModel();
            // One destroyer is registered per child, ten in all, each matching a field created
            // above.
            this.RegisterPropertyDestroyer(this.DestroyVectorIsEnabledProperty);
            this.RegisterPropertyDestroyer(this.DestroyLeadDirectionAngleProperty);
            this.RegisterPropertyDestroyer(this.DestroyLeadLengthProperty);
            this.RegisterPropertyDestroyer(this.DestroyLeadAngleResolutionProperty);
            this.RegisterPropertyDestroyer(this.DestroyLeadFeedRateTypeProperty);
            this.RegisterPropertyDestroyer(this.DestroyUserDefinedFeedRateProperty);
            this.RegisterPropertyDestroyer(this.DestroyUserDefinedFeedRateCalculationTypeProperty);
            this.RegisterPropertyDestroyer(this.DestroyExtendOrShortenContourIsEnabledProperty);
            this.RegisterPropertyDestroyer(this.DestroyLeadContourModificationTypeProperty);
            this.RegisterPropertyDestroyer(this.DestroyExtendOrShortenContourDistanceProperty);
            // Every feed rate unit is offered; the host model tells whether its units are metric.
            this.FeedRateUnits = (ToolpathLatheLeadViewModel.FeedRateUnit[])Enum.GetValues(typeof(ToolpathLatheLeadViewModel.FeedRateUnit));
            // Any nonzero native value maps to true, so 1 gives true and 0 gives false; the setter
            // raises IsMetric only when this differs from the starting value false.
            this.IsMetric = pNativeModel->IsMetric != 0;
        }

        /// <summary>
        /// Marks this instance disposed on the first call only; Dispose(true) calls it before
        /// handing over to the base.
        /// </summary>
        private void DoDispose()
        {
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
            }
        }

        /// <summary>
        /// The finalizer path has no local cleanup of its own.
        /// </summary>
        private void DoFinalize()
        {
        }

        /// <summary>
        /// Each destroyer below clears its field and raises the change before disposing the old
        /// child view model, so the UI stops binding to an object before it is disposed.
        /// </summary>
        private void DestroyVectorIsEnabledProperty()
        {
            // Flags on the base class that a property destroyer is running.
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = this.m_VectorIsEnabled;
            this.m_VectorIsEnabled = null;
            // The string must match the property name exactly, or bound controls will not see the
            // property become null.
            this.RaisePropertyChanged("VectorIsEnabled");
            (oldValue as IDisposable)?.Dispose();
            // Keeps this object reachable until the child has been disposed, so the finalizer
            // cannot run while the method is still working on its fields.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps as the destroyer above, for the lead direction angle.
        /// </summary>
        private void DestroyLeadDirectionAngleProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = this.m_LeadDirectionAngle;
            this.m_LeadDirectionAngle = null;
            this.RaisePropertyChanged("LeadDirectionAngle");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the lead length.
        /// </summary>
        private void DestroyLeadLengthProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = this.m_LeadLength;
            this.m_LeadLength = null;
            this.RaisePropertyChanged("LeadLength");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the lead angle resolution.
        /// </summary>
        private void DestroyLeadAngleResolutionProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = this.m_LeadAngleResolution;
            this.m_LeadAngleResolution = null;
            this.RaisePropertyChanged("LeadAngleResolution");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the typed feed rate type child.
        /// </summary>
        private void DestroyLeadFeedRateTypeProperty()
        {
            this.m_InPropertyDestroyer = true;
            EditableFeedRateTypeViewModel oldValue = this.m_LeadFeedRateType;
            this.m_LeadFeedRateType = null;
            this.RaisePropertyChanged("LeadFeedRateType");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the user-defined feed rate.
        /// </summary>
        private void DestroyUserDefinedFeedRateProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = this.m_UserDefinedFeedRate;
            this.m_UserDefinedFeedRate = null;
            this.RaisePropertyChanged("UserDefinedFeedRate");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the typed feed rate unit child.
        /// </summary>
        private void DestroyUserDefinedFeedRateCalculationTypeProperty()
        {
            this.m_InPropertyDestroyer = true;
            EditableFeedRateUnitViewModel oldValue = this.m_UserDefinedFeedRateCalculationType;
            this.m_UserDefinedFeedRateCalculationType = null;
            this.RaisePropertyChanged("UserDefinedFeedRateCalculationType");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the extend-or-shorten switch.
        /// </summary>
        private void DestroyExtendOrShortenContourIsEnabledProperty()
        {
            this.m_InPropertyDestroyer = true;
            EditableBoolViewModel oldValue = this.m_ExtendOrShortenContourIsEnabled;
            this.m_ExtendOrShortenContourIsEnabled = null;
            this.RaisePropertyChanged("ExtendOrShortenContourIsEnabled");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the typed contour modification child.
        /// </summary>
        private void DestroyLeadContourModificationTypeProperty()
        {
            this.m_InPropertyDestroyer = true;
            EditableContourModificationTypeViewModel oldValue = this.m_LeadContourModificationType;
            this.m_LeadContourModificationType = null;
            this.RaisePropertyChanged("LeadContourModificationType");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same steps, for the extend-or-shorten distance.
        /// </summary>
        private void DestroyExtendOrShortenContourDistanceProperty()
        {
            this.m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = this.m_ExtendOrShortenContourDistance;
            this.m_ExtendOrShortenContourDistance = null;
            this.RaisePropertyChanged("ExtendOrShortenContourDistance");
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// These getters return the current field, so they yield null once the matching destroyer
        /// has run.
        /// </summary>
        public ManagedUI.Interop.EditableBoolViewModel VectorIsEnabled => this.m_VectorIsEnabled;
        public ManagedUI.Interop.EditableDoubleViewModel LeadDirectionAngle => this.m_LeadDirectionAngle;
        public ManagedUI.Interop.EditableDoubleViewModel LeadLength => this.m_LeadLength;
        public ManagedUI.Interop.EditableDoubleViewModel LeadAngleResolution => this.m_LeadAngleResolution;
        public EditableFeedRateTypeViewModel LeadFeedRateType => this.m_LeadFeedRateType;
        public ManagedUI.Interop.EditableDoubleViewModel UserDefinedFeedRate => this.m_UserDefinedFeedRate;
        public EditableFeedRateUnitViewModel UserDefinedFeedRateCalculationType => this.m_UserDefinedFeedRateCalculationType;
        public ManagedUI.Interop.EditableBoolViewModel ExtendOrShortenContourIsEnabled => this.m_ExtendOrShortenContourIsEnabled;
        public EditableContourModificationTypeViewModel LeadContourModificationType => this.m_LeadContourModificationType;
        public ManagedUI.Interop.EditableDoubleViewModel ExtendOrShortenContourDistance => this.m_ExtendOrShortenContourDistance;

        /// <summary>
        /// The setter compares references, so change notification is raised only when a different
        /// sequence instance is assigned.
        /// </summary>
        public IEnumerable<ToolpathLatheLeadViewModel.FeedRateUnit> FeedRateUnits
        {
            get => this.m_FeedRateUnits;
            private set
            {
                // Reference comparison: assigning a new array holding the same two units still
                // counts as a change and raises FeedRateUnits.
                if (this.m_FeedRateUnits != value)
                {
                    this.m_FeedRateUnits = value;
                    this.RaisePropertyChanged("FeedRateUnits");
                }
            }
        }
        /// <summary>
        /// Raises notification only on an actual change, so redundant updates cause no rebinding.
        /// </summary>
        public bool IsMetric { [return: MarshalAs(UnmanagedType.U1)] get => this.m_IsMetric; [param: MarshalAs(UnmanagedType.U1)] private set
        {
            // Example: setting true on a fresh instance raises IsMetric once, and setting true
            // again raises nothing.
            if (this.m_IsMetric != value)
            {
                this.m_IsMetric = value;
                this.RaisePropertyChanged("IsMetric");
            }
        } }

        /// <summary>
        /// Only one branch runs per call. DoDispose only marks the flag, so any further cleanup on
        /// the explicit path is left to the base dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            // The return inside the try still runs the base dispose in the finally block.
            if (isDisposing)
            {
                try
                {
                    this.DoDispose();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            // Finalizer path: DoFinalize runs, then the base handles its own finalization.
            try
            {
                this.DoFinalize();
            }
            finally
            {
                // base.Dispose(false) still runs if DoFinalize throws.
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Editable feed rate type; it only adds dispose handling on top of its base.
        /// </summary>
        public class EditableFeedRateTypeViewModel : FeedRateTypeViewModel
        {
            /// <summary>
            /// Per-instance flag, set the first time Dispose(true) runs.
            /// </summary>
            private bool m_IsDisposed = false;

            /// <summary>
            /// Passes the native feed rate type pointer straight to the base; no other state is set
            /// up here.
            /// </summary>
            public unsafe EditableFeedRateTypeViewModel(IToolpathLatheLead.IEditableFeedRateType* pNativeModel) : base(pNativeModel)
            {
            }

            private unsafe void DoDispose()
            {
                if (!this.m_IsDisposed)
                {
                    this.m_IsDisposed = true;
                }
            }

            private unsafe void DoFinalize()
            {
            }

            [HandleProcessCorruptedStateExceptions]
            protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
            {
                // Base disposal runs in a finally block, so it happens even if local cleanup
                // throws.
                if (isDisposing)
                {
                    // The flag is set only once, but every call with true still reaches
                    // base.Dispose(true), so repeated calls are forwarded to the base each time.
                    try
                    {
                        if (!this.m_IsDisposed)
                        {
                            this.m_IsDisposed = true;
                        }
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }
                else
                {
                    // The empty try keeps the same shape as the disposing branch; its finally only
                    // forwards finalization to the base.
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

        /// <summary>
        /// Editable contour modification type; it adds dispose handling only.
        /// </summary>
        public class EditableContourModificationTypeViewModel : EditableContourModificationBase
        {
            /// <summary>
            /// Per-instance flag, set the first time Dispose(true) runs.
            /// </summary>
            private bool m_IsDisposed = false;

            /// <summary>
            /// Passes the native contour modification pointer to EditableContourModificationBase,
            /// which also creates the assign command and registers its destroyer.
            /// </summary>
            public unsafe EditableContourModificationTypeViewModel(IToolpathLatheLead.IEditableContourModificationType* pNativeModel) : base(pNativeModel)
            {
            }

            private unsafe void DoDispose()
            {
                if (!this.m_IsDisposed)
                {
                    this.m_IsDisposed = true;
                }
            }

            private unsafe void DoFinalize()
            {
            }

            [HandleProcessCorruptedStateExceptions]
            protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
            {
                // Same pattern as the feed rate type wrapper: the flag is set once, and on both
                // paths the base call sits in a finally block.
                if (isDisposing)
                {
                    try
                    {
                        if (!this.m_IsDisposed)
                        {
                            this.m_IsDisposed = true;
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
        }

        /// <summary>
        /// Editable feed rate unit; it adds dispose handling only.
        /// </summary>
        public class EditableFeedRateUnitViewModel : EditableFeedRateUnitBase
        {
            private bool m_IsDisposed = false;

            /// <summary>
            /// Passes the native feed rate unit pointer straight to the base.
            /// </summary>
            public unsafe EditableFeedRateUnitViewModel(IToolpathLatheLead.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
            {
            }

            private unsafe void DoDispose()
            {
                if (!this.m_IsDisposed)
                {
                    this.m_IsDisposed = true;
                }
            }

            private unsafe void DoFinalize()
            {
            }

            [HandleProcessCorruptedStateExceptions]
            protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
            {
                // Same dispose pattern as the other two wrappers.
                if (isDisposing)
                {
                    try
                    {
                        if (!this.m_IsDisposed)
                        {
                            this.m_IsDisposed = true;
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
        }

        /// <summary>
        /// EditableContourModificationBase reads native values by casting them to this enum and
        /// sets the value by parsing a member name. Both the numbers 0 and 1 and the names Lengthen
        /// and Shorten are therefore relied on.
        /// </summary>
        public enum ContourModificationType
        {
            Lengthen = 0,
            Shorten = 1,
        }

        /// <summary>
        /// The numbers run opposite to the declaration order; UserDefined is 0. Code that casts the
        /// numeric values must keep these numbers.
        /// </summary>
        public enum FeedRateType
        {
            /// <summary>
            /// Enum.GetValues sorts by number, so a list built from it reads UserDefined, UseRapid,
            /// UseToolpath, the reverse of the order written here.
            /// </summary>
            UseToolpath = 2,
            UseRapid = 1,
            UserDefined = 0,
        }

        /// <summary>
        /// Units per revolution is 0 and units per minute is 1; parsing by name depends on these
        /// member names.
        /// </summary>
        public enum FeedRateUnit
        {
            /// <summary>
            /// The constructor offers every member through Enum.GetValues, which gives
            /// UnitsPerRevolution then UnitsPerMinute; a member added here is offered
            /// automatically.
            /// </summary>
            UnitsPerRevolution = 0,
            UnitsPerMinute = 1,
        }
    }
}
