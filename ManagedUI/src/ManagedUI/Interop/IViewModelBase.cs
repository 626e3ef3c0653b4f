using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace ManagedUI.Interop
{
    #region ViewModel
    /// <summary>
    /// Core interface that all view models must implement
    /// </summary>
    public interface IViewModelBase : IDisposable, INotifyPropertyChanged, IDataErrorInfo, INotifyDataErrorInfo
    {
        #region INotifyPropertyChanged
        /// <summary>
        /// Notifies the property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        void RaisePropertyChanged(string propertyName);
        #endregion        // INotifyPropertyChanged

        #region INotifyDataErrorInfo
        /// <summary>
        /// Notifies the property has been invalidated.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        void RaiseErrorsChanged(string propertyName);
        #endregion        // INotifyDataErrorInfo
    }   // interface IViewModelBase
    #endregion
}   // namespace
