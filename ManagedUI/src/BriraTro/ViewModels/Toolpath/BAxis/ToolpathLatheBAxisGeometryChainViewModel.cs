/*
 * Wraps a native lathe B-axis geometry chain model for binding, exposing a chain reference
 * collection, an editable compensation direction, a selected chain name and four chain commands.
 * The constructor builds each owned value and hands a matching destroyer to
 * RegisterPropertyDestroyer. Each destroyer follows the same order: clear the field, raise
 * PropertyChanged, then dispose the old value. The nested editable view model turns native
 * collection values into CompensationDirection by reading their raw number, so the enum's
 * numbering has to agree with the native side.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using MCCoreBase.ViewModels.Chaining;
using BriraTro.ViewModels.Toolpath;
using BriraTro.ViewModels.Toolpath.BAxis;
using ManagedUI.Interop;

namespace BriraTro.ViewModels.Toolpath.BAxis
{
	public partial class ToolpathLatheBAxisGeometryChainViewModel : ManagedUI.Interop.GeometryChainViewModelBase
	{
		bool m_IsDisposed;
		MCCoreBase.ViewModels.Chaining.ChainReferenceViewModelCollection m_ChainReferences;
		EditableCompensationDirectionViewModel m_CompensateChainsTo;
		EditableStringViewModel m_SelectedChainName;
		System.Windows.Input.ICommand m_ChangeAtPointCommand;
		System.Windows.Input.ICommand m_ChainManagerCommand;
		System.Windows.Input.ICommand m_ChainGotFocusCommand;
		System.Windows.Input.ICommand m_ChainLostFocusCommand;

		/// <summary>
		/// pNativeModel is dereferenced here to read CompensateChainsTo, so it must be a live,
		/// non-null native chain; the base receives the same pointer before this body runs.
		/// </summary>
		public unsafe ToolpathLatheBAxisGeometryChainViewModel(global::IToolpathLatheBAxisGeometryChain* pNativeModel) : base(pNativeModel)
		{
			m_ChainReferences = new MCCoreBase.ViewModels.Chaining.ChainReferenceViewModelCollection();
			RegisterPropertyDestroyer(DestroyChainReferencesProperty);
			// The editable direction wraps the nested native CompensateChainsTo object, not this
			// chain, so it observes and releases that object separately.
			m_CompensateChainsTo = new EditableCompensationDirectionViewModel(pNativeModel->CompensateChainsTo);
			RegisterPropertyDestroyer(DestroyCompensateChainsToProperty);
			m_SelectedChainName = new EditableStringViewModel();
			RegisterPropertyDestroyer(DestroySelectedChainNameProperty);
			// The chain commands have no callbacks here; the host answers them.
			RegisterPropertyDestroyer(DestroyChangeAtPointCommandProperty);
			RegisterPropertyDestroyer(DestroyChainManagerCommandProperty);
			RegisterPropertyDestroyer(DestroyChainGotFocusCommandProperty);
			RegisterPropertyDestroyer(DestroyChainLostFocusCommandProperty);
		}

		void MarkDisposed()
		{
			// Cleanup on dispose
			if (!m_IsDisposed)
				m_IsDisposed = true;
		}


		public MCCoreBase.ViewModels.Chaining.ChainReferenceViewModelCollection ChainReferences { get { return m_ChainReferences; } }

		public EditableCompensationDirectionViewModel CompensateChainsTo { get { return m_CompensateChainsTo; } }

		public EditableStringViewModel SelectedChainName { get { return m_SelectedChainName; } }

		/// <summary>
		/// The field is cleared and PropertyChanged raised before the old collection is disposed. A
		/// binding that re-reads ChainReferences during the event then gets null rather than a
		/// disposed collection.
		/// </summary>
		void DestroyChainReferencesProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainReferences;

			m_ChainReferences = null;
			RaisePropertyChanged("ChainReferences");

			// The null check lets a second run of this destroyer pass harmlessly after the first
			// has already cleared the field.
			if (oldValue != null)
				((IDisposable)oldValue).Dispose();

		}

		void DestroyCompensateChainsToProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_CompensateChainsTo;

			m_CompensateChainsTo = null;
			RaisePropertyChanged("CompensateChainsTo");

			// No cast is needed here because the editable view model's own type already exposes
			// Dispose.
			if (oldValue != null)
				oldValue.Dispose();

		}

		void DestroySelectedChainNameProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_SelectedChainName;

			m_SelectedChainName = null;
			RaisePropertyChanged("SelectedChainName");

			if (oldValue != null)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Changes the methode of change at point.
		/// </summary>
		[DisplayName("ChangeAtPointCommand")]
		public System.Windows.Input.ICommand ChangeAtPointCommand { get { return m_ChangeAtPointCommand; } }

		void DestroyChangeAtPointCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChangeAtPointCommand;

			m_ChangeAtPointCommand = null;
			RaisePropertyChanged("ChangeAtPointCommand");

			// An ICommand need not be disposable, so only commands that are IDisposable get
			// disposed; others are just dropped. A null field fails the type test and is skipped.
			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command for open the chain manager.
		/// </summary>
		[DisplayName("ChainManagerCommand")]
		public System.Windows.Input.ICommand ChainManagerCommand { get { return m_ChainManagerCommand; } }

		void DestroyChainManagerCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainManagerCommand;

			m_ChainManagerCommand = null;
			RaisePropertyChanged("ChainManagerCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command to trigger when the chain selection control gets focus
		/// </summary>
		[DisplayName("ChainGotFocusCommand")]
		public System.Windows.Input.ICommand ChainGotFocusCommand { get { return m_ChainGotFocusCommand; } }

		void DestroyChainGotFocusCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainGotFocusCommand;

			m_ChainGotFocusCommand = null;
			RaisePropertyChanged("ChainGotFocusCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command to trigger when the chain selection control looses focus
		/// </summary>
		[DisplayName("ChainLostFocusCommand")]
		public System.Windows.Input.ICommand ChainLostFocusCommand { get { return m_ChainLostFocusCommand; } }

		void DestroyChainLostFocusCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainLostFocusCommand;

			m_ChainLostFocusCommand = null;
			RaisePropertyChanged("ChainLostFocusCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();
		}

		/// <summary>
		/// Releases the resources used by the <see cref="BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel" /> class.
		/// </summary>
		/// <param name="disposing">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// MarkDisposed runs in the try and the base release in the finally, so the base still
			// releases its state even if marking throws. A finalizer call (disposing false) goes
			// straight to the base.
			if (disposing)
			{
				try
				{
					MarkDisposed();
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
					base.Dispose(disposing);
				}
			}
		}

		/// <summary>
		/// An editable view-model for <see cref="BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection"/>.
		/// </summary>
		public partial class EditableCompensationDirectionViewModel
			: ManagedUI.Interop.AssignableValueViewModel
		{
			bool m_IsDisposed;

			/// <summary>
			/// All native setup is left to the base; this type adds only the value conversion and
			/// its disposed flag.
			/// </summary>
			public unsafe EditableCompensationDirectionViewModel(global::IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* pNativeModel)
				: base(pNativeModel)
			{
			}

			void MarkDisposed()
			{
				// Cleanup on dispose
				if (!m_IsDisposed)
					m_IsDisposed = true;
			}

			// The native value holds the enum's number.
			protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<CompensationDirection> collection, NativeLayout.NativeCompensationDirectionValue* spValue)
			{
				// The native value's leading bytes are reinterpreted as the enum. For example, a
				// native value holding 1 is added as Right.
				collection.Add(*(CompensationDirection*)spValue);
			}

			protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<CompensationDirection> collection, NativeLayout.NativeCompensationDirectionValue* spValue)
			{
				// Removal relies on enum equality, so it removes the first entry equal to the
				// converted value. If no entry matches, the collection is left unchanged.
				collection.Remove(*(CompensationDirection*)spValue);
			}

			/// <summary>
			/// Releases the resources used by the <see cref="BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.EditableCompensationDirectionViewModel" /> class.
			/// </summary>
			/// <param name="disposing">Whether it was called from Dispose.</param>
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					try
					{
						MarkDisposed();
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
						base.Dispose(disposing);
					}
				}
			}
		}

		/// <summary>
		/// Side to which the chains are compensated.
		/// </summary>
		public enum CompensationDirection
		{
			/// <summary>
			/// AddCollectionValue and RemoveCollectionValue map native numbers to Left = 0 and
			/// Right = 1. Renumbering these members would change which side every native value maps
			/// to.
			/// </summary>
			Left = 0,
			Right = 1,
		}
	}
}
