/*
 * Holds the fields and bands of one raster for a single field/band picker and tracks the choice
 * both as indexes and as display names. Setting SelectedFieldIndex looks up the field's name.
 * Setting SelectedBandIndex looks up the band's name inside the field chosen by the stored field
 * index, so the field index must be set first. SetActiveFieldBand takes both indexes from a
 * raster's saved render style, and SelectedFieldBand joins the two names for display. Clone
 * produces a new list of cloned fields for another picker.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class FieldBandInfoListSingleSelectVM : NotifyPropertyBase, ICloneable
    {
        private bool _isMultiselect = false;
        public bool IsMultiSelect
        {
            get
            {
                return _isMultiselect;
            }

            set
            {
                _isMultiselect = value;
                NotifyPropertyChanged("IsMultiSelect");
            }
        }

        private ObservableCollection<FieldBandInfo> _fieldBandInfos;
        public ObservableCollection<FieldBandInfo> FieldBandInfos
        {
            get
            {
                return _fieldBandInfos;
            }

            set
            {
                _fieldBandInfos = value;
                NotifyPropertyChanged("FieldBandInfos");
            }
        }

        private string _selectedField;
        public string SelectedField
        {
            get
            {
                return _selectedField;
            }

            // Sets only the name: SelectedFieldIndex is left unchanged and no notification is
            // raised.
            set
            {
                _selectedField = value;
            }
        }

        private string _selectedBand;
        public string SelectedBand
        {
            get
            {
                return _selectedBand;
            }

            // The notification is raised as SelectedFieldBand, the computed property that shows
            // field and band together.
            set
            {
                _selectedBand = value;
                NotifyPropertyChanged("SelectedFieldBand");
            }
        }

        private uint _selectedFieldIndex;
        public uint SelectedFieldIndex
        {
            get
            {
                return _selectedFieldIndex;
            }

            set
            {
                _selectedFieldIndex = value;
                if (_fieldBandInfos != null)
                {
                    // Single needs exactly one field with this index; none or a duplicate throws
                    // InvalidOperationException. The index is stored before this lookup, so it
                    // remains changed while the name and notification are skipped.
                    _selectedField = _fieldBandInfos.Single(x => x.FieldIndex.Equals((int)_selectedFieldIndex)).FieldName;
                }

                NotifyPropertyChanged("SelectedFieldIndex");
            }
        }

        private uint _selectedBandIndex;
        public uint SelectedBandIndex
        {
            get
            {
                return _selectedBandIndex;
            }

            set
            {
                _selectedBandIndex = value;
                if (_fieldBandInfos != null)
                {
                    // The band is searched for in the field chosen by the stored field index, so
                    // setting this before SelectedFieldIndex resolves against the previous field.
                    // First throws if the band index is absent.
                    FieldBandInfo fileldBandInfo = _fieldBandInfos.Single(x => x.FieldIndex.Equals((int)_selectedFieldIndex));
                    _selectedBand = fileldBandInfo.BandInfos.First(x => x.BandIndex.Equals((int)_selectedBandIndex)).BandName;
                }

                NotifyPropertyChanged("SelectedFieldBand");
            }
        }

        public string SelectedFieldBand
        {
            get
            {
                // For field "Elevation" and band "Band1" this yields "Elevation , Band1"; a null
                // name shows as empty text.
                return SelectedField + " , " + SelectedBand;
            }
        }

        private bool _isPopupOpen = false;
        public bool IsPopupOpen
        {
            get
            {
                return _isPopupOpen;
            }

            set
            {
                _isPopupOpen = value;
                NotifyPropertyChanged("IsPopupOpen");
            }
        }

        public object Clone()
        {
            // Copies the names but not the indexes. IsMultiSelect is forced to false and
            // IsPopupOpen keeps its default.
            FieldBandInfoListSingleSelectVM fieldBandInfoListSingleSelectVmCloned = new FieldBandInfoListSingleSelectVM()
            {
                SelectedField = SelectedField,
                SelectedBand = SelectedBand,
                IsMultiSelect = false
            };

            if (FieldBandInfos != null)
            {
                fieldBandInfoListSingleSelectVmCloned.FieldBandInfos = new ObservableCollection<FieldBandInfo>();
                foreach (FieldBandInfo item in FieldBandInfos)
                {
                    fieldBandInfoListSingleSelectVmCloned.FieldBandInfos.Add((FieldBandInfo)item.Clone());
                }
            }

            return fieldBandInfoListSingleSelectVmCloned;
        }

        public void SetActiveFieldBand(string fileName, RenderStyleType renderStyleType)
        {
            var renderSetting = new RasterGhxOperation().GetRenderStyle(fileName);
            if (renderSetting != null)
            {
                // Applies only when the saved active style matches the requested one. Pseudo reads
                // the Pseudo component's ids and Classified reads the Palette component's.
                // Otherwise, or with no saved style, the current selection is kept. The field is
                // set before the band so that the band name resolves within the new field.
                if (renderSetting.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo) && renderStyleType.Equals(RenderStyleType.Pseudo))
                {
                    SelectedFieldIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Pseudo].FieldId;
                    SelectedBandIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Pseudo].BandId;
                }
                else if (renderSetting.ActiveRenderStyleType.Equals(RenderStyleType.Classified) && renderStyleType.Equals(RenderStyleType.Classified))
                {
                    SelectedFieldIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Palette].FieldId;
                    SelectedBandIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Palette].BandId;
                }
            }
        }

        public void Reset()
        {
            // Clears the names and the list but not the indexes. With FieldBandInfos null, later
            // index writes skip the name lookups.
            SelectedField = string.Empty;
            SelectedBand = string.Empty;
            FieldBandInfos = null;
        }

        public virtual void AssignAllEvents()
        {
        }

        public virtual FieldBandFilter GetFieldBandFilter()
        {
            // The base returns null; derived types may override this to supply a filter.
            return null;
        }

    }
}
