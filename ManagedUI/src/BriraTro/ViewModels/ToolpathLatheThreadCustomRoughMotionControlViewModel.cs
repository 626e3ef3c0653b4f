/*
 * Presents the custom rough motion settings of a lathe thread toolpath as a set of editor view
 * models, one per setting, plus two enum command properties. Only the cut-depth editor is built
 * over a native model, read from the host model's CalculateCutDepthBy member; the other editors
 * are created without one. Each property gets a destroyer registered with the base. Each destroyer
 * clears its field, announces the change and then disposes what it held. Nested classes supply the
 * typed editors and the two enums whose numbers the native side stores.
 */
using ManagedUI.Interop;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace BriraTro.ViewModels
{
    public class ToolpathLatheThreadCustomRoughMotionControlViewModel : ToolpathViewModelBase
    {
		private bool m_IsDisposed;
		private ICommand m_EnumCalculateStepByCommand;
		private ICommand m_EnumCalculateCutDepthByCommand;
		private EditableStepMethodViewModel m_CalculateStepBy;
		private EditableIntViewModel m_NumberOfSteps;
		private EditableDoubleViewModel m_PercentOfToolWidth;
		private EditableCutDepthMethodViewModel m_CalculateCutDepthBy;
		private EditableDoubleViewModel m_MaxFirstPassStepdown;

		/// <summary>
		/// pNativeModel must point to a live host model, because it is dereferenced here to read
		/// CalculateCutDepthBy. The new editor then wraps that pointer in its own native handle
		/// through its base chain.
		/// </summary>
		public unsafe ToolpathLatheThreadCustomRoughMotionControlViewModel(IToolpathLatheThreadCustomRoughMotionControl* pNativeModel)
		{
			m_CalculateStepBy = new EditableStepMethodViewModel();
			m_NumberOfSteps = new EditableIntViewModel();
			m_PercentOfToolWidth = new EditableDoubleViewModel();
			m_CalculateCutDepthBy = new EditableCutDepthMethodViewModel(pNativeModel->CalculateCutDepthBy);
			m_MaxFirstPassStepdown = new EditableDoubleViewModel();
			// The enum commands have no callbacks in this view model; the editors take the values.
			RegisterPropertyDestroyer(DestroyEnumCalculateStepByCommandProperty);
			RegisterPropertyDestroyer(DestroyEnumCalculateCutDepthByCommandProperty);
			RegisterPropertyDestroyer(DestroyCalculateStepByProperty);
			RegisterPropertyDestroyer(DestroyNumberOfStepsProperty);
			RegisterPropertyDestroyer(DestroyPercentOfToolWidthProperty);
			RegisterPropertyDestroyer(DestroyCalculateCutDepthByProperty);
			RegisterPropertyDestroyer(DestroyMaxFirstPassStepdownProperty);
		}

		[DisplayName("EnumCalculateStepByCommand")]
		public ICommand EnumCalculateStepByCommand
		{
			get
			{
				return m_EnumCalculateStepByCommand;
			}
		}
		/// <summary>
		/// Clears the field and raises PropertyChanged before disposing, so a binding that rereads
		/// the property on the event gets null rather than a command already disposed. A command
		/// that does not implement IDisposable is just dropped.
		/// </summary>
		private void DestroyEnumCalculateStepByCommandProperty()
		{
			// m_InPropertyDestroyer belongs to the base and is set before the change is raised, so
			// every handler of this event runs while it reads true.
			m_InPropertyDestroyer = true;
			ICommand command = m_EnumCalculateStepByCommand;
			m_EnumCalculateStepByCommand = null;
			RaisePropertyChanged("EnumCalculateStepByCommand");
			var disposable = command as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}

		[DisplayName("EnumCalculateCutDepthByCommand")]
		public ICommand EnumCalculateCutDepthByCommand
		{
			get
			{
				return m_EnumCalculateCutDepthByCommand;
			}
		}
		private void DestroyEnumCalculateCutDepthByCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand command = m_EnumCalculateCutDepthByCommand;
			m_EnumCalculateCutDepthByCommand = null;
			RaisePropertyChanged("EnumCalculateCutDepthByCommand");
			var disposable = command as IDisposable;
			if (disposable != null)
				disposable.Dispose ();
		}

		public EditableStepMethodViewModel CalculateStepBy => m_CalculateStepBy;
		public EditableIntViewModel NumberOfSteps => m_NumberOfSteps;
		public EditableDoubleViewModel PercentOfToolWidth => m_PercentOfToolWidth;
		public EditableCutDepthMethodViewModel CalculateCutDepthBy => m_CalculateCutDepthBy;
		public EditableDoubleViewModel MaxFirstPassStepdown => m_MaxFirstPassStepdown;

		/// <summary>
		/// Follows the command destroyers' order: null the field, raise the change, then dispose
		/// the old editor. On a second run the field is already null, so nothing is disposed again
		/// and only the event repeats.
		/// </summary>
		private void DestroyCalculateStepByProperty()
		{
			m_InPropertyDestroyer = true;
			EditableStepMethodViewModel calculateStepBy = m_CalculateStepBy;
			m_CalculateStepBy = null;
			RaisePropertyChanged("CalculateStepBy");
			if (calculateStepBy != null)
				calculateStepBy.Dispose();
		}
		private void DestroyNumberOfStepsProperty()
		{
			m_InPropertyDestroyer = true;
			EditableIntViewModel numberOfSteps = m_NumberOfSteps;
			m_NumberOfSteps = null;
			RaisePropertyChanged("NumberOfSteps");
			if (numberOfSteps != null)
				numberOfSteps.Dispose();
		}
		private void DestroyPercentOfToolWidthProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel percentOfToolWidth = m_PercentOfToolWidth;
			m_PercentOfToolWidth = null;
			RaisePropertyChanged("PercentOfToolWidth");
			if (percentOfToolWidth != null)
				percentOfToolWidth.Dispose();
		}

		/// <summary>
		/// Disposing the cut-depth editor runs its whole chain down to EditableCutDepthMethodBase.
		/// That chain releases the value observers, the model observer and the native model handle
		/// created from CalculateCutDepthBy.
		/// </summary>
		private void DestroyCalculateCutDepthByProperty()
		{
			m_InPropertyDestroyer = true;
			EditableCutDepthMethodViewModel calculateCutDepthBy = m_CalculateCutDepthBy;
			m_CalculateCutDepthBy = null;
			RaisePropertyChanged("CalculateCutDepthBy");
			if (calculateCutDepthBy != null)
				calculateCutDepthBy.Dispose();
		}
		private void DestroyMaxFirstPassStepdownProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel maxFirstPassStepdown = m_MaxFirstPassStepdown;
			m_MaxFirstPassStepdown = null;
			RaisePropertyChanged("MaxFirstPassStepdown");
			if (maxFirstPassStepdown != null)
				maxFirstPassStepdown.Dispose();
		}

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

		/// <summary>
		/// Wraps the choice of step method; the disposal pattern matches the parent so the chain
		/// down to the base runs in order.
		/// </summary>
		public class EditableStepMethodViewModel : EditableEnumViewModel
		{
			private bool m_IsDisposed;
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
		/// Binds the shared assignable cut-depth editor to CutDepthMethod by supplying how a native
		/// value becomes an enum entry. The constructor passes the native pointer straight into the
		/// base chain.
		/// </summary>
		public class EditableCutDepthMethodViewModel : AssignableCutDepthMethodViewModel
		{
			private bool m_IsDisposed;

			public unsafe EditableCutDepthMethodViewModel(IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* pNativeModel) : base(pNativeModel)
			{
			}

			// The native value holds the enum's number.
			protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<CutDepthMethod> collection, NativeLayout.ValueNative* spValue) { collection.Add(*(CutDepthMethod*)spValue); }
			/// <summary>
			/// ObservableCollection.Remove deletes only the first equal entry and does nothing when
			/// the value is absent, so a value listed twice needs two removals.
			/// </summary>
			protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<CutDepthMethod> collection, NativeLayout.ValueNative* spValue) { collection.Remove(*(CutDepthMethod*)spValue); }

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
		/// The numbers are fixed because AddCollectionValue reads the native value directly as this
		/// enum: a stored 1 becomes Depth, and a number with no name still converts without error.
		/// </summary>
		public enum CutDepthMethod
		{
			Number = 0,
			Depth = 1,
		}

		/// <summary>
		/// The explicit numbers keep each name's value stable. For example, PercentOfTool is 2
		/// whatever order the names are listed in.
		/// </summary>
		public enum StepMethod
		{
			Number = 0,
			Amount = 1,
			PercentOfTool = 2,
		}
	}
}
