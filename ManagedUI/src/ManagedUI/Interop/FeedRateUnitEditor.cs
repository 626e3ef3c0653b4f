/*
 * Concrete feed-rate unit editor that reads native collection values as the FeedRateUnit enum and
 * adds an AssignValueCommand that parses a string into Value. The command's destroyer is
 * registered after the base's, so during disposal the enter-key command is cleared first and this
 * command second, both before the native observers are released.
 */
using BriraTro.ViewModels;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace ManagedUI.Interop
{
    public class FeedRateUnitEditor : FeedRateUnitEditorBase
    {
        #region Members

        private bool m_IsDisposed = false;
        private ICommand m_AssignValueCommand;

        #endregion

        public unsafe FeedRateUnitEditor(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
        {
            // The command passes its string parameter straight to OnAssignValueCommand.
            m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<String>(OnAssignValueCommand);
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }

        // The native value holds the enum's number.
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> collection, NativeLayout.NativeFeedRateValue* spValue) { collection.Add(*(ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit*)spValue); }
        /// <summary>
        /// ObservableCollection.Remove drops only the first equal entry and does nothing when none
        /// matches.
        /// </summary>
        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit> collection, NativeLayout.NativeFeedRateValue* spValue) { collection.Remove(*(ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit*)spValue); }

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

        [BrowsableAttribute(false)]
        [DisplayNameAttribute("AssignValueCommand")]
        public ICommand AssignValueCommand
        {
            get { return m_AssignValueCommand; }
        }

        private void DestroyAssignValueCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var command = m_AssignValueCommand;
            m_AssignValueCommand = null;
            // Notifying before disposal lets bindings switch to the null command before the old
            // one is torn down.
            RaisePropertyChanged("AssignValueCommand");
            if (command as IDisposable != null)
            {
                (command as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// This auto-property has its own backing field, so the base class's m_Value is not read or
        /// written through Value here, and the base DebuggerDisplay shows this value.
        /// </summary>
        public override ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit Value { get; set; }

        private void OnAssignValueCommand(String value)
        {
            // Enum.Parse is case-sensitive and accepts names or numbers: a name not in the enum,
            // an empty string or null throws, while a number such as "42" parses even if no member
            // has that value.
            Value = (ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit)Enum.Parse(typeof(ToolpathLatheThreadRetractMotionViewModel.FeedRateUnit), value);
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

                    // Runs in a finally so base disposal still happens whatever the local step
                    // does.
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
                    base.Dispose(false /*disposing*/);
                }
            }
        }

        #endregion
    }
}
