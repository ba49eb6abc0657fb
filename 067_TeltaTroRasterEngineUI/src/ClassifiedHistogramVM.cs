/*
 * Builds and holds an editable, grouped list of class legends for a palette field of a raster, for
 * display and editing in a data grid. The constructor and RePopulateGridLegends look the raster up
 * in the shared global raster list. Only for image-palette or grid-palette fields do they go on to
 * PopulateGridLegends, which opens the dataset, reads statistics and legends, wraps them in a view
 * grouped by GroupName and hooks change tracking. Pending edits are collected through ColorStruct.
 * Group renames need GroupNameBeingEdited to be set to the current name before GroupNameEdited
 * receives the new one.
 */
namespace TeltaTro.RasterEngine.UI
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Data;

    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.IO;
    using TeltaTro.RasterEngine.Models;
    using TeltaTro.RasterEngine.UI.Helpers;
    using TeltaTro.RasterEngine.UI.Models;
    using TeltaTro.RasterEngine.UI.Resources;
    using TeltaTro.RasterEngine.UI.ViewModels;

    #endregion

    public class ClassifiedHistogramVM : NotifyPropertyBase
    {
        #region Fields

        /// <summary>
        /// Field to hold Statistics
        /// </summary>
        private Statistics _stats;
       
        /// <summary>
        /// Field to hold all Grid Classes
        /// </summary>
        private List<ClassifiedGridLegend> _classifiedLegends = new List<ClassifiedGridLegend>();

        /// <summary>
        /// The grouped view that the grid binds to. PopulateGridLegends and GroupNameEdited replace
        /// it with a new view over the current legend list rather than refreshing the existing one.
        /// </summary>
        private ListCollectionView _legendCollection;

        /// <summary>
        /// Field to hold Group Name being Edited
        /// </summary>
        private string _groupNameBeingEdited;

        /// <summary>
        /// Field holding the state flag for Label Field Present
        /// Used to set IsReadOnly for column
        /// </summary>
        private bool _isLabelFieldPresent;

        /// <summary>
        /// Field holding the state flag for Image Palette
        /// </summary>
        private bool _isImagePalette;

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets the ColorStruct.
        /// </summary>
        public ClassRecordInfo[] ColorStruct
        {
            // Reading this getter has a side effect: it clears IsEdited on each legend it returns,
            // so a second read with no new edits in between yields an empty array.
            get
            {
                List<ClassRecordInfo> colorList = new List<ClassRecordInfo>();

                _classifiedLegends.ForEach(legend =>
                {
                    if (legend.IsEdited)
                    {
                        Color color = Color.FromArgb(legend.ColorValue.A, legend.ColorValue.R, legend.ColorValue.G, legend.ColorValue.B);
                        string geoFeatureGroup = legend.GroupName;
                        // The path is the group and the name joined by a slash. Group "Water" with
                        // name "Lake" gives "Water/Lake", and an empty group gives just "Lake". A
                        // null group is not equal to string.Empty, so it yields "/Lake".
                        if (geoFeatureGroup != string.Empty)
                        {
                            geoFeatureGroup += "/";
                        }

                        geoFeatureGroup += legend.Name;

                        ClassRecordInfo classRecord = new ClassRecordInfo(legend.Id, color, geoFeatureGroup);
                        colorList.Add(classRecord);
                        legend.IsEdited = false;
                    }
                });

                return colorList.ToArray();
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ClassifiedHistogramVM class.
        /// </summary>
        /// <param name="fileName">
        /// Where the File Name is.
        /// </param>
        /// <param name="fieldId">
        /// Where the FieldId is.
        /// </param>
        /// <param name="bandId">
        /// Where the BandId is.
        /// </param>
        public ClassifiedHistogramVM(string fileName, uint fieldId, uint bandId)
        {
            // Loads the legends at once, so construction throws when the raster or field cannot be
            // found in the global list.
            this.RePopulateGridLegends(fileName, fieldId, bandId);
        }

        #endregion

        #region Public Methods

        public void RePopulateGridLegends(string fileName, uint fieldId, uint bandId)
        {
            // First throws InvalidOperationException when no loaded raster has exactly this file
            // name (a case-sensitive comparison), and likewise below when no field has fieldId.
            var rasterViewModel = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.First(x => x.FileName.Equals(fileName));
            // IsImagePalette is updated and notified here even when the field turns out to be of
            // neither palette type and no legends are loaded.
            IsImagePalette = rasterViewModel.FieldList.First(x => x.FieldIndex == fieldId)?.FieldType == RasterFieldType.ImagePalette;
            var isGridPalette = rasterViewModel.FieldList.First(x => x.FieldIndex == fieldId)?.FieldType == RasterFieldType.GridPalette;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // For any other field type, the current legends and view are left as they are.
            if (isGridPalette || IsImagePalette)
            {
                this.PopulateGridLegends(fileName, fieldId, bandId);
            }
        }

        public void EmptyGridLegends()
        {
            // Only the view is cleared. ClassifiedGridLegends keeps its list, so ColorStruct still
            // reports any pending edits.
            LegendCollectionView = null;
        }
        #endregion

        #region Public Bindable Properties

        public List<ClassifiedGridLegend> ClassifiedGridLegends
        {
            get
            {
                return this._classifiedLegends;
            }

            set
            {
                this._classifiedLegends = value;
                this.NotifyPropertyChanged("ClassifiedGridLegends");
            }
        }

        public ListCollectionView LegendCollectionView
        {
            get { return _legendCollection; }
            set
            {
                _legendCollection = value;
                NotifyPropertyChanged("LegendCollectionView");
            }
        }

        /// <summary>
        /// Gets or sets GroupNameBeingEdited.
        /// </summary>
        [Browsable(false)]
        public string GroupNameBeingEdited
        {
            get
            {
                return this._groupNameBeingEdited;
            }

            set
            {
                this._groupNameBeingEdited = value;
                this.NotifyPropertyChanged("GroupNameBeingEdited");
            }
        }

        /// <summary>
        /// Gets or sets GroupNameEdited
        /// </summary>
        [Browsable(false)]
        public string GroupNameEdited
        {
            // Returns the same backing field as GroupNameBeingEdited.
            get
            {
                return this._groupNameBeingEdited;
            }

            set
            {
                if (this._groupNameBeingEdited != value)
                {
                    // Matches on the old name held in _groupNameBeingEdited and moves every legend
                    // in that group to the new name. The backing field itself is not updated by
                    // this setter.
                    ClassifiedGridLegends.FindAll(y => y.GroupName == _groupNameBeingEdited).ForEach(x => x.GroupName = value);
                    // A fresh grouped view is built so the grid regroups the legends under the
                    // renamed header.
                    var lv = new ListCollectionView(ClassifiedGridLegends);
                    lv.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
                    LegendCollectionView = lv;
                }

                this.NotifyPropertyChanged("GroupNameEdited");
            }
        }

        /// <summary>
        /// Gets or sets IsLabelFieldPresent.
        /// </summary>
        [Browsable(false)]
        public bool IsLabelFieldPresent
        {
            get
            {
                return this._isLabelFieldPresent;
            }

            set
            {
                this._isLabelFieldPresent = value;
                this.NotifyPropertyChanged("IsLabelFieldPresent");
            }
        }

        /// <summary>
        /// Gets or sets IsImagePalette
        /// </summary>
        [Browsable(false)]
        public bool IsImagePalette
        {
            get { return _isImagePalette; }
            set
            {
                _isImagePalette = value;
                NotifyPropertyChanged("IsImagePalette");
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The populate grid legends.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="fieldId">
        /// The field id.
        /// </param>
        /// <param name="bandId">
        /// The band id.
        /// </param>
        public void PopulateGridLegends(string fileName, uint fieldId = 0, uint bandId = 0)
        {
            IRasterDataset raster = null;

            try
            {
                // A view-model-level flag, separate from each legend's IsEdited that ColorStruct
                // reads. It is reset before loading and set again by the handlers attached below.
                this.IsEdited = false;

                // To make sure Legend Collector does not override the existing legend
                var rasterOpenArgs = new RasterOpenArgs { AccessMode = RasterAccessMode.Read, CacheMode = RasterCacheMode.Auto };
                raster = RasterDatasetFactory.Open(fileName);

                this._stats = raster.GetStatistics(fieldId, bandId, 0, RasterStatisticsMode.Float, true, uint.MaxValue);
                this.ClassifiedGridLegends = ColorHelper.ReadGridLegends(raster, this._stats, fieldId, bandId);
                this.IsLabelFieldPresent = ColorHelper.IsLabelFieldPresent;

                // The view is stored in the field first and then assigned through the property
                // with the same instance, so that LegendCollectionView change notification is
                // raised.
                _legendCollection = new ListCollectionView(this.ClassifiedGridLegends);
                _legendCollection.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
                LegendCollectionView = _legendCollection;

                this.ClassifiedGridLegends.ForEach(gridClass =>
                {
                    // Any property change on any legend marks the whole view model as edited.
                    // Handlers are attached only to the legends just read.
                    gridClass.PropertyChanged += (s, o) => this.IsEdited = true;
                });
            }
            catch (Exception ex)
            {
                // Failures while opening or reading are logged and swallowed. Whether the previous
                // legends survive depends on whether the failure came before or after
                // ClassifiedGridLegends was replaced.
                LogUtil.WriteLog(ex);
            }
            finally
            {
                // Runs on every path, including after an exception. The dataset is null here only
                // when Open itself failed.
                if (raster != null)
                {
                    raster.Close();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether legend is Edited
        /// </summary>
        public bool IsEdited { get; set; }

        #endregion
    }
}
