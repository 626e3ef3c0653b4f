namespace msclr
{
	namespace interop
	{
		/// <summary>
		/// Base of the nodes that a marshal_context cleans up.
		/// </summary>
		internal abstract class context_node_base
		{
		}

		/// <summary>
		/// Owns an unmanaged buffer from the CRT heap and frees it when disposed.
		/// </summary>
		internal class NativeBufferHandle : context_node_base, System.IDisposable
		{
			/// <summary>
			/// Points into the CRT heap; it is freed on both Dispose and finalization.
			/// </summary>
			private unsafe sbyte* _ptr;

			private unsafe void FreeBuffer()
			{
				// There is no null check or reset after freeing, so a second Dispose call passes
				// the same pointer to Free again.
				NativeMethods.Free(this._ptr);
				// Keeps this object reachable until the native free returns, so the finalizer
				// cannot run during the call.
				System.GC.KeepAlive(this);
			}

			protected virtual void Dispose(System.Boolean disposing)
			{
				this.FreeBuffer();
			}

			public void Dispose()
			{
				this.Dispose(true);
				System.GC.SuppressFinalize(this);
				System.GC.KeepAlive(this);
			}

			~NativeBufferHandle()
			{
				this.Dispose(false);
			}
		}

		/// <summary>
		/// Copies a managed string into unmanaged Unicode memory and frees it when disposed.
		/// </summary>
		internal class UnicodeStringMarshaler : context_node_base, System.IDisposable
		{
			private System.IntPtr _ip;

			public unsafe UnicodeStringMarshaler(char** _to_object, System.String _from_object)
			{
				// StringToHGlobalUni returns IntPtr.Zero for a null string, and the caller's
				// pointer then receives null.
				this._ip = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
				*_to_object = (char*)this._ip.ToPointer();
				System.GC.KeepAlive(this);
			}

			private void FreeString()
			{
				// Resetting the pointer to zero makes a second free, whether from Dispose or the
				// finalizer, do nothing.
				if (this._ip != System.IntPtr.Zero)
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(this._ip);
					this._ip = System.IntPtr.Zero;
				}
				System.GC.KeepAlive(this);
			}

			protected virtual void Dispose(System.Boolean disposing)
			{
				this.FreeString();
			}

			public void Dispose()
			{
				this.Dispose(true);
				System.GC.SuppressFinalize(this);
				System.GC.KeepAlive(this);
			}

			~UnicodeStringMarshaler()
			{
				this.Dispose(false);
			}
		}

		/// <summary>
		/// Holds the temporary allocations of a marshalling step and disposes them
		/// when the context is disposed.
		/// </summary>
		internal class marshal_context : System.IDisposable
		{
			/// <summary>
			/// Entries are disposed in insertion order when the context is disposed; entries that
			/// are not IDisposable are skipped.
			/// </summary>
			internal readonly System.Collections.Generic.LinkedList<System.Object> _clean_up_list = new System.Collections.Generic.LinkedList<System.Object>();

			public marshal_context()
			{
			}

			private void Cleanup()
			{
				System.Collections.Generic.LinkedList<System.Object>.Enumerator it = this._clean_up_list.GetEnumerator();
				while (it.MoveNext())
				{
					System.IDisposable disp = it.Current as System.IDisposable;
					if (disp != null)
					{
						disp.Dispose();
					}
				}
				System.GC.KeepAlive(this);
			}

			protected virtual void Dispose(System.Boolean disposing)
			{
				// Cleanup runs only on explicit Dispose, since the class has no finalizer; each
				// entry's own finalizer covers the case where the context is never disposed.
				if (disposing)
				{
					this.Cleanup();
				}
			}

			public void Dispose()
			{
				this.Dispose(true);
				System.GC.SuppressFinalize(this);
				System.GC.KeepAlive(this);
			}
		}
	}
}
