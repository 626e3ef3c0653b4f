using System;

namespace ManagedUI.Interop
{
    /// <summary>
    /// The root of the sections that show no values of their own here: it holds the host's model
    /// and an observer on its proxy until Dispose releases both.
    /// </summary>
    public class SectionViewModelBase : IDisposable
    {
        private readonly global::SectionModelHandle m_spNativeModel;
        private readonly global::NativeObserverHandle m_spModelObserver;

        /// <summary>
        /// Every host model begins with its observable proxy, so the sections pass their model as
        /// its proxy.
        /// </summary>
        protected unsafe SectionViewModelBase(global::IObservableModelProxy* pNativeModel)
        {
            m_spNativeModel = new global::SectionModelHandle(pNativeModel);
            m_spModelObserver = new global::NativeObserverHandle(pNativeModel);
        }

        public void Dispose()
        {
            // The observer is released before the model it watches, even if that throws.
            try
            {
                m_spModelObserver.Dispose();
            }
            finally
            {
                m_spNativeModel.Dispose();
            }
            GC.KeepAlive(this);
        }
    }
}
