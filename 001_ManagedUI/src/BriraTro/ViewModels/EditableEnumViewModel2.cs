using System;

namespace BriraTro.ViewModels
{
    /// <summary>
    /// Editor of how the acceleration clearance is calculated. The value is held here in a managed
    /// field, as the editable values hold theirs.
    /// </summary>
    public class EditableEnumViewModel2 : IDisposable
    {
		public ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceMethod Value { get; set; }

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
