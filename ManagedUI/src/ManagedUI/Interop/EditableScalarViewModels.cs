namespace ManagedUI
{
	namespace Interop
	{
		/// <summary>
		/// An editable number, flag or text of a section. The host evaluates what the user enters;
		/// the value is held here in a managed field, as EditableValueBase holds its own.
		/// </summary>
		public class EditableScalarViewModel<T> : System.ComponentModel.INotifyPropertyChanged, System.IDisposable
		{
			private T m_Value;

			public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

			public T Value
			{
				get
				{
					return this.m_Value;
				}
				set
				{
					if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.m_Value, value))
					{
						this.m_Value = value;
						this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Value"));
					}
				}
			}

			/// <summary>
			/// The value holds nothing native, so there is nothing to release.
			/// </summary>
			protected virtual void Dispose(System.Boolean disposing)
			{
			}

			public void Dispose()
			{
				this.Dispose(true);
				System.GC.SuppressFinalize(this);
			}
		}

		public class EditableDoubleViewModel : EditableScalarViewModel<System.Double> { }
		public class EditableIntViewModel : EditableScalarViewModel<System.Int32> { }
		public class EditableBoolViewModel : EditableScalarViewModel<System.Boolean> { }
		public class EditableStringViewModel : EditableScalarViewModel<System.String> { }
	}
}
