using ZalvoBex.ViewModels.Entity;

namespace BriraTro
{
	namespace ViewModels
	{
		/// <summary>
		/// Partial public DM class for AlignSolidBodyManagerViewModel
		/// </summary>
		public partial class AlignSolidBodyManagerViewModel : BriraTro.ViewModels.DialogViewModelBase
		{
			#region Fields
			/// <summary>
			/// Set once by Dispose(true) and never cleared, so it records that disposal has
			/// happened at least once.
			/// </summary>
			private System.Boolean m_IsDisposed;
			private global::System.Windows.Input.ICommand m_ApplyCommand;
			private global::System.Windows.Input.ICommand m_EnumAlignSolidBodyModeCommand;
			private global::System.Windows.Input.ICommand m_ReverseZAxisDirectionCommand;
			private global::System.Windows.Input.ICommand m_SelectDestinationPlaneCommand;
			private global::System.Windows.Input.ICommand m_SelectBodyToMoveCommand;
			private global::System.Windows.Input.ICommand m_SelectGeometryCommand;
			private global::System.Windows.Input.ICommand m_ReselectGeometryCommand;
			private global::System.Windows.Input.ICommand m_RemoveGeometryCommand;
			private global::System.Windows.Input.ICommand m_ListGotFocusCommand;
			private global::System.Windows.Input.ICommand m_ListLostFocusCommand;
			/// <summary>
			/// The collection is owned by this view model and is disposed when its property
			/// destroyer runs.
			/// </summary>
			private EntityReferenceViewModelCollection m_AdditionalGeometryReferences;
			private System.Boolean m_IsDirection1;
			private BriraTro.ViewModels.AlignSolidBodyManagerViewModel.AlignSolidBodyModes m_AlignSolidBodyMode;
			#endregion

			public unsafe AlignSolidBodyManagerViewModel(global::IAlignSolidBodyManager* pNativeModel) : base(pNativeModel)
			{
				this.m_AdditionalGeometryReferences = new EntityReferenceViewModelCollection();
				this.RegisterPropertyDestroyer(this.DestroyAdditionalGeometryReferencesProperty);
				// Only the mode command has a callback in this view model; the other commands are
				// answered by the host.
				this.m_EnumAlignSolidBodyModeCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<System.String>(this.OnEnumAlignSolidBodyModeCommand);
				this.RegisterPropertyDestroyer(this.DestroyEnumAlignSolidBodyModeCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyReverseZAxisDirectionCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroySelectDestinationPlaneCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroySelectBodyToMoveCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroySelectGeometryCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyReselectGeometryCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyRemoveGeometryCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyListGotFocusCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyListLostFocusCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyApplyCommandProperty);
			}

			#region Internal Methods
			/// <summary>
			/// Handler for the EnumAlignSolidBodyModeCommand event
			/// </summary>
			/// <param name="value">The value of the command</param>
			private void OnEnumAlignSolidBodyModeCommand(System.String value)
			{
				// Enum.Parse matches the command parameter against the AlignSolidBodyModes member
				// names with case sensitivity, so the parameter must spell a member exactly (for
				// example "CreateWCS" or "TransformToPlane"); a null value throws
				// ArgumentNullException and an unknown name throws ArgumentException.
				this.AlignSolidBodyMode = (BriraTro.ViewModels.AlignSolidBodyManagerViewModel.AlignSolidBodyModes)System.Enum.Parse(typeof(BriraTro.ViewModels.AlignSolidBodyManagerViewModel.AlignSolidBodyModes), value);
			}// End OnEnumAlignSolidBodyModeCommand
			#endregion

			#region Public Properties
			/// <summary>
			/// The IsDirection1 property.
			/// </summary>
			public System.Boolean IsDirection1
			{
				get
				{
					return this.m_IsDirection1;
				}
				private set
				{
					// The notification is raised only on a real change, so setting the same value
					// twice produces no PropertyChanged event.
					if (m_IsDirection1 != value)
					{
						m_IsDirection1 = value;
						// The name passed here must match the property name exactly, or WPF
						// bindings on IsDirection1 will not refresh.
						this.RaisePropertyChanged("IsDirection1");
					}
				}
			}

			/// <summary>
			/// The AlignSolidBodyMode property.
			/// </summary>
			public BriraTro.ViewModels.AlignSolidBodyManagerViewModel.AlignSolidBodyModes AlignSolidBodyMode
			{
				get
				{
					return this.m_AlignSolidBodyMode;
				}
				private set
				{
					if (m_AlignSolidBodyMode != value)
					{
						m_AlignSolidBodyMode = value;
						this.RaisePropertyChanged("AlignSolidBodyMode");
					}
				}
			}

			/// <summary>
			/// The AdditionalGeometryReferences property.
			/// </summary>
			public EntityReferenceViewModelCollection AdditionalGeometryReferences
			{
				get
				{
					return this.m_AdditionalGeometryReferences;
				}
			}

			/// <summary>
			/// The EnumAlignSolidBodyModeCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("EnumAlignSolidBodyModeCommand")]
			public global::System.Windows.Input.ICommand EnumAlignSolidBodyModeCommand
			{
				get
				{
					return this.m_EnumAlignSolidBodyModeCommand;
				}
			}

			/// <summary>
			/// The ReverseZAxisDirectionCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("ReverseZAxisDirectionCommand")]
			public global::System.Windows.Input.ICommand ReverseZAxisDirectionCommand
			{
				get
				{
					return this.m_ReverseZAxisDirectionCommand;
				}
			}

			/// <summary>
			/// The SelectDestinationPlaneCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("SelectDestinationPlaneCommand")]
			public global::System.Windows.Input.ICommand SelectDestinationPlaneCommand
			{
				get
				{
					return this.m_SelectDestinationPlaneCommand;
				}
			}

			/// <summary>
			/// The SelectBodyToMoveCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("SelectBodyToMoveCommand")]
			public global::System.Windows.Input.ICommand SelectBodyToMoveCommand
			{
				get
				{
					return this.m_SelectBodyToMoveCommand;
				}
			}

			/// <summary>
			/// The SelectGeometryCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("SelectGeometryCommand")]
			public global::System.Windows.Input.ICommand SelectGeometryCommand
			{
				get
				{
					return this.m_SelectGeometryCommand;
				}
			}

			/// <summary>
			/// The ReselectGeometryCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("ReselectGeometryCommand")]
			public global::System.Windows.Input.ICommand ReselectGeometryCommand
			{
				get
				{
					return this.m_ReselectGeometryCommand;
				}
			}

			/// <summary>
			/// The RemoveGeometryCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("RemoveGeometryCommand")]
			public global::System.Windows.Input.ICommand RemoveGeometryCommand
			{
				get
				{
					return this.m_RemoveGeometryCommand;
				}
			}

			/// <summary>
			/// The ListGotFocusCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("ListGotFocusCommand")]
			public global::System.Windows.Input.ICommand ListGotFocusCommand
			{
				get
				{
					return this.m_ListGotFocusCommand;
				}
			}

			/// <summary>
			/// The ListLostFocusCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("ListLostFocusCommand")]
			public global::System.Windows.Input.ICommand ListLostFocusCommand
			{
				get
				{
					return this.m_ListLostFocusCommand;
				}
			}

			/// <summary>
			/// The ApplyCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("ApplyCommand")]
			public global::System.Windows.Input.ICommand ApplyCommand
			{
				get
				{
					return this.m_ApplyCommand;
				}
			}
			#endregion

			#region Destroyers
			/// <summary> 
			/// Destroys the AdditionalGeometryReferences property 
			/// </summary>
			private void DestroyAdditionalGeometryReferencesProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				// The current value is captured before the field is cleared, so bindings see null
				// first and the collection is disposed afterwards.
				EntityReferenceViewModelCollection curr_value = m_AdditionalGeometryReferences;

				// The field is cleared before the notification so any binding that reads the
				// property during the event gets null and not a collection about to be disposed.
				this.m_AdditionalGeometryReferences = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("AdditionalGeometryReferences");

				// A null collection is skipped; any non-null value is cast directly to
				// IDisposable, so the collection type must implement it or the cast throws.
				if (curr_value != null)
					((System.IDisposable)curr_value).Dispose();
			}// End DestroyAdditionalGeometryReferencesProperty

			 /// <summary> 
			 /// Destroys the EnumAlignSolidBodyModeCommand property 
			 /// </summary>
			private void DestroyEnumAlignSolidBodyModeCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				// Each command destroyer follows the same order: capture, clear, notify, then
				// dispose, so no binding can run a command after it has been disposed.
				System.Windows.Input.ICommand curr_value = this.m_EnumAlignSolidBodyModeCommand;
				this.m_EnumAlignSolidBodyModeCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("EnumAlignSolidBodyModeCommand");

				// Commands that do not implement IDisposable are only dropped, not disposed.
				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyEnumAlignSolidBodyModeCommandProperty

			 /// <summary> 
			 /// Destroys the ReverseZAxisDirectionCommand property 
			 /// </summary>
			private void DestroyReverseZAxisDirectionCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_ReverseZAxisDirectionCommand;
				this.m_ReverseZAxisDirectionCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("ReverseZAxisDirectionCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyReverseZAxisDirectionCommandProperty

			 /// <summary> 
			 /// Destroys the SelectDestinationPlaneCommand property 
			 /// </summary>
			private void DestroySelectDestinationPlaneCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_SelectDestinationPlaneCommand;
				this.m_SelectDestinationPlaneCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("SelectDestinationPlaneCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroySelectDestinationPlaneCommandProperty

			 /// <summary> 
			 /// Destroys the SelectBodyToMoveCommand property 
			 /// </summary>
			private void DestroySelectBodyToMoveCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_SelectBodyToMoveCommand;
				this.m_SelectBodyToMoveCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("SelectBodyToMoveCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroySelectBodyToMoveCommandProperty

			 /// <summary> 
			 /// Destroys the SelectGeometryCommand property 
			 /// </summary>
			private void DestroySelectGeometryCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_SelectGeometryCommand;
				this.m_SelectGeometryCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("SelectGeometryCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroySelectGeometryCommandProperty

			 /// <summary> 
			 /// Destroys the ReselectGeometryCommand property 
			 /// </summary>
			private void DestroyReselectGeometryCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_ReselectGeometryCommand;
				this.m_ReselectGeometryCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("ReselectGeometryCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyReselectGeometryCommandProperty

			 /// <summary> 
			 /// Destroys the RemoveGeometryCommand property 
			 /// </summary>
			private void DestroyRemoveGeometryCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_RemoveGeometryCommand;
				this.m_RemoveGeometryCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("RemoveGeometryCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyRemoveGeometryCommandProperty

			 /// <summary> 
			 /// Destroys the ListGotFocusCommand property 
			 /// </summary>
			private void DestroyListGotFocusCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_ListGotFocusCommand;
				this.m_ListGotFocusCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("ListGotFocusCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyListGotFocusCommandProperty

			 /// <summary> 
			 /// Destroys the ListLostFocusCommand property 
			 /// </summary>
			private void DestroyListLostFocusCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_ListLostFocusCommand;
				this.m_ListLostFocusCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("ListLostFocusCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyListLostFocusCommandProperty

			 /// <summary> 
			 /// Destroys the ApplyCommand property 
			 /// </summary>
			private void DestroyApplyCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_ApplyCommand;
				this.m_ApplyCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("ApplyCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyApplyCommandProperty
			 #endregion

			#region Dispose
			/// <summary>
			/// Marks this view model as disposed and disposes the base view model.
			/// </summary>
			/// <param name="disposing">True when called from Dispose</param>
			protected override void Dispose(System.Boolean disposing)
			{
				// Both paths always reach the base Dispose; the finally ensures the native handles
				// are released even if marking this object fails.
				if (disposing)
				{
					try
					{
						// Repeated calls leave the flag true and still call the base Dispose each
						// time, so the base must tolerate more than one call.
						if (!this.m_IsDisposed)
						{
							this.m_IsDisposed = true;
						}
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					// On the finalizer path only the base is called with false, which touches no
					// managed state.
					base.Dispose(false);
				}
			}// End Dispose
			#endregion

			/// <summary>
			/// The alignment modes of the dialog.
			/// </summary>
			public enum AlignSolidBodyModes : int
			{
				/// <summary>
				/// The numeric values are given explicitly, so reordering the members does not
				/// change the stored numbers.
				/// </summary>
				CreateWCS = 0,
				TransformToPlane = 1,
			}
		}// End class AlignSolidBodyManagerViewModel
	}
}
