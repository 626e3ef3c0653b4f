/*
 * Presents the host's parametric thread-shape presets as a filterable list with five preset
 * commands and a selection index. The constructor fills ShapePresets from the native model and
 * wraps it in a CollectionViewSource whose view hides presets through DoFilterShapePreset. It then
 * registers destroyers for the commands and the preset list with the base class. Setting
 * FilterText stores the text and refreshes that view; setting FilteredSelectedPreset maps the
 * chosen row back to its position in the unfiltered list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using System.Windows.Data;
using NativeLayout;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
    public partial class ToolpathLatheThreadCustomShapeParametricCategoryViewModel : NativeBackedViewModelBase
    {
#region 'structors
        private bool
        m_IsDisposed;

        private void FinalRelease()
        {
            if ( !m_IsDisposed )
            {
                m_IsDisposed = true;
            }
        }
        
        private void PostConstruct() {}        

        public unsafe ToolpathLatheThreadCustomShapeParametricCategoryViewModel( IToolpathLatheThreadCustomShapeParametricCategory* pNativeModel ) : base( pNativeModel )
        {
            // Must run before the view source is built, because the collection is handed to it as
            // its Source on the next lines.
            InitializeCollection( ref m_ShapePresets, pNativeModel->ShapePresets );
            // The filtered view shows the presets that DoFilterShapePreset keeps for FilterText.
            m_FilteringViewSource = new CollectionViewSource();
            m_FilteringViewSource.Source = m_ShapePresets;
            FilteredShapePresets = m_FilteringViewSource.View;
            // The filter lives on the view object, so it applies to every binding that shows
            // FilteredShapePresets.
            FilteredShapePresets.Filter = DoFilterShapePreset;
            // The preset commands have no callbacks here; the thread manager answers them.
            RegisterPropertyDestroyer( DestroyMovePresetUpCommandProperty );
            RegisterPropertyDestroyer( DestroyMovePresetDownCommandProperty );
            RegisterPropertyDestroyer( DestroyMovePresetToTopCommandProperty );
            RegisterPropertyDestroyer( DestroyMovePresetToBottomCommandProperty );
            RegisterPropertyDestroyer( DestroyDeletePresetCommandProperty );
            // The preset list is registered after all five commands.
            RegisterPropertyDestroyer( DestroyShapePresetsProperty );
            PostConstruct();
        }

        /// <summary>
        /// The local flag is set first; the base release runs in a finally, so it happens even if
        /// FinalRelease throws, and disposing false goes straight to the base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                try
                {
                    FinalRelease();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }

#endregion   // 'structors

#region Instance ViewModelProperties

        ICommand
        m_MovePresetUpCommand;

        [DisplayName( "MovePresetUpCommand" )]
        public ICommand
        MovePresetUpCommand
        {
            get
            {
                return m_MovePresetUpCommand;
            }
        }

        /// <summary>
        /// Clears the field and raises PropertyChanged before disposal so bound controls stop using
        /// the command first; a command that does not implement IDisposable is only dropped.
        /// </summary>
        private void DestroyMovePresetUpCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_MovePresetUpCommand;
            m_MovePresetUpCommand = null;
            RaisePropertyChanged( "MovePresetUpCommand" );
            if ( null != oldValue as IDisposable )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        ICommand
        m_MovePresetDownCommand;

        [DisplayName( "MovePresetDownCommand" )]
        public ICommand
        MovePresetDownCommand
        {
            get
            {
                return m_MovePresetDownCommand;
            }
        }

        private void DestroyMovePresetDownCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_MovePresetDownCommand;
            m_MovePresetDownCommand = null;
            RaisePropertyChanged( "MovePresetDownCommand" );
            if ( null != oldValue as IDisposable )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        ICommand
        m_MovePresetToTopCommand;

        [DisplayName( "MovePresetToTopCommand" )]
        public ICommand
        MovePresetToTopCommand
        {
            get
            {
                return m_MovePresetToTopCommand;
            }
        }

        private void DestroyMovePresetToTopCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_MovePresetToTopCommand;
            m_MovePresetToTopCommand = null;
            RaisePropertyChanged( "MovePresetToTopCommand" );
            if ( null != oldValue as IDisposable )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        ICommand
        m_MovePresetToBottomCommand;

        [DisplayName( "MovePresetToBottomCommand" )]
        public ICommand
        MovePresetToBottomCommand
        {
            get
            {
                return m_MovePresetToBottomCommand;
            }
        }

        private void DestroyMovePresetToBottomCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_MovePresetToBottomCommand;
            m_MovePresetToBottomCommand = null;
            RaisePropertyChanged( "MovePresetToBottomCommand" );
            if ( null != oldValue as IDisposable )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        ICommand
        m_DeletePresetCommand;

        [DisplayName( "DeletePresetCommand" )]
        public ICommand
        DeletePresetCommand
        {
            get
            {
                return m_DeletePresetCommand;
            }
        }

        private void DestroyDeletePresetCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_DeletePresetCommand;
            m_DeletePresetCommand = null;
            RaisePropertyChanged( "DeletePresetCommand" );
            if ( null != oldValue as IDisposable )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        ToolpathLatheThreadCustomShapeParametricViewModelCollection
        m_ShapePresets;

        public  ToolpathLatheThreadCustomShapeParametricViewModelCollection
        ShapePresets
        {
            get { return m_ShapePresets; }
        }

        /// <summary>
        /// Unlike the command destroyers, this disposes the old collection whenever it was
        /// non-null.
        /// </summary>
        private void DestroyShapePresetsProperty()
        {
            m_InPropertyDestroyer = true;
            var
            oldValue = m_ShapePresets;
            m_ShapePresets = null;
            RaisePropertyChanged( "ShapePresets" );
            if ( null != oldValue )
            {
                ( oldValue as IDisposable ).Dispose();
            }
            GC.KeepAlive( this );
        }

        /// <summary>
        /// Null or empty lets every preset through DoFilterShapePreset.
        /// </summary>
        string m_FilterText;
        public string FilterText
        {
            get
            {
                return m_FilterText;
            }
            set
            {
                m_FilterText = value;
                RaisePropertyChanged( "FilterText" );
                // Refresh re-runs the filter over every preset on each set, even when the text is
                // unchanged; PropertyChanged is raised before the view updates.
                m_FilteredShapePresets.Refresh();
                GC.KeepAlive( this );
            }
        }

        private ICollectionView m_FilteredShapePresets;
        public  ICollectionView FilteredShapePresets
        {
            get
            {
                return m_FilteredShapePresets;
            }
            // The setter stores any view as is; FilterText refreshes whichever view is stored here
            // at that time.
            set
            {
                m_FilteredShapePresets = value;
            }
        }

        /// <summary>
        /// Holds the source whose View became FilteredShapePresets; its Source is set once in the
        /// constructor.
        /// </summary>
        CollectionViewSource m_FilteringViewSource;

        /// <summary>
        /// Position of the selected preset in the full ShapePresets list, not in the filtered view;
        /// inside the class only FilteredSelectedPreset sets it.
        /// </summary>
        int m_SelectedPresetIndex;
        public int SelectedPresetIndex
        {
            get
            {
                return m_SelectedPresetIndex;
            }
            private set
            {
                // PropertyChanged is raised only on an actual change.
                if ( m_SelectedPresetIndex != value )
                {
                    m_SelectedPresetIndex = value;
                    RaisePropertyChanged( "SelectedPresetIndex" );
                }
            }
        }

        ToolpathLatheThreadCustomShapeParametricViewModel m_FilteredSelectedPreset;
        public ToolpathLatheThreadCustomShapeParametricViewModel FilteredSelectedPreset
        {
            get
            {
                return m_FilteredSelectedPreset;
            }
            set
            {
                m_FilteredSelectedPreset = value;
                // Example: with presets A, B and C and a filter that hides A, choosing C, the
                // second row of the view, stores 2, its place in ShapePresets.
                SelectedPresetIndex = ShapePresets.IndexOf( value );
                // Raised on every set, after SelectedPresetIndex has already been updated.
                RaisePropertyChanged( "FilteredSelectedPreset" );
            }
        }


        /// <summary>
        /// Keeps a preset when the filter text is null or empty, when its name contains the text
        /// ignoring case, or when the text occurs in the default ToString form of its major
        /// diameter or pitch; any other item type is hidden.
        /// </summary>
        private bool DoFilterShapePreset( object item )
        {
            var presetToFilter = item as ToolpathLatheThreadCustomShapeParametricViewModel;
            if ( presetToFilter == null )
            {
                return false;
            }

            // Example: text "m10" keeps a preset named "M10x1.5"; text "1.5" keeps one whose pitch
            // is 1.5, but the numeric match is ordinal and uses the current culture's formatting,
            // so where 1.5 prints as "1,5" only the name test can match.
            bool found = string.IsNullOrEmpty( m_FilterText ) ||
                presetToFilter.Name.Value.IndexOf( m_FilterText, StringComparison.OrdinalIgnoreCase ) >= 0 ||
                presetToFilter.MajorDiameter.Value.ToString().Contains( m_FilterText ) ||
                presetToFilter.Pitch.Value.ToString().Contains( m_FilterText );
            GC.KeepAlive( this );
            return found;
        }

#endregion // Instance ViewModelProperties


	}
}
