using System;
using System.ComponentModel;

namespace BriraTro.ViewModels
{
    /// <summary>
    /// Base of the custom thread rough motion view model: change notification and the property
    /// destroyers that Dispose runs once. The section's editable values hold their own native
    /// models, so this base holds none.
    /// </summary>
    public class ToolpathViewModelBase : INotifyPropertyChanged, IDisposable
    {
		protected bool m_InPropertyDestroyer;
		private bool m_IsDisposed;
		private Action m_PropertyDestroyer;

		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Adds each destroyer only once, so teardown notifies each property a single time.
		/// </summary>
		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
				m_PropertyDestroyer += destroyer;
		}

		/// <summary>
		/// Runs the registered property destroyers once; the finalizer path has nothing to release.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && !m_IsDisposed)
			{
				m_IsDisposed = true;
				if (m_PropertyDestroyer != null)
					m_PropertyDestroyer();
				m_PropertyDestroyer = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
