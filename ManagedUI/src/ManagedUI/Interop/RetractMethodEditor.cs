/*
 * Concrete retract-method editor that reads native collection values as the RetractMethod enum and
 * adds an AssignValueCommand that turns a string into Value. Its destroyer is registered after the
 * base one, so disposal clears the enter-key command first and then this command.
 */
using BriraTro.ViewModels;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace ManagedUI.Interop
{
    public class RetractMethodEditor : RetractMethodEditorBase
    {
        #region Members

        private bool m_IsDisposed = false;
        private ICommand m_AssignValueCommand;

        #endregion

        public unsafe RetractMethodEditor(IToolpathLatheThreadRetractMotion.IEditableRetractMethod* pNativeModel) : base(pNativeModel)
        {
            // RelayCommand<String> forwards its string parameter to OnAssignValueCommand.
            m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<String>(OnAssignValueCommand);
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> collection, NativeLayout.NativeRetractValue* spValue) { collection.Add(*(ToolpathLatheThreadRetractMotionViewModel.RetractMethod*)spValue); }
        /// <summary>
        /// Remove takes out the first equal entry only and is a no-op when nothing matches.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.RetractMethod> collection, NativeLayout.NativeRetractValue* spValue) { collection.Remove(*(ToolpathLatheThreadRetractMotionViewModel.RetractMethod*)spValue); }

        #region IDisposable Members

        private void MarkDisposed()
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }

        #endregion

        #region IObservableModel Members

        private void RegisterPropertyDestroyers()
        {
        }

        #endregion

        #region IViewModelBase Members

        [DisplayNameAttribute("AssignValueCommand")]
        [BrowsableAttribute(false)]
        public ICommand AssignValueCommand
        {
            get { return m_AssignValueCommand; }
        }

        private void DestroyAssignValueCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var oldValue = m_AssignValueCommand;
            m_AssignValueCommand = null;
            // Bindings are told of the null command before the old instance is disposed.
            RaisePropertyChanged("AssignValueCommand");
            if (oldValue as IDisposable != null)
            {
                (oldValue as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// With its own backing field, this override leaves the base m_Value unused through Value,
        /// and the base DebuggerDisplay reads this property.
        /// </summary>
        public override ToolpathLatheThreadRetractMotionViewModel.RetractMethod Value { get; set; }

        private void OnAssignValueCommand(String value)
        {
            // Case-sensitive parse of a member name or a number: null, empty or unknown names
            // throw, while a numeric string such as "42" parses even when no member has that
            // value.
            Value = (ToolpathLatheThreadRetractMotionViewModel.RetractMethod)Enum.Parse(typeof(ToolpathLatheThreadRetractMotionViewModel.RetractMethod), value);
        }

        #endregion


        #region Protected Methods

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
                finally
                {

                    // Base disposal sits in the finally so it runs regardless of the flag update
                    // above.
                    base.Dispose(true /*disposing*/);
                }
            }
            else
            {
                try
                {

                }
                finally
                {
                    // Nothing is released locally when disposing is false; the call only forwards.
                    base.Dispose(false /*disposing*/);
                }
            }
        }

        #endregion
    }
}
