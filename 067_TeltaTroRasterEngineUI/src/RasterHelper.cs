/*
 * Builds UI-side descriptions of a raster file and supplies custom property metadata.
 * SuggestedRasterInfo.Init asks RasterProcessing for suggested raster info and derives a file type
 * from its driver ID. It then walks each field and its band-list bands to fill a FieldBandDT tree
 * and two flat name lists. IsInitialized lets callers skip repeating that work for the same file
 * and driver. The descriptor provider and type descriptor report a fixed pair of dynamic
 * properties for OutputSettingAdvViewModel.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Drawing.Imaging;

namespace TeltaTro.RasterEngine.UI
{
    public class RasterInfoPropertyItem
    {
        public string Level { get; set; }
        public string LocalPropertyName { get; set; }
        public string RasterInfoPropertyName { get; set; }
        public bool IsVisible { get; set; }
    }

    public class SuggestedRasterInfo
    {
        private RasterInfo rasterInfo;
        private RasterInfo mod_rasterInfo;
        /// <summary>
        /// Passed by ref to GetSuggestedRasterInfo, so after Init this may hold a different filter
        /// from the one the caller supplied.
        /// </summary>
        private FieldBandFilter fieldBandFilter;
        private string FileName;
        private string DriverName;
        private IList<string> _fieldNames;
        private IList<KeyValuePair<string, string>> _bandNames;
        private FieldBandDT _fieldBandDT;
        private string rasterExtension;

        /// <summary>
        /// Collections are created here and Init only appends to them, so a second Init on the same
        /// instance adds a second set of entries.
        /// </summary>
        public SuggestedRasterInfo()
        {
            //raster
            _fieldNames = new List<string>();
            _bandNames = new List<KeyValuePair<string, string>>();

            //fieldBand
            _fieldBandDT = new FieldBandDT();
        }

        /// <summary>
        /// Returns this so construction and loading can be chained, as in new
        /// SuggestedRasterInfo().Init(file, driver, filter).
        /// </summary>
        public SuggestedRasterInfo Init(string fileName, string driverName, FieldBandFilter fldFileter)
        {
            FileName = fileName;
            DriverName = driverName;
            fieldBandFilter = fldFileter;

            RasterProcessing.GetSuggestedRasterInfo(fileName, driverName, out rasterInfo, ref fieldBandFilter, null);
            // Relies on the out parameter above having filled rasterInfo, because DriverID is read
            // from it at once.
            rasterExtension = UI.Helpers.RasterFileDriverUtil.GetFileTypeFromDriver(rasterInfo.DriverID);

            int fieldCount = 0;
            foreach (RasterFieldInfo fieldInfo in rasterInfo.FieldInfo)
            {
                FieldDT field = new FieldDT();
                field.FieldDTIndex = fieldCount;
                field.FieldDTName = fieldInfo.Name;
                field.FieldDTModifiedName = fieldInfo.Name;

                // Band indexes restart at zero for each field.
                int bandCount = 0;
                // Every field name is recorded, even when the field has no band-list bands.
                _fieldNames.Add(fieldInfo.Name);
                foreach (RasterBandInfo bandInfo in fieldInfo.BandInfo)
                {
                    // Only BandList bands get entries, and skipped bands use no index. For bands
                    // of type BandList, other and BandList, the indexes are 0 and 1.
                    if(bandInfo.BandType == RasterBandType.BandList)
                    {
                        BandDT band = new BandDT();
                        band.BandDTIndex = bandCount;
                        band.BandDTName = bandInfo.Name;
                        band.BandDTModifiedName = bandInfo.Name;

                        field.Bandlist.Add(band);
                        // One flat list covers all fields and is keyed by the per-field index as
                        // text, so keys repeat. Two fields with two bands each give keys "0", "1",
                        // "0", "1".
                        _bandNames.Add(new KeyValuePair<string, string>(bandCount.ToString(),bandInfo.Name));
                        bandCount++;
                    }
                }
                _fieldBandDT.FieldBandList.Add(field);
                fieldCount++;
            }
            return this;
        }

        public RasterInfo Raster_Info
        {
            get
            {
                return rasterInfo;
            }
            set
            {
                rasterInfo = value;
            }
        }

        public FieldBandFilter FieldBand_Filter
        {
            get
            {
                return fieldBandFilter;
            }
            set
            {
                fieldBandFilter = value;
            }
        }

        /// <summary>
        /// True only when Init has produced rasterInfo and both strings match the stored ones
        /// exactly.
        /// </summary>
        public bool IsInitialized(string fileName, string driverName)
        {
            if (rasterInfo != null && FileName == fileName && DriverName == driverName)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Init never sets this, so it stays null until a caller assigns it.
        /// </summary>
        public RasterInfo Mod_Raster_Info
        {
            get
            {
                return mod_rasterInfo;
            }
            set
            {
                mod_rasterInfo = value;
            }
        }

        public IList<string> FieldNames
        {
            get
            {
                return _fieldNames;
            }
            set
            {
                _fieldNames = value;
            }
        }

        public IList<KeyValuePair<string, string>> BandNames
        {
            get
            {
                return _bandNames;
            }
            set
            {
                _bandNames = value;
            }
        }

        public FieldBandDT FieldBandDT
        {
            get
            {
                return _fieldBandDT;
            }
            set
            {
                _fieldBandDT = value;
            }
        }

        /// <summary>
        /// Nothing here assigns this, so it is null until set from outside.
        /// </summary>
        public IList<RasterFieldViewModel> SelectedFields { get; set; }

        public string RasterExtension
        {
            get
            {
                return rasterExtension;
            }
            set
            {
                rasterExtension = value;
            }
        }
    }

    /// <summary>
    /// The property collection of OutputSettingAdvViewModel is read once, when the provider is
    /// built. Every descriptor handed out shares it, whatever objectType is asked for.
    /// </summary>
    public class OutputSettingAdvDescriptorProvider : System.ComponentModel.TypeDescriptionProvider
    {
        private System.ComponentModel.PropertyDescriptorCollection _propertyDescriptorCollection;

        public OutputSettingAdvDescriptorProvider()
            : base()
        {
            _propertyDescriptorCollection = System.ComponentModel.TypeDescriptor.GetProperties(typeof(OutputSettingAdvViewModel));
        }

        public override System.ComponentModel.ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new OutputSettingAdvTypeDescriptor(instance, _propertyDescriptorCollection);
        }
    }

    public class OutputSettingAdvTypeDescriptor : System.ComponentModel.CustomTypeDescriptor
    {
        object _instance;
        public System.ComponentModel.PropertyDescriptorCollection _propertyDescriptorCollection;

        public OutputSettingAdvTypeDescriptor(object instance, System.ComponentModel.PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _propertyDescriptorCollection = coll;
        }

        /// <summary>
        /// Builds a new collection on each call holding just two entries, and does not consult the
        /// stored collection. Reading FullName yields the literal text "FullName", and reading
        /// Input yields a new InputSelector each time.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties()
        {
            System.ComponentModel.PropertyDescriptorCollection _propertyDescriptorColl = new System.ComponentModel.PropertyDescriptorCollection(null);

            DynamicPropertyDescriptor filePropertyDesc = new DynamicPropertyDescriptor(typeof(OutputSettingAdvViewModel), "FullName", typeof(string), (p) => "FullName", null);
            // Registers b_Click as the value-changed handler, with the descriptor itself passed as
            // the component.
            filePropertyDesc.AddValueChanged(filePropertyDesc, b_Click);
            _propertyDescriptorColl.Add(filePropertyDesc);

            _propertyDescriptorColl.Add(new DynamicPropertyDescriptor(typeof(OutputSettingAdvViewModel), "Input", typeof(InputSelector), (p) => new InputSelector(), null));
            
            return _propertyDescriptorColl;
        }

        /// <summary>
        /// Value-changed handler that only pops up a "Changed" message box.
        /// </summary>
        private void b_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Changed");
        }
    }
}
