/*
 * Supplies two fixed menus of grid-creation methods for a create-raster popup: five interpolation
 * entries and three spatial-modelling entries. Each entry carries an icon path, a localized label,
 * a method type and the caller's multi-file flag. Both lists are filled once in the constructor
 * and exposed as they are for binding. The first constructor also stores an external command for
 * menu items, while CreateRasterTypeCommand is created lazily and forwards to
 * OnSelectCreateRasterType.
 */
using System.Collections.Generic;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CreateRasterMenuViewModel : PopupViewModelBase
    {
        #region Private Properties

        /// <summary>
        /// Filled only in the constructor. The readonly modifier stops reassignment of the field,
        /// not changes to the contents, and a List raises no collection-change notifications to
        /// bound views.
        /// </summary>
        private readonly IList<CreateRasterMenuInfo> _createRasterInterpolationMenuList;
        private readonly IList<CreateRasterMenuInfo> _createRasterSpatialModellingMenuList;
        private RelayCommand _createRasterTypeCommand;
        private ICommand _createRasterMenuCommand;

        #endregion Private Properties

        #region Constructor

        /// <summary>
        /// Chains to the other constructor to build both lists, then keeps the caller's command.
        /// IsMultiFileView defaults to false here.
        /// </summary>
        public CreateRasterMenuViewModel(ICommand command, bool? IsMultiFileView = false)
            : this(IsMultiFileView)
        {
            _createRasterMenuCommand = command;
        }

        /// <summary>
        /// When called directly, this constructor leaves CreateRasterMenuCommand null.
        /// </summary>
        public CreateRasterMenuViewModel(bool? _isMultiFileView)
        {
            // The same flag value, including null, is copied into every entry of both lists.
            _createRasterInterpolationMenuList = new List<CreateRasterMenuInfo>();
            // ResourceManager.GetString returns null when a key is missing, which would leave that
            // entry without a label.
            _createRasterInterpolationMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/IDW_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_InverseDistanceWeighting"),
                GridCreationMethod = GridCreationMethodTypes.InverseDistanceWeighting,
                IsMultiFileView = _isMultiFileView
            });
            _createRasterInterpolationMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/minCurvature_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_MinimunCurvature"),
                GridCreationMethod = GridCreationMethodTypes.MinimumCurvature,
                IsMultiFileView = _isMultiFileView
            });
            _createRasterInterpolationMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/triangulation_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_Triangulation"),
                GridCreationMethod = GridCreationMethodTypes.Triangulation,
                IsMultiFileView = _isMultiFileView
            });
            _createRasterInterpolationMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/nearest_neighbor_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_NearestNeighbor"),
                GridCreationMethod = GridCreationMethodTypes.NearestNeighbor,
                IsMultiFileView = _isMultiFileView
            });
            _createRasterInterpolationMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/natural_neighbor_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_NaturalNeighbor"),
                GridCreationMethod = GridCreationMethodTypes.NaturalNeighbor,
                IsMultiFileView = _isMultiFileView
            });

            // Spatial-modelling methods go into a second list, exposed through
            // CreateRasterSpatialModellingMenuList.
            _createRasterSpatialModellingMenuList = new List<CreateRasterMenuInfo>();
            _createRasterSpatialModellingMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/dataDensity_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_DataDensity"),
                GridCreationMethod = GridCreationMethodTypes.DataDensity,
                IsMultiFileView = _isMultiFileView
            });
            _createRasterSpatialModellingMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/distance_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_DataPointSeparation"),
                GridCreationMethod = GridCreationMethodTypes.DataPointSeparation,
                IsMultiFileView = _isMultiFileView
            });
            _createRasterSpatialModellingMenuList.Add(new CreateRasterMenuInfo
            {
                IconPath = "Resource/stamp_32x32.png",
                DisplayText = Resources.Strings.ResourceManager.GetString("CreateRasterMenu_Stamp"),
                GridCreationMethod = GridCreationMethodTypes.Stamp,
                IsMultiFileView = _isMultiFileView
            });
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Returns the live list, so changes made through it change the menu model directly.
        /// </summary>
        public IList<CreateRasterMenuInfo> CreateRasterInterpolationMenuList
        {
            get { return _createRasterInterpolationMenuList; }
        }

        public IList<CreateRasterMenuInfo> CreateRasterSpatialModellingMenuList
        {
            get { return _createRasterSpatialModellingMenuList; }
        }

        /// <summary>
        /// select the selected raster type
        /// </summary>
        public ICommand CreateRasterTypeCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                if (_createRasterTypeCommand == null)
                {
                    _createRasterTypeCommand = new RelayCommand((param) =>
                    {
                        // The command parameter is passed through unchanged.
                        OnSelectCreateRasterType(param);
                    });
                }
                return _createRasterTypeCommand;
            }
        }

        public void OnSelectCreateRasterType(object param)
        {
        }

        /// <summary>
        /// Command to call the command and distinguish the menu items
        /// </summary>
        public ICommand CreateRasterMenuCommand
        {
            // Returns the command given to the first constructor, or null when the other
            // constructor was used.
            get { return _createRasterMenuCommand; }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Plain property bag for one menu entry. It raises no change notifications, so values must be
    /// set before the entry is bound.
    /// </summary>
    public class CreateRasterMenuInfo
    {
        #region Public Properties

        private string _displayText;
        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value; }
        }

        private string _iconPath;
        public string IconPath
        {
            get { return _iconPath; }
            set { _iconPath = value; }
        }

        public GridCreationMethodTypes GridCreationMethod
        {
            get; set;
        }

        /// <summary>
        /// Nullable, matching the constructor parameter it is copied from.
        /// </summary>
        private bool? _isMultiFileView;

        public bool? IsMultiFileView
        {
            get { return _isMultiFileView; }
            set { _isMultiFileView = value; }
        }

        #endregion Public Properties
    }
}
