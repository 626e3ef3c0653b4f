/*
 * Concrete feed rate view model. It adds a string command that parses its argument into the feed
 * rate enum and stores it in Value, and it reads native list values as the enum's number. It keeps
 * Value in its own storage instead of the base field. Its Dispose only sets its flag before the
 * base does the release.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using BriraTro.ViewModels.Toolpath;

namespace ManagedUI.Interop
{
	public partial class FeedRateTypeViewModel : FeedRateTypeViewModelBase
	{
		bool m_IsDisposed;
		ICommand m_AssignValueCommand;

		public unsafe FeedRateTypeViewModel(IToolpathLatheLead.IEditableFeedRateType* pNativeModel) : base(pNativeModel)
		{
			m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
			// Registered after the base's enter key destroyer, so on Dispose the enter key command
			// is cleared first.
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}

		// The native value holds the enum's number.
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType> collection, NativeLayout.FeedRateValuePointer* spValue) { collection.Add(*(ToolpathLatheLeadViewModel.FeedRateType*)spValue); }
		/// <summary>
		/// Remove drops only the first equal entry and leaves the list unchanged when none matches.
		/// </summary>
		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType> collection, NativeLayout.FeedRateValuePointer* spValue) { collection.Remove(*(ToolpathLatheLeadViewModel.FeedRateType*)spValue); }

		[DisplayName("AssignValueCommand")]
		[Browsable(false)]
		public ICommand AssignValueCommand
		{
			get { return m_AssignValueCommand; }
		}

		void DestroyAssignValueCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var command = m_AssignValueCommand;
			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");
			if (command as IDisposable != null)
			{
				((IDisposable)command).Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Uses its own auto-property storage; the base's m_Value is not read or written through
		/// this override.
		/// </summary>
		public override BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.FeedRateType Value
		{
			get; set;
		}

		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse takes a name or a number and is case-sensitive: "2" gives FeedRateType 2
			// even with no member of that value, while an unknown name or null throws.
			Value = (ToolpathLatheLeadViewModel.FeedRateType)Enum.Parse(typeof(ToolpathLatheLeadViewModel.FeedRateType), value);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
