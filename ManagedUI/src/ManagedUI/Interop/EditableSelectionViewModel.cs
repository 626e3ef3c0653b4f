/*
 * Provides the bindable editor for a work-offset choice held by the host: the current value,
 * standard and recent value lists, state flags and commands. The constructor creates two native
 * value observers on the base's model proxy. Dispose first disconnects and resets them, then runs
 * the base teardown, then disposes the two observer objects. Subclasses decide how a native value
 * becomes a WorkOffsetMethod through the two abstract collection hooks.
 * AssignableSelectionViewModel adds a command that parses a string into Value, and
 * EditableWorkOffsetMethodViewModel supplies the hooks by reading the native value as the enum.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using WorkOffsetMethod = BriraTro.ViewModels.ToolpathLatheSpindleOriginViewModel.WorkOffsetMethod;

namespace ManagedUI.Interop
{
   /// <summary>
   /// The debugger shows the DebuggerDisplay text without quotes, for example {Manual}.
   /// </summary>
   [DebuggerDisplay("{DebuggerDisplay,nq}")]
   public abstract class EditableSelectionViewModel : WorkOffsetNativeViewModelBase, IDisposable
   {
      private bool m_IsDisposed;
      private ICommand m_EnterKeyCommand;
      private ICommand m_DeleteCommand;
      /// <summary>
      /// Backs this class's Value. AssignableSelectionViewModel overrides Value with its own
      /// storage, so there this field is bypassed.
      /// </summary>
      private WorkOffsetMethod m_Value;
      private ObservableCollection<WorkOffsetMethod> m_StandardValues;
      private ObservableCollection<WorkOffsetMethod> m_RecentValues;
      /// <summary>
      /// Both observers are readonly and live as long as this object; Dispose disconnects them
      /// before it disposes them.
      /// </summary>
      private readonly NativeValueObserver m_spStandardValuesObserver;
      private readonly NativeValueObserver m_spRecentValuesObserver;

      /// <summary>
      /// Attaches an observer for the standard and for the recent values to the host's editable
      /// value; Dispose detaches both.
      /// </summary>
      protected unsafe EditableSelectionViewModel(IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pNativeModel) : base(pNativeModel)
      {
         // The base constructor has already run and set m_pModelProxy, so both observers watch the
         // same proxy.
         m_spStandardValuesObserver = new NativeValueObserver(m_pModelProxy);
         m_spRecentValuesObserver = new NativeValueObserver(m_pModelProxy);
         // Both lists start empty, and they are the instances the getters return until a setter
         // replaces them.
         m_StandardValues = new ObservableCollection<WorkOffsetMethod>();
         m_RecentValues = new ObservableCollection<WorkOffsetMethod>();
         RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
      }

      /// <summary>
      /// Implementations add the value that spValue points to into the given list, so the pointer
      /// must be valid for the duration of the call.
      /// </summary>
      protected abstract unsafe void AddCollectionValue(ObservableCollection<WorkOffsetMethod> collection, NativeLayout.NativeWorkOffsetMethodValue* spValue);

      /// <summary>
      /// The counterpart of AddCollectionValue, removing the pointed-to value from the given list.
      /// </summary>
      protected abstract unsafe void RemoveCollectionValue(ObservableCollection<WorkOffsetMethod> collection, NativeLayout.NativeWorkOffsetMethodValue* spValue);

      /// <summary>
      /// Disconnects each observer's native selection and then resets that observer, standard
      /// before recent. The early return makes a second call do nothing, which matters because
      /// Dispose reaches this method on every disposing call.
      /// </summary>
      private unsafe void ReleaseValueObservers()
      {
         if (m_IsDisposed)
            return;
         // The selection pointer is read from the observer's record before reset runs on that
         // observer.
         NativeMethods.Disconnect(m_spStandardValuesObserver.op_MemberSelection());
         m_spStandardValuesObserver.reset();
         NativeMethods.Disconnect(m_spRecentValuesObserver.op_MemberSelection());
         m_spRecentValuesObserver.reset();

         if (!m_IsDisposed)
         {
            m_IsDisposed = true;
         }
      }

      [Category("EditableValue")]
      [DisplayName("EnterKeyCommand")]
      public ICommand EnterKeyCommand
      { // accessor
         get
         {
            return m_EnterKeyCommand;
         }
      }

      /// <summary>
      /// The field is cleared and announced before the command is disposed, so a bound view that
      /// re-reads EnterKeyCommand sees null; a command that is not IDisposable is just dropped.
      /// </summary>
      private void DestroyEnterKeyCommandProperty()
      {
         m_InPropertyDestroyer = true;
         ICommand command = m_EnterKeyCommand;
         m_EnterKeyCommand = null;
         RaisePropertyChanged("EnterKeyCommand");
         IDisposable disposable = command as IDisposable;

         if (disposable != null)
         {
            disposable.Dispose();
         }
      }

      [Category("EditableValue")]
      [DisplayName("DeleteCommand")]
      public ICommand DeleteCommand
      { // accessor
         get
         {
            return m_DeleteCommand;
         }
      }

      /// <summary>
      /// Virtual so the assignable subclass can supply its own storage; this version stores the
      /// value without raising PropertyChanged.
      /// </summary>
      [Category("EditableValue")]
      public virtual WorkOffsetMethod Value
      {
         get
         {
            return m_Value;
         }
         set
         {
            m_Value = value;
         }
      }

      /// <summary>
      /// These flags are plain auto-properties, so setting them raises no change notification.
      /// </summary>
      [Category("EditableValue")]
      public bool IsEnabled { get; set; }

      [Category("EditableValue")]
      public bool IsReadOnly { get; set; }

      [Category("EditableValue")]
      public bool IsHardLocked { get; set; }

      [Category("EditableValue")]
      public bool IsSoftLocked { get; set; }

      [Category("EditableValue")]
      public bool HasSyntaxError { get; set; }

      [Category("EditableValue")]
      public bool HasValue { get; set; }

      /// <summary>
      /// The setter swaps in a new list without raising PropertyChanged, so a view bound to the old
      /// list is not told of the swap.
      /// </summary>
      [Category("EditableValue")]
      public ObservableCollection<WorkOffsetMethod> StandardValues
      {
         get
         {
            return m_StandardValues;
         }
         set
         {
            m_StandardValues = value;
         }
      }

      [Category("EditableValue")]
      public bool UseRecentValues { get; set; }

      [Category("EditableValue")]
      public bool CanRemoveRecentValues { get; set; }

      [Category("EditableValue")]
      public ObservableCollection<WorkOffsetMethod> RecentValues
      {
         get
         {
            return m_RecentValues;
         }
         set
         {
            m_RecentValues = value;
         }
      }

      protected virtual string DebuggerDisplay
      {
         get
         {
            return "{" + Value.ToString() + "}";
         }
      }

      /// <summary>
      /// Overridable method to destroy unmanaged objects, and, if "disposing" is true, manged objects.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // The observers are released first, then the base teardown runs, then the recent observer
         // object and finally the standard one are disposed. Each step sits in a finally block, so
         // later steps run even if an earlier one throws.
         if (disposing)
         {
            try
            {
               ReleaseValueObservers();
            }
            finally
            {
               try
               {
                  base.Dispose(true);
               }
               finally
               {
                  try
                  {
                     m_spRecentValuesObserver.Dispose();
                  }
                  finally
                  {
                     m_spStandardValuesObserver.Dispose();
                  }
               }
            }
         }
         else
         {
            // The finalizer path only passes through to the base; the observers are not touched
            // here.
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
   /// Adds AssignValueCommand, which sets Value from a string argument.
   /// </summary>
   public abstract class AssignableSelectionViewModel : EditableSelectionViewModel
   {
      private bool m_IsDisposed;
      private ICommand m_AssignValueCommand;

      protected unsafe AssignableSelectionViewModel(IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pNativeModel) : base(pNativeModel)
      {
         // The relay command is built before its destroyer is registered; at teardown the
         // destroyer clears it and disposes it if it is disposable.
         m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
         RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
      }

      [Browsable(false)]
      [DisplayName("AssignValueCommand")]
      public ICommand AssignValueCommand
      { // accessor
         get
         {
            return m_AssignValueCommand;
         }
      }

      /// <summary>
      /// Uses the same clear, announce, then dispose order as the enter-key destroyer.
      /// </summary>
      private void DestroyAssignValueCommandProperty()
      {
         m_InPropertyDestroyer = true;
         ICommand command = m_AssignValueCommand;
         m_AssignValueCommand = null;
         RaisePropertyChanged("AssignValueCommand");
         IDisposable disposable = command as IDisposable;

         if (disposable != null)
         {
            disposable.Dispose();
         }
      }

      /// <summary>
      /// Replaces the base storage with this class's own backing field, still without change
      /// notification; every caller of Value, DebuggerDisplay included, reads this field.
      /// </summary>
      public override WorkOffsetMethod Value { get; set; }

      private void OnAssignValueCommand(string value)
      {
         // "Automatic" or "0" gives Automatic, and "Manual" or "1" gives Manual. An undefined
         // number such as "5" is accepted and stored as is, any other name makes Enum.Parse throw
         // ArgumentException, and null throws ArgumentNullException.
         Value = (WorkOffsetMethod)Enum.Parse(typeof(WorkOffsetMethod), value);
      }

      /// <summary>
      /// Overridable method to destroy unmanaged objects, and, if "disposing" is true, manged objects.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            try
            {
               // In this file the flag is only written; the base chain still runs from the finally
               // block.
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
   }
}

namespace BriraTro.ViewModels
{
   public partial class ToolpathLatheSpindleOriginViewModel
   {
      #region class EditableWorkOffsetMethodViewModel
      public partial class EditableWorkOffsetMethodViewModel : ManagedUI.Interop.AssignableSelectionViewModel
      {
         #region Disposing

         private bool m_IsDisposed;

         public unsafe EditableWorkOffsetMethodViewModel(IToolpathLatheSpindleOrigin.IEditableWorkOffsetMethod* pNativeModel) : base(pNativeModel)
         {
         }

         // The native value holds the enum's number.
         protected override unsafe void AddCollectionValue(ObservableCollection<WorkOffsetMethod> collection, NativeLayout.NativeWorkOffsetMethodValue* spValue)
         {
            // Reads an int-sized WorkOffsetMethod from the start of the native value and appends
            // it without checking, so a value already in the list is added again.
            collection.Add(*(WorkOffsetMethod*)spValue);
         }

         protected override unsafe void RemoveCollectionValue(ObservableCollection<WorkOffsetMethod> collection, NativeLayout.NativeWorkOffsetMethodValue* spValue)
         {
            // Collection Remove drops only the first equal entry, and when none matches it returns
            // false without throwing.
            collection.Remove(*(WorkOffsetMethod*)spValue);
         }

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
                  // Base teardown runs from finally, so the observers are released even if the
                  // step above throws.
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

         #endregion  // Disposing

      }  // class EditableWorkOffsetMethodViewModel
      #endregion  // class EditableWorkOffsetMethodViewModel

   }  // class ToolpathLatheSpindleOriginViewModel
}
