/*
 * Maps raster bands to the red, green and blue display channels, either one band per channel or
 * through a named band template. Templates come from an XML resource read in the constructor.
 * Assigning SelectedBandPackage raises its change notification, which triggers UpdateBandMapping
 * to move each channel to the template's band. Original indexes can be recorded with SetRgbIndex
 * and restored with ResetToOriginalBandMapping. All indexes point into BandItemSource, so it must
 * be set before either mapping method runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using System.Xml.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Common.Commands;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RgbBandMappingVm : NotifyPropertyBase
    {
        //To store Raster field type
        private RasterFieldType _fieldType;

        //Internal props to store original bands' RGB indexes
        public int _originalRedBandIndex = -1;
        /// <summary>
        /// Together with the red index, these hold BandItemSource positions to restore. -1 means
        /// none recorded, and ResetToOriginalBandMapping then leaves that channel alone.
        /// </summary>
        public int _originalGreenBandIndex = -1;
        public int _originalBlueBandIndex = -1;

        #region Fields
        ICommand _colorMenuCommand;
        /// <summary>
        /// Each tuple is label, red index, green index, blue index and imagery type. The list stays
        /// null if the template resource is missing.
        /// </summary>
        private List<Tuple<string, int, int, int, RgbType>> _bandTemplateList = null;
        private Tuple<string, int, int, int, RgbType> _selectedBandPackage;
        private bool _isEnabled;
        private IList<RasterBandInfo> _bandItemSource;
        private RasterBandInfo _redBandInfo;
        private RasterBandInfo _greenBandInfo;
        private RasterBandInfo _blueBandInfo;
        #endregion

        #region Constructor
        public RgbBandMappingVm(ICommand colorMenuCommand)
        {
            _colorMenuCommand = colorMenuCommand;
            // Templates load before the handler is attached. After that, any SelectedBandPackage
            // assignment, including one from a binding, re-maps the bands.
            this.LoadBandPackages();
            this.PropertyChanged += RgbBandMappingVm_PropertyChanged;
        }
        #endregion

        #region Event Handlers
        private void RgbBandMappingVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedBandPackage"))
                UpdateBandMapping(SelectedBandPackage);
        }
        #endregion

        #region Public Methods
        public void UpdateBandMapping(Tuple<string, int, int, int, RgbType> bandAttributes)
        {
            int add = 0;
            // Template indexes shift by one slot when the raster is a grid with a color table and
            // the band list has more than one entry: a red index of 3 then picks
            // BandItemSource[4].
            if (_fieldType.Equals(RasterFieldType.GridWithColorTable) && BandItemSource.Count > 1) add = 1;

            // A channel moves only if it already holds a band that differs from the target, so an
            // empty channel stays empty and an unchanged one raises no notification. The template
            // indexes must lie within BandItemSource.
            if ((RedBandInfo != null) && (RedBandInfo != BandItemSource[bandAttributes.Item2 + add]))
                RedBandInfo = BandItemSource[bandAttributes.Item2 + add];

            if ((GreenBandInfo != null) && (GreenBandInfo != BandItemSource[bandAttributes.Item3 + add]))
                GreenBandInfo = BandItemSource[bandAttributes.Item3 + add];

            if ((BlueBandInfo != null) && (BlueBandInfo != BandItemSource[bandAttributes.Item4 + add]))
                BlueBandInfo = BandItemSource[bandAttributes.Item4 + add];
        }
        public void ResetToOriginalBandMapping()
        {
            // Uses the stored indexes as given, without the color-table offset, and fills a
            // channel even if it was empty.
            if ((_originalRedBandIndex != -1) && (RedBandInfo != BandItemSource[_originalRedBandIndex]))
                RedBandInfo = BandItemSource[_originalRedBandIndex];

            if ((_originalGreenBandIndex != -1) && (GreenBandInfo != BandItemSource[_originalGreenBandIndex]))
                GreenBandInfo = BandItemSource[_originalGreenBandIndex];

            if ((_originalBlueBandIndex != -1) && (BlueBandInfo != BandItemSource[_originalBlueBandIndex]))
                BlueBandInfo = BandItemSource[_originalBlueBandIndex];
        }

        /// <summary>
        /// Only records the indexes; the bands do not move until ResetToOriginalBandMapping runs.
        /// </summary>
        public void SetRgbIndex(int rIndex, int gIndex, int bIndex)
        {
            _originalRedBandIndex = rIndex;
            _originalGreenBandIndex = gIndex;
            _originalBlueBandIndex = bIndex;
        }
        #endregion

        #region Public Properties
        public ICommand ColorMenuCommand { get { return _colorMenuCommand; } }
        public List<Tuple<string, int, int, int, RgbType>> BandTemplates { get { return _bandTemplateList; } }
        public Tuple<string, int, int, int, RgbType> SelectedBandPackage
        {
            get { return _selectedBandPackage; }
            set
            {
                _selectedBandPackage = value;
                NotifyPropertyChanged("SelectedBandPackage");
            }
        }
        /// <summary>
        /// IsEnabled property is set to false, if RGB approach is not applicable, i.e. 
        /// Image has a Grid with Color Table under it
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                NotifyPropertyChanged("IsEnabled");
            }
        }
        /// <summary>
        /// This property holds the field type of the Raster file. We are using this 
        /// to use as index value for Red, Green and Blue
        /// </summary>
        public RasterFieldType FieldType
        {
            get { return _fieldType; }
            // Raises no change notification.
            set
            {
                _fieldType = value;
            }
        }
        public IList<RasterBandInfo> BandItemSource
        {
            get { return _bandItemSource; }
            set
            {
                _bandItemSource = value;
                NotifyPropertyChanged("BandItemSource");
            }
        }
        public RasterBandInfo RedBandInfo
        {
            get { return _redBandInfo; }
            set
            {
                _redBandInfo = value;
                NotifyPropertyChanged("RedBandInfo");
            }
        }
        public RasterBandInfo GreenBandInfo
        {
            get { return _greenBandInfo; }
            set
            {
                _greenBandInfo = value;
                NotifyPropertyChanged("GreenBandInfo");
            }
        }
        public RasterBandInfo BlueBandInfo
        {
            get { return _blueBandInfo; }
            set
            {
                _blueBandInfo = value;
                NotifyPropertyChanged("BlueBandInfo");
            }
        }
        #endregion

        /// <summary>
        /// Notify property change
        /// </summary>
        public void NotifyRgbColorSettingChanges()
        {
            // Raises only the BlueBandInfo notification, so a listener refreshing on this call
            // must watch that name.
            this.NotifyPropertyChanged(() => BlueBandInfo);
        }

        /// <summary>
        /// Loads a xml file under Resources folder 
        /// </summary>
        private void LoadBandPackages()
        {
            XDocument bandPackageDoc = null;
            // The name must match the embedded resource exactly. If no stream is found, no
            // templates load and BandTemplates stays null.
            using(var templateFile = Assembly.GetAssembly(typeof(RgbBandMappingVm)).GetManifestResourceStream("TeltaTro.RasterEngine.UI.Resources.RgbBandTemplate.xml"))
            {
                if (templateFile != null)
                {
                    bandPackageDoc = XDocument.Load(templateFile);
                }

            }

            if (bandPackageDoc != null)
            {
                // The query runs lazily inside the loop below. Each Template element needs all
                // five attributes: a missing one throws NullReferenceException, and a non-integer
                // index throws FormatException. Labels are looked up in the string resources by
                // DisplayLabelID, and an unknown ID gives a null label. ImageryType "L7" and "L8"
                // map to their own RgbType values, and any other code becomes Unknown.
                var items = from el in bandPackageDoc.Root.Descendants("Template")
                            select new
                            {
                                label = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.
                                                    GetString(el.Attribute("DisplayLabelID").Value),
                                RIndex = Int32.Parse(el.Attribute("RIndex").Value),
                                GIndex = Int32.Parse(el.Attribute("GIndex").Value),
                                BIndex = Int32.Parse(el.Attribute("BIndex").Value),
                                RGBType = (el.Attribute("ImageryType").Value == "L7") ? 
                                                RgbType.Landsat7 : (el.Attribute("ImageryType").Value == "L8") ? 
                                                RgbType.Landsat8 : RgbType.Unknown
                            };

                _bandTemplateList = new List<Tuple<string, int, int, int, RgbType>>();
                foreach (var item in items)
                {
                    _bandTemplateList.Add(new Tuple<string, int, int, int, RgbType>(
                        item.label, item.RIndex, item.GIndex, item.BIndex, item.RGBType));
                }
            }
        }  
    }
}
