/*
 * Wraps the host's lathe tool-angle model for binding: one editable angle and two commands, each
 * paired with a destroyer. On disposal, ViewModelBase runs the destroyers once, in registration
 * order (plunge, feed, angle). Only then does it dispose its model observer and native handle, so
 * every property is cleared while the native model is still held.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
   public partial class ToolpathLatheToolAngleViewModel : ViewModelBase
   {
      /// <summary>
      /// The pointer goes to ViewModelBase, which takes a handle on it and casts it to its
      /// observable proxy, so it must point to a live host model.
      /// </summary>
      public unsafe ToolpathLatheToolAngleViewModel(IToolpathLatheToolAngle* pNativeModel) : base(pNativeModel)
      {
         // The angle editor starts with no native link and is the only member built here.
         m_ToolAngle = new ManagedUI.Interop.EditableDoubleViewModel();
         // The plunge and feed direction commands have no callbacks here; the host answers them.
         RegisterPropertyDestroyer(DestroyPlungeDirectionCommandProperty);
         RegisterPropertyDestroyer(DestroyFeedDirectionCommandProperty);
         // RegisterPropertyDestroyer skips a destroyer that is already in its list, so registering
         // one of these a second time adds nothing.
         RegisterPropertyDestroyer(DestroyToolAngleProperty);
      }

      #region Disposing (hook methods do nothing)

      /// <summary>
      /// In this file the flag is only written, on the first disposing call.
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
            // Base teardown runs in a finally block, so the destroyers, observer and handle are
            // still released if the step above throws.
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

      #region Properties (representing raw native model properties)
      [DisplayName("PlungeDirectionCommand")]
      public ICommand PlungeDirectionCommand
      { // accessor
         get
         {
            return m_PlungeDirectionCommand;
         }
      }
      ICommand m_PlungeDirectionCommand;
      
      /// <summary>
      /// Clears the field and raises PropertyChanged before disposal, so a view that re-reads the
      /// property sees null rather than a disposed command. A null or non-disposable command is
      /// simply dropped.
      /// </summary>
      void DestroyPlungeDirectionCommandProperty()
      {
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_PlungeDirectionCommand;
         m_PlungeDirectionCommand = null;
         RaisePropertyChanged("PlungeDirectionCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      [DisplayName("FeedDirectionCommand")]
      public ICommand FeedDirectionCommand
      { // accessor
         get
         {
            return m_FeedDirectionCommand;
         }
      }
      ICommand m_FeedDirectionCommand;
      
      void DestroyFeedDirectionCommandProperty()
      {
         m_InPropertyDestroyer = true;
      ICommand t_Original = m_FeedDirectionCommand;
         m_FeedDirectionCommand = null;
         RaisePropertyChanged("FeedDirectionCommand");
      IDisposable t_Disposable = t_Original as IDisposable;

         if (t_Disposable != null)
         {
            t_Disposable.Dispose();
         }
      }

      ManagedUI.Interop.EditableDoubleViewModel m_ToolAngle;

      public ManagedUI.Interop.EditableDoubleViewModel ToolAngle => m_ToolAngle;

      /// <summary>
      /// The editor is cast straight to IDisposable, so its type must implement that interface.
      /// </summary>
      void DestroyToolAngleProperty()
      {
         m_InPropertyDestroyer = true;
         ManagedUI.Interop.EditableDoubleViewModel t_Original = m_ToolAngle;
         
         m_ToolAngle = null;
         RaisePropertyChanged("ToolAngle");

         // http://msdn.microsoft.com/en-us/library/fs2xkftw%28v=vs.110%29.aspx
         if (t_Original != null)
         {
            ((IDisposable) t_Original).Dispose();
         }
      }
      #endregion  // Properties (representing raw native model properties)
   }  // class ToolpathLatheToolAngleViewModel
}
