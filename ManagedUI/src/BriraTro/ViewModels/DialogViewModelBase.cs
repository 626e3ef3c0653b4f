namespace BriraTro
{
	namespace ViewModels
	{
		/// <summary>
		/// Public DM class for DialogViewModelBase
		/// </summary>
		public class DialogViewModelBase : global::ManagedUI.Interop.AlignSolidBodyNativeViewModelBase, System.IDisposable
		{
			#region Fields
			/// <summary>
			/// Separate from the flag of the same name in the derived and base classes, since each
			/// class keeps its own private field.
			/// </summary>
			private System.Boolean m_IsDisposed;
			private global::System.Windows.Input.ICommand m_OKCommand;
			private global::System.Windows.Input.ICommand m_CancelCommand;
			private global::System.Windows.Input.ICommand m_HelpCommand;
			#endregion

			public unsafe DialogViewModelBase(global::IAlignSolidBodyManager* pNativeModel) : base(pNativeModel)
			{
				// The dialog commands have no callbacks here; the host's dialog window answers them.
				this.RegisterPropertyDestroyer(this.DestroyOKCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyCancelCommandProperty);
				this.RegisterPropertyDestroyer(this.DestroyHelpCommandProperty);
			}

			#region Public Properties
			/// <summary>
			/// The OKCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("OKCommand")]
			public global::System.Windows.Input.ICommand OKCommand
			{
				get
				{
					return this.m_OKCommand;
				}
			}

			/// <summary>
			/// The CancelCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("CancelCommand")]
			public global::System.Windows.Input.ICommand CancelCommand
			{
				get
				{
					return this.m_CancelCommand;
				}
			}

			/// <summary>
			/// The HelpCommand property.
			/// </summary>
			[global::System.ComponentModel.DisplayName("HelpCommand")]
			public global::System.Windows.Input.ICommand HelpCommand
			{
				get
				{
					return this.m_HelpCommand;
				}
			}
			#endregion

			#region Destroyers
			/// <summary> 
			/// Destroys the OKCommand property 
			/// </summary>
			private void DestroyOKCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				// The OK command is captured and cleared before the notification, so bindings
				// never see a command that is being disposed.
				System.Windows.Input.ICommand curr_value = this.m_OKCommand;
				this.m_OKCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("OKCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyOKCommandProperty

			 /// <summary> 
			 /// Destroys the CancelCommand property 
			 /// </summary>
			private void DestroyCancelCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_CancelCommand;
				this.m_CancelCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("CancelCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyCancelCommandProperty

			 /// <summary> 
			 /// Destroys the HelpCommand property 
			 /// </summary>
			private void DestroyHelpCommandProperty()
			{
				// Set the m_InPropertyDestroyer flag for use in going around recursive calls                
				this.m_InPropertyDestroyer = true;

				System.Windows.Input.ICommand curr_value = this.m_HelpCommand;
				this.m_HelpCommand = null;

				// Notification for the binding mechanism.                
				this.RaisePropertyChanged("HelpCommand");

				if (curr_value is System.IDisposable)
				{
					(curr_value as System.IDisposable).Dispose();
				}
			}// End DestroyHelpCommandProperty
			 #endregion

			#region Dispose
			/// <summary>
			/// Marks this view model as disposed and disposes the native model base.
			/// </summary>
			/// <param name="disposing">True when called from Dispose</param>
			protected override void Dispose(System.Boolean disposing)
			{
				if (disposing)
				{
					try
					{
						// Setting the flag has no other effect here; the base Dispose in the
						// finally always runs.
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
					base.Dispose(false);
				}
			}// End Dispose
			#endregion
		}// End class DialogViewModelBase
	}
}
