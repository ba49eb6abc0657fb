/*
 * Wraps a RasterBand model, passing index and name through to it and keeping a link to the owning
 * RasterFieldViewModel. Selecting or clearing a band can change the parent's selection, and the
 * display name and Clone both rely on that parent link.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models.Raster;
using System;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterBandViewModel : NotifyPropertyBase, ICloneable
    {
        private RasterBand _rasterBand;
        private bool _isSelected;
        private RasterFieldViewModel _parent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="band"></param>
        public RasterBandViewModel(RasterBand band = null, RasterFieldViewModel parentVm = null)
        {
            // A missing band is replaced with a new RasterBand, so the pass-through properties
            // always have a model to read and write.
            this._rasterBand = band ?? new RasterBand();
            this._parent = parentVm;
        }

        /// <summary>
        /// Get Band index
        /// </summary>
        public int BandIndex
        {
            get
            {
                return this._rasterBand.BandIndex;
            }
            set
            {
                this._rasterBand.BandIndex = value;
                NotifyPropertyChanged("BandIndex");
            }
        }

        /// <summary>
        /// Get/Set Band name
        /// </summary>
        public string BandName
        {
            get
            {
                return this._rasterBand.BandName;
            }
            set
            {
                this._rasterBand.BandName = value;
                NotifyPropertyChanged("BandName");
            }
        }

        /// <summary>
        /// Get Band type
        /// </summary>
        public RasterBandType BandType
        {
            get
            {
                return this._rasterBand.BandType;
            }
        }

        /// <summary>
        /// Get band datatype
        /// </summary>
        public RasterBandDataType BandDataType
        {
            get
            {
                return this._rasterBand.BandDataType;
            }
        }

        /// <summary>
        /// Get/Set IsSelected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                // Setting the same value again does nothing, so the parent is not checked and no
                // notification is raised.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged("IsSelected");

                    // Parent must be set before the selection changes. The parent follows only
                    // when every band agrees: with three bands and two already selected, selecting
                    // the third sets Parent.IsSelected to true, while clearing one of three
                    // selected bands leaves the parent unchanged.
                    if (Parent.BandList.All(x => x.IsSelected == value))
                    {
                        Parent.IsSelected = value;
                    }
                }
            }
        }

        /// <summary>
        /// Parent
        /// </summary>
        public RasterFieldViewModel Parent
        {
            get { return _parent; }
            set 
            {
                _parent = value;
                NotifyPropertyChanged("Parent");
            }
        }

        /// <summary>
        /// Returns the Customdisplayname for tooltip
        /// </summary>
        public string BandCustomDisplayName
        {
            get
            {
                // Needs both the parent field and its own parent; for example the result is
                // "DisplayName [FieldName, BandName]" with those parts filled in.
                var rasterViewModel = Parent.Parent;
                var rasterFieldViewModel = Parent;
                return $"{rasterViewModel.DisplayName} [{rasterFieldViewModel.FieldName}, {BandName}]";
            }
        }
        
        /// <summary>
        /// To check whether the band is valid
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Unselected bands give null. A selected band gives a new view model over a fresh
        /// RasterBand that copies only index, name and parent, so its type, data type, selection
        /// and IsValid come from defaults.
        /// </summary>
        public object Clone()
        {
            if (!this.IsSelected)
            {
                return null;
            }

            return new RasterBandViewModel {BandIndex = this.BandIndex, BandName = this.BandName, Parent = this.Parent };
        }

    }
}
