using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using Microsoft.Win32.SafeHandles;
using System.ComponentModel;
using System.Xaml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ManagedUI.Interop
{
   [TypeConverter(typeof(ExpandableObjectConverter))]
   public partial class ViewModelBase : IViewModelBase, IDisposable
   {
      #region Properties (fields generated for use by adapter interop layer)
      static public string IsInvalidPropertyName;
      static public string ErrorSeverity;
      static public string WarningSeverity;
      static public string InformationSeverity;
      #endregion  // Properties (fields generated for use by adapter interop layer)

      private PropertyChangedEventHandler m_PropertyChanged;
      private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
      protected readonly NativeToolAngleHandle m_spNativeModel;
      protected unsafe IObservableModelProxy* m_pModelProxy;
      protected bool m_InPropertyDestroyer;
      private readonly NativeModelObserver m_spModelObserver;
      private bool m_IsDisposed;
      private Action m_PropertyDestroyer;

      /// <summary>
      /// Takes a counted reference to the host's model and attaches an observer to its proxy;
      /// Dispose releases both.
      /// </summary>
      public unsafe ViewModelBase(IToolpathLatheToolAngle* pNativeModel)
      {
         m_spNativeModel = new NativeToolAngleHandle(pNativeModel);
         // Every host model begins with its observable proxy.
         m_pModelProxy = (IObservableModelProxy*)pNativeModel;
         m_spModelObserver = new NativeModelObserver(m_pModelProxy);
      }

      /// <summary>
      /// Add and remove are synchronized on the instance, so handlers added or removed at the same
      /// time are not lost.
      /// </summary>
      public virtual event PropertyChangedEventHandler PropertyChanged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
         }
      }

      /// <summary>
      /// This method should be called by derived classes when needed.
      /// </summary>
      protected virtual void raise_PropertyChanged(Object sender, PropertyChangedEventArgs e)
      {
      // Make a temporary copy of the event to avoid possibility of
      // a race condition if the last subscriber unsubscribes
      // immediately after the null check and before the event is raised.
         PropertyChangedEventHandler handler = m_PropertyChanged;

         if ((handler != null))
         {
            handler(sender, e);
         }
      }

      /// <summary>
      /// Passes this instance as the sender. Overrides can add derived notifications after calling
      /// the base.
      /// </summary>
      public virtual void RaisePropertyChanged(String propertyName)
      {
         raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }

      public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
         }
      }

      protected virtual void raise_ErrorsChanged(Object sender, DataErrorsChangedEventArgs e)
      {
      // Make a temporary copy of the event to avoid possibility of
      // a race condition if the last subscriber unsubscribes
      // immediately after the null check and before the event is raised.
         EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;

         if ((handler != null))
         {
            handler(sender, e);
         }
      }

      /// <summary>
      /// Reads the interface pointer straight from the native handle; it is only valid until
      /// m_spNativeModel is disposed.
      /// </summary>
      [Browsable(false)]
      public unsafe IToolpathLatheToolAngle* RawNativeModel
      {
         get
         {
            return m_spNativeModel.GetNativeToolAngle();
         }
      }

      /// <summary>
      /// Ignores a destroyer that is already in the invocation list, so each one runs only once.
      /// </summary>
      protected void RegisterPropertyDestroyer(Action destroyer)
      {
         if (m_PropertyDestroyer == null ||
            Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
         {
            m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
         }
      }

      /// <summary>
      /// Runs the registered property destroyers once, while the native model is still held.
      /// </summary>
      private void ReleaseModel()
      {
         if (!m_IsDisposed)
         {
            m_IsDisposed = true;
            if (m_PropertyDestroyer != null)
            {
               m_PropertyDestroyer();
            }
            m_PropertyDestroyer = null;
         }
      }

      /// <summary>
      /// Overridable method to destroy unmanaged objects, and, if "disposing" is true, manged objects.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         // The property destroyers run first, then the observer is disposed, then the native
         // handle is disposed last, so the observer never outlives the handle it watches. Each
         // step runs even if the previous one throws.
         if (disposing)
         {
            try
            {
               ReleaseModel();
            }
            finally
            {
               try
               {
                  m_spModelObserver.Dispose();
               }
               finally
               {
                  m_spNativeModel.Dispose();
               }
            }
         }
      }

      /// <summary>
      /// Suppresses finalization because the native objects have already been disposed here.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      public void RaiseErrorsChanged(String propertyName)
      {
         raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
      }

      /// <summary>
      /// The host model reports no validation errors to this view model.
      /// </summary>
      public virtual bool HasErrors { get; }

      String IDataErrorInfo.Error
      {
         get { return String.Empty; }
      }

      String IDataErrorInfo.this[String propertyName]
      {
         get { return String.Empty; }
      }

      System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(String propertyName)
      {
         return null;
      }
   }  // class ViewModelBase
}
