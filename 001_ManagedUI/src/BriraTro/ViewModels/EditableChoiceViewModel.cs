using System;

namespace BriraTro.ViewModels
{
    /// <summary>
    /// Editor of the unit the acceleration clearance is given in.
    /// </summary>
    public class EditableChoiceViewModel : IDisposable
    {
		/// <summary>
		/// The editor holds nothing native, so there is nothing to release.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
