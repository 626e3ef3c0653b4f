/*
 * Wraps a host lathe tool-selection model for binding. It holds a tool slot, a collection of tool
 * references and five tool commands. The constructor builds the two child view models, then hands
 * one destroyer per property to RegisterPropertyDestroyer in NativeBackedViewModel.
 * NativeBackedViewModel invokes those destroyers from ReleaseModel once Dispose(true) reaches it.
 * Each destroyer clears its field, announces the change, then disposes the old object, so bindings
 * let go of a child before it is torn down. Dispose(true) marks this class and always continues
 * into the base, which then releases the observer and the native model.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using MCCoreBase.ViewModels.Toolpath;
using ManagedUI.Interop;
using System.Runtime.ExceptionServices;

namespace BriraTro.ViewModels
{
    /// <summary>
    /// The native pointer goes to NativeBackedViewModel, which keeps the model record and the
    /// observer; this class adds only managed children and their teardown.
    /// </summary>
    public class ToolpathLatheToolSelectionViewModel : NativeBackedViewModel
    {
        #region fields

        /// <summary>
        /// This class's own flag; the base keeps a separate private flag of the same name, and that
        /// one gates the destroyers.
        /// </summary>
        private bool              m_IsDisposed;
        private ICommand          m_SelectLibraryToolCommand;
        private ICommand          m_CreateNew3DToolCommand;
        private ICommand          m_CreateNewToolCommand;
        private ICommand          m_EditToolCommand;
        private ICommand          m_SelectInsertDefinitionCommand;
        private EditableIntViewModel
                                  m_ToolSlot;
        private ToolpathToolReferenceViewModelCollection
                                  m_ToolReferences;

        #endregion //fields

        /// <summary>
        /// Both child view models exist before their destroyers are registered. The base ignores a
        /// second registration of the same method on the same instance, and it drops the destroyer
        /// list after one run, so each destroyer runs at most once.
        /// </summary>
        public unsafe ToolpathLatheToolSelectionViewModel(IToolpathLatheToolSelection* pNativeModel) : base(pNativeModel)
        {
            m_ToolSlot = new EditableIntViewModel();
            m_ToolReferences = new ToolpathToolReferenceViewModelCollection();
            // Destroyers are combined in this order, so at teardown ToolSlot goes first, then
            // ToolReferences, then the five commands.
            RegisterPropertyDestroyer(DestroyToolSlotProperty);
            RegisterPropertyDestroyer(DestroyToolReferencesProperty);
            // The tool commands have no callbacks here; the host answers them.
            RegisterPropertyDestroyer(DestroySelectLibraryToolCommandProperty);
            RegisterPropertyDestroyer(DestroyCreateNew3DToolCommandProperty);
            RegisterPropertyDestroyer(DestroyCreateNewToolCommandProperty);
            RegisterPropertyDestroyer(DestroyEditToolCommandProperty);
            RegisterPropertyDestroyer(DestroySelectInsertDefinitionCommandProperty);
        }

        #region destruction

        /// <summary>
        /// Flips only this class's flag, once; it neither touches the base flag nor runs any
        /// destroyer.
        /// </summary>
        private void ReleaseModel()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }

        private void OnDisposed()
        {
        }


        #endregion //destruction

        #region commands
        [DisplayName("SelectLibraryToolCommand")]
        public ICommand SelectLibraryToolCommand => m_SelectLibraryToolCommand;
        /// <summary>
        /// Order matters here. The field is nulled before PropertyChanged, so a listener that
        /// re-reads the property gets null. The old command is disposed only afterwards, so no
        /// listener meets a disposed object during the notification. The as cast skips disposal
        /// when the command is null or not IDisposable.
        /// </summary>
        private void DestroySelectLibraryToolCommandProperty()
        {
            // Sets the base class's teardown flag before the change is announced; nothing in this
            // class clears it again.
            m_InPropertyDestroyer = true;
            ICommand command = m_SelectLibraryToolCommand;
            m_SelectLibraryToolCommand = null;
            RaisePropertyChanged("SelectLibraryToolCommand");
            (command as IDisposable)?.Dispose();
            // Keeps this instance reachable until the destroyer ends, so the garbage collector
            // cannot reclaim it while the notification is running.
            GC.KeepAlive(this);
        }
        [DisplayName("CreateNew3DToolCommand")]
        public ICommand CreateNew3DToolCommand => m_CreateNew3DToolCommand;
        /// <summary>
        /// Same clear, announce, then dispose sequence as DestroySelectLibraryToolCommandProperty.
        /// </summary>
        private void DestroyCreateNew3DToolCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_CreateNew3DToolCommand;
            m_CreateNew3DToolCommand = null;
            RaisePropertyChanged("CreateNew3DToolCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }
        [DisplayName("CreateNewToolCommand")]
        public ICommand CreateNewToolCommand => m_CreateNewToolCommand;
        /// <summary>
        /// Same clear, announce, then dispose sequence as the other command destroyers.
        /// </summary>
        private void DestroyCreateNewToolCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_CreateNewToolCommand;
            m_CreateNewToolCommand = null;
            RaisePropertyChanged("CreateNewToolCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        [DisplayName("EditToolCommand")]
        public ICommand EditToolCommand => m_EditToolCommand;
        /// <summary>
        /// Same clear, announce, then dispose sequence as the other command destroyers.
        /// </summary>
        private void DestroyEditToolCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_EditToolCommand;
            m_EditToolCommand = null;
            RaisePropertyChanged("EditToolCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }
        [DisplayName("SelectInsertDefinitionCommand")]
        public ICommand SelectInsertDefinitionCommand => m_SelectInsertDefinitionCommand;

        /// <summary>
        /// Same clear, announce, then dispose sequence; it is registered last, so it runs last.
        /// </summary>
        private void DestroySelectInsertDefinitionCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand command = m_SelectInsertDefinitionCommand;
            m_SelectInsertDefinitionCommand = null;
            RaisePropertyChanged("SelectInsertDefinitionCommand");
            (command as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion //commands

        #region properties
        /// <summary>
        /// Uses a direct cast rather than as. A null slot skips Dispose through the
        /// null-conditional, but a non-null slot must implement IDisposable for the call to go
        /// through.
        /// </summary>
        private void DestroyToolSlotProperty()
        {
            m_InPropertyDestroyer = true;
            var toolSlot = m_ToolSlot;
            m_ToolSlot = null;
            RaisePropertyChanged("ToolSlot");
            ((IDisposable)toolSlot)?.Dispose();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns null once DestroyToolReferencesProperty has run.
        /// </summary>
        public ToolpathToolReferenceViewModelCollection ToolReferences => m_ToolReferences;

        private void DestroyToolReferencesProperty()
        {
            m_InPropertyDestroyer = true;
            var toolReferences = m_ToolReferences;
            m_ToolReferences = null;
            RaisePropertyChanged("ToolReferences");
            ((IDisposable)toolReferences)?.Dispose();
            GC.KeepAlive(this);
        }
        #endregion //properties

        #region IDisposable impl
        /// <summary>
        /// Dispose(true) marks this class and, through finally, always reaches base.Dispose(true),
        /// even if the marking throws. On the finalizer path only base.Dispose(false) runs, and
        /// NativeBackedViewModel does no work for it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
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
                finally //continue destructor chain
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally //continue destructor chain
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion //IDisposable impl
    }
}
