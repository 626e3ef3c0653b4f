#pragma warning disable 1591

namespace ManagedUI.Interop
{
    /// <summary>
    /// The thread manager's shape categories: a view model for each category of the host's
    /// collection, held and released as ObservableViewModelCollectionBase holds its presets.
    /// </summary>
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public class ShapeCategoryCollection : System.Collections.ObjectModel.ReadOnlyObservableCollection<IViewModelBase>, System.IDisposable
    {
        
        private bool m_IsDisposed;
        
        private readonly global::NativeWrappingHandle m_spWrapping;
        
        private readonly global::NativeCollectionHandle m_spCollectionObserver;
        
        public unsafe ShapeCategoryCollection(global::NativeShapeCategoryCollection* input) : 
                base(new global::System.Collections.ObjectModel.ObservableCollection<IViewModelBase>())
        {
            m_spWrapping = new global::NativeWrappingHandle(((global::NativeLayout.NativeObservableSource*)(input)));
            m_spCollectionObserver = new global::NativeCollectionHandle(((global::IObservableModelProxy*)(input)));
            // The host's collection holds its categories' pointers.
            global::IToolpathLatheThreadCustomShapeParametricCategoryCollection* collection = ((global::IToolpathLatheThreadCustomShapeParametricCategoryCollection*)(input));
            for (int index = 0; (index < collection->Count); index++)
            {
                this.Items.Add(WrapCategory(((global::IToolpathLatheThreadCustomShapeParametricCategory**)(collection->Items))[index]));
            }
        }

        /// <summary>
        /// Items are held as view models and made here, so that an empty collection never loads the
        /// category class, whose filtering view source needs WPF's PresentationFramework.
        /// </summary>
        private static unsafe global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel WrapCategory(global::IToolpathLatheThreadCustomShapeParametricCategory* category)
        {
            return new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricCategoryViewModel(category);
        }
        
        /// <summary>
        /// Detaches from the host's collection, releases it and disposes the categories, once.
        /// </summary>
        public void Dispose()
        {
            if (!(m_IsDisposed))
            {
                m_IsDisposed = true;
                m_spCollectionObserver.Dispose();
                m_spWrapping.Dispose();
                foreach (System.IDisposable category in this.Items)
                {
                    category.Dispose();
                }
            }
        }
    }
}
#pragma warning restore 1591
