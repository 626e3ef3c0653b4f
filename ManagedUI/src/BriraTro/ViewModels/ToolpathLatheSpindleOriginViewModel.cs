/*
 * Presents a lathe spindle-origin model from the host as bindable editors. The constructor builds
 * one editable view model per value, two relay commands and a plane-reference collection, and
 * registers a destroyer for each exposed property. Each destroyer nulls its field, announces the
 * change, and only then disposes the old object, so bindings drop the reference before it is torn
 * down. The display axis is derived state: whenever EnterDisplayDataBy or
 * IsSpindleOriginLabelYAxis is announced, the RaisePropertyChanged override recomputes
 * DefineDisplayModeAxisAs. The two command callbacks parse a string argument into an enum and
 * store it, and the display-mode command feeds that same recomputation path.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using ManagedUI.Interop;
using MCCoreBase.ViewModels.Planes;

namespace BriraTro.ViewModels
{
   public partial class ToolpathLatheSpindleOriginViewModel : SpindleOriginNativeViewModelBase
   {
      /// <summary>
      /// pNativeModel must point to a live host model: it goes to the base constructor first and is
      /// then dereferenced twice here.
      /// </summary>
      public unsafe ToolpathLatheSpindleOriginViewModel(IToolpathLatheSpindleOrigin* pNativeModel) : base(pNativeModel)
      {
         m_PlaneName = new EditableStringViewModel();
         m_UseD = new EditableBoolViewModel();
         m_D = new EditableDoubleViewModel();
         m_Z = new EditableDoubleViewModel();
         // Unlike the other editors, which start with no native link, the work-offset editor is
         // built over the native model's own AssignWorkOffsetBy sub-model.
         m_AssignWorkOffsetBy = new EditableWorkOffsetMethodViewModel(pNativeModel->AssignWorkOffsetBy);
         m_WorkOffset = new EditableIntViewModel();
         m_PlaneReferences = new PlaneReferenceViewModelCollection();
         // The native flag is an integer, and any nonzero value means true. Going through the
         // setter can raise IsSpindleOriginLabelYAxis, which reruns the axis calculation; with
         // EnterDisplayDataBy still at its default Diametric, the axis stays D.
         IsSpindleOriginLabelYAxis = pNativeModel->IsSpindleOriginLabelYAxis != 0;
         // Each destroyer is handed to the base class through RegisterPropertyDestroyer; this file
         // never calls them directly.
         RegisterPropertyDestroyer(DestroyAddPlaneCommandProperty);
         RegisterPropertyDestroyer(DestroySelectOriginCommandProperty);
         RegisterPropertyDestroyer(DestroySetAssignWorkOffsetByCommandProperty);
         RegisterPropertyDestroyer(DestroySetEnterDisplayDataByCommandProperty);
         RegisterPropertyDestroyer(DestroySetDiameterOrToolAxisCommandProperty);
         RegisterPropertyDestroyer(DestroyPlaneNameProperty);
         RegisterPropertyDestroyer(DestroyUseDProperty);
         RegisterPropertyDestroyer(DestroyDProperty);
         RegisterPropertyDestroyer(DestroyZProperty);
         RegisterPropertyDestroyer(DestroyAssignWorkOffsetByProperty);
         RegisterPropertyDestroyer(DestroyWorkOffsetProperty);
         RegisterPropertyDestroyer(DestroyPlaneReferencesProperty);
         // The PlaneReferences destroyer removes this handler again before it disposes the
         // collection.
         m_PlaneReferences.CollectionChanged += OnPlaneReferencesCollectionChanged;
         // Only the two choice commands have callbacks here; the host answers AddPlane,
         // SelectOrigin and SetDiameterOrToolAxis.
         m_SetAssignWorkOffsetByCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnSetAssignWorkOffsetByCommand);
         m_SetEnterDisplayDataByCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnSetEnterDisplayDataByCommand);
      }

      #region Disposing (hook methods do nothing)

      /// <summary>
      /// Marks that managed teardown of this class has begun; in this file it is only written.
      /// </summary>
      private bool m_IsDisposed;


      /// <summary>
      /// Overridable method to destroy unmanaged objects, and, if "disposing" is true, manged objects.
      /// </summary>
      protected override void Dispose(bool disposing)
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
            // Base teardown sits in a finally block, so it runs even if the local step throws; the
            // finalizer branch below does the same with false.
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

      /// <summary>
      /// Raises the property changed.
      /// </summary>
      /// <param name="propertyName">Name of the property.</param>
      public override void RaisePropertyChanged(string propertyName)
      {
         // Listeners are notified first, and the recomputation below may then raise a second
         // notification for DefineDisplayModeAxisAs. propertyName must not be null, because Equals
         // is called on it.
         base.RaisePropertyChanged(propertyName);

         // The comparison is exact and case-sensitive. Every other name, including the ones raised
         // by the destroyers, passes through without touching the axis.
         if (propertyName.Equals("EnterDisplayDataBy") ||
            propertyName.Equals("IsSpindleOriginLabelYAxis"))
         {
            CalcDefineDisplayModeAxisAs();
         }
      }

      #region Properties (representing raw native model properties)
      /// <summary>
      /// Read-only to bindings; the field below backs it, and the destroyer sets that field back to
      /// null at teardown.
      /// </summary>
      [DisplayName("AddPlaneCommand")]
      public ICommand AddPlaneCommand
      { // accessor
         get
         {
            return m_AddPlaneCommand;
         }
      }
      ICommand m_AddPlaneCommand;
      
      /// <summary>
      /// Clears the field and raises PropertyChanged before disposal, so a listener that re-reads
      /// AddPlaneCommand gets null instead of an already disposed command. The command is disposed
      /// only if it implements IDisposable, and a null field skips that step.
      /// </summary>
      void DestroyAddPlaneCommandProperty()
      {
         // Sets the shared base flag that marks a destroyer has run; each later destroyer sets it
         // again.
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_AddPlaneCommand;
         m_AddPlaneCommand = null;
         RaisePropertyChanged("AddPlaneCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      [DisplayName("SelectOriginCommand")]
      public ICommand SelectOriginCommand
      { // accessor
         get
         {
            return m_SelectOriginCommand;
         }
      }
      ICommand m_SelectOriginCommand;
      
      /// <summary>
      /// Same clear, announce, then dispose sequence as the AddPlane destroyer, for
      /// SelectOriginCommand.
      /// </summary>
      void DestroySelectOriginCommandProperty()
      {
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_SelectOriginCommand;
         m_SelectOriginCommand = null;
         RaisePropertyChanged("SelectOriginCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      [DisplayName("SetAssignWorkOffsetByCommand")]
      public ICommand SetAssignWorkOffsetByCommand
      { // accessor
         get
         {
            return m_SetAssignWorkOffsetByCommand;
         }
      }
      ICommand m_SetAssignWorkOffsetByCommand;
      
      /// <summary>
      /// The relay command built in the constructor is disposed here only if its type implements
      /// IDisposable; otherwise it is just dropped.
      /// </summary>
      void DestroySetAssignWorkOffsetByCommandProperty()
      {
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_SetAssignWorkOffsetByCommand;
         m_SetAssignWorkOffsetByCommand = null;
         RaisePropertyChanged("SetAssignWorkOffsetByCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      [DisplayName("SetEnterDisplayDataByCommand")]
      public ICommand SetEnterDisplayDataByCommand
      { // accessor
         get
         {
            return m_SetEnterDisplayDataByCommand;
         }
      }
      ICommand m_SetEnterDisplayDataByCommand;
      
      void DestroySetEnterDisplayDataByCommandProperty()
      {
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_SetEnterDisplayDataByCommand;
         m_SetEnterDisplayDataByCommand = null;
         RaisePropertyChanged("SetEnterDisplayDataByCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      [DisplayName("SetDiameterOrToolAxisCommand")]
      public ICommand SetDiameterOrToolAxisCommand
      { // accessor
         get
         {
            return m_SetDiameterOrToolAxisCommand;
         }
      }
      ICommand m_SetDiameterOrToolAxisCommand;
      
      void DestroySetDiameterOrToolAxisCommandProperty()
      {
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_SetDiameterOrToolAxisCommand;
         m_SetDiameterOrToolAxisCommand = null;
         RaisePropertyChanged("SetDiameterOrToolAxisCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      /// <summary>
      /// In this file these editors are only created in the constructor and cleared by their
      /// destroyers, so each getter below returns null after teardown.
      /// </summary>
      EditableStringViewModel m_PlaneName;
      EditableBoolViewModel m_UseD;
      EditableDoubleViewModel m_D;
      EditableDoubleViewModel m_Z;
      EditableWorkOffsetMethodViewModel m_AssignWorkOffsetBy;
      EditableIntViewModel m_WorkOffset;

      /// <summary>
      /// These are getters with no setter: views bind into the editor objects rather than replacing
      /// them.
      /// </summary>
      public EditableStringViewModel PlaneName => m_PlaneName;
      public EditableBoolViewModel UseD => m_UseD;
      public EditableDoubleViewModel D => m_D;
      public EditableDoubleViewModel Z => m_Z;
      public EditableWorkOffsetMethodViewModel AssignWorkOffsetBy => m_AssignWorkOffsetBy;
      public EditableIntViewModel WorkOffset => m_WorkOffset;

      /// <summary>
      /// Unlike the command destroyers, these cast directly to IDisposable, so each editor type
      /// must implement that interface or the cast throws InvalidCastException.
      /// </summary>
      void DestroyPlaneNameProperty()
      {
         m_InPropertyDestroyer = true;
         EditableStringViewModel t_Original = m_PlaneName;
         
         m_PlaneName = null;
         RaisePropertyChanged("PlaneName");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }

      void DestroyUseDProperty()
      {
         m_InPropertyDestroyer = true;
         EditableBoolViewModel t_Original = m_UseD;
         
         m_UseD = null;
         RaisePropertyChanged("UseD");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }

      void DestroyDProperty()
      {
         m_InPropertyDestroyer = true;
         EditableDoubleViewModel t_Original = m_D;
         
         m_D = null;
         RaisePropertyChanged("D");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }

      void DestroyZProperty()
      {
         m_InPropertyDestroyer = true;
         EditableDoubleViewModel t_Original = m_Z;
         
         m_Z = null;
         RaisePropertyChanged("Z");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }

      /// <summary>
      /// Disposing the work-offset editor runs its own chain, which disconnects and disposes its
      /// two native value observers.
      /// </summary>
      void DestroyAssignWorkOffsetByProperty()
      {
         m_InPropertyDestroyer = true;
         EditableWorkOffsetMethodViewModel t_Original = m_AssignWorkOffsetBy;
         
         m_AssignWorkOffsetBy = null;
         RaisePropertyChanged("AssignWorkOffsetBy");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }

      void DestroyWorkOffsetProperty()
      {
         m_InPropertyDestroyer = true;
         EditableIntViewModel t_Original = m_WorkOffset;
         
         m_WorkOffset = null;
         RaisePropertyChanged("WorkOffset");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }

      public PlaneReferenceViewModelCollection PlaneReferences
      { // accessor
         get
         {
            return m_PlaneReferences;
         }
      }
      PlaneReferenceViewModelCollection m_PlaneReferences;

      /// <summary>
      /// The collection is cleared and announced before it is disposed, in the same order as the
      /// other destroyers.
      /// </summary>
      void DestroyPlaneReferencesProperty()
      {
         m_InPropertyDestroyer = true;
         PlaneReferenceViewModelCollection t_Original = m_PlaneReferences;

         m_PlaneReferences = null;
         RaisePropertyChanged("PlaneReferences");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            // Detached first, so the collection's own teardown raises no PlaneID.
            t_Original.CollectionChanged -= OnPlaneReferencesCollectionChanged;
            ((IDisposable) t_Original).Dispose();
         }
      }
      #endregion  // Properties (representing raw native model properties)

      #region Properties (view specific)
      /// <summary>
      /// Derived by CalcDefineDisplayModeAxisAs from EnterDisplayDataBy and
      /// IsSpindleOriginLabelYAxis. The private setter raises only on an actual change, so
      /// recomputing to the same axis stays silent.
      /// </summary>
      public DisplayModeAxis DefineDisplayModeAxisAs /* accessor */
      {
         get
         {
            return m_DefineDisplayModeAxisAs;
         }

         private set
         {
            if (m_DefineDisplayModeAxisAs != value)
            {
               m_DefineDisplayModeAxisAs = value;
               RaisePropertyChanged("DefineDisplayModeAxisAs");
            }
         }
      }
      DisplayModeAxis m_DefineDisplayModeAxisAs;

      /// <summary>
      /// Starts at Diametric, the zero value, until the SetEnterDisplayDataBy command picks another
      /// mode.
      /// </summary>
      public DisplayMode EnterDisplayDataBy
      {
         get
         {
            return m_EnterDisplayDataBy;
         }
         // Raising here goes through the override above, which is what keeps
         // DefineDisplayModeAxisAs in step with this mode.
         private set
         {
            if (m_EnterDisplayDataBy != value)
            {
               m_EnterDisplayDataBy = value;
               RaisePropertyChanged("EnterDisplayDataBy");
            }
         }
      }
      DisplayMode m_EnterDisplayDataBy;

      /// <summary>
      /// Unlike the two properties above, this setter is public, so outside code can flip the label
      /// axis and the override recomputes the axis.
      /// </summary>
      public bool IsSpindleOriginLabelYAxis
      {
         get
         {
            return m_IsSpindleOriginLabelYAxis;
         }
         set
         {
            if (m_IsSpindleOriginLabelYAxis != value)
            {
               m_IsSpindleOriginLabelYAxis = value;
               RaisePropertyChanged("IsSpindleOriginLabelYAxis");
            }
         }
      }
      bool m_IsSpindleOriginLabelYAxis;
      #endregion

#region Command methods
      /// <summary>
      /// The argument must name a WorkOffsetMethod member or hold its number: "Manual" and "1" both
      /// give Manual. An unknown name makes Enum.Parse throw ArgumentException, and a null argument
      /// throws ArgumentNullException.
      /// </summary>
      private void OnSetAssignWorkOffsetByCommand(string value)
      {
         AssignWorkOffsetBy.Value = (WorkOffsetMethod)Enum.Parse(typeof(WorkOffsetMethod), value);
      }

      /// <summary>
      /// Parsing follows the same rules. For example, "Radial" sets EnterDisplayDataBy to Radial,
      /// and its notification recomputes the axis to Y or X depending on the label flag.
      /// </summary>
      private void OnSetEnterDisplayDataByCommand(string value)
      {
         EnterDisplayDataBy = (DisplayMode)Enum.Parse(typeof(DisplayMode), value);
      }


      #endregion

      /// <summary>
      /// Any change to the collection, whether add, remove, replace, move or reset, is reported as
      /// a change of PlaneID rather than of PlaneReferences.
      /// </summary>
      private void OnPlaneReferencesCollectionChanged(
         object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         RaisePropertyChanged("PlaneID");
      }

      /// <summary>
      /// Worked cases: Diametric gives D whatever the label flag is; Radial with the Y label gives
      /// Y; Radial without it gives X.
      /// </summary>
      private void CalcDefineDisplayModeAxisAs()
      {
         DefineDisplayModeAxisAs = (EnterDisplayDataBy == DisplayMode.Diametric)
            ? DisplayModeAxis.D
            : ((IsSpindleOriginLabelYAxis) ? DisplayModeAxis.Y : DisplayModeAxis.X);

      }

      /// <summary>
      /// Because Enum.Parse also accepts numbers, "0" and "1" parse the same as the names Diametric
      /// and Radial.
      /// </summary>
      public enum DisplayMode
      {
         Diametric = 0,
         Radial = 1,
      }

      public enum DisplayModeAxis
      {
         D = 0,
         X = 1,
         Y = 2,
      }

      /// <summary>
      /// AddCollectionValue and RemoveCollectionValue read native values directly as this enum, so
      /// these numbers must match what the host stores.
      /// </summary>
      public enum WorkOffsetMethod
      {
         Automatic = 0,
         Manual = 1,
      }
   }  // class ToolpathLatheSpindleOriginViewModel
}
