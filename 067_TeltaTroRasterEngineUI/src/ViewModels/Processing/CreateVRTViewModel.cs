/*
 * Drives the virtual raster tool. It mirrors eligible image rasters from the global raster list
 * into an input selector, turns each selected raster, field or band into lines and sublines of an
 * output structure, and on apply writes the combined raster and a coordinate file. The drop-down
 * index picks the layout: 0 puts every band as a subline of one line, 1 makes one line per band,
 * and 2 makes one line per field with editable sublines. Lines and sublines are keyed by file
 * name, field index and band index joined by underscores, and removal matches on these ids or
 * their prefixes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using ChangeListener = TeltaTro.RasterEngine.UI.Common.Helpers.ChangeListener;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    /// <summary>
    /// Domain logic for the virtual raster tool
    /// </summary>
    public class CreateVRTViewModel : BaseVm
    {
        #region Local Variables - Properties

        /// <summary>
        /// Input selector holding this screen's copies of eligible rasters. Its SelectedRasterList
        /// is the source for every line and subline built below, and its CollectionChanged event
        /// drives the incremental adds and removes.
        /// </summary>
        private RasterFieldBandSelectVm _rasterFieldBandVm;
        /// <summary>
        /// Layout choice. Most methods branch on SelectedIndex (0 single field, 1 one field per
        /// band, 2 custom), and the order of ItemSource set in InitCombineOptions fixes that
        /// mapping.
        /// </summary>
        private DropDownVm<KeyValuePair<string, string>> _combineAsOptionsSelector;
        /// <summary>
        /// Holds the output lines. Nearly every method reads or edits its
        /// CombinedOutputStructureLines, and CreateVRTFile turns each line into one output field.
        /// </summary>
        private CombinedOutputStructureVm _combinedStructureVm;
        private OutputSelector _rasterOutputSelector;
        /// <summary>
        /// Constraints handed to the output selector at construction; SetOutputFileName rewrites
        /// them whenever the layout or the input selection changes.
        /// </summary>
        private OutputSelectorConstraints _outputSelectorContraints;
        /// <summary>
        /// Default field and band names end with a space so that appending a line or subline index
        /// gives a numbered label, e.g. LineIndex 2 yields the resource text, a space and 2.
        /// </summary>
        private readonly string _defaultFieldName = Strings.Combine_DefaultFieldName + " ";
        private readonly string _defaultBandName = Strings.Combine_DefaultBandName + " ";
        /// <summary>
        /// Reports property changes of this object and its children as dotted paths, which
        /// ChildChangeListener_PropertyChanged dispatches.
        /// </summary>
        private ChangeListener _childChangeListener;
        private bool recordRelativePaths;
        /// <summary>
        /// Filled when the apply command runs and read back by CreateVRTFile for the output path,
        /// driver id and display flag.
        /// </summary>
        private OperationMetaData _operationMetaData;
        /// <summary>
        /// Created on the first read of ProcessCommand and reused on every later read.
        /// </summary>
        private RelayCommand _propertyWindowApplyCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CreateVRTViewModel()
        {
            OperationName = Strings.ResourceManager.GetString("VRTTool_title");
            HelpTopic = HelpTopic.CreateVRTDetails;

            // Init creates the child view models and attaches the listener, so everything it needs
            // must be set before this call.
            Init();
        }

        #endregion

        #region Methods - Private

        private void Init()
        {
            // Order matters: the listener created in AttachChildListener observes the child
            // objects built here, so they must exist first.
            CreateChildVms();
            AttachChildListener();

            // Reads the indexer once so IsValid reflects the empty starting selection before any
            // change notification arrives.
            this[""].ToString();
        }

        private void CreateChildVms()
        {
            _rasterFieldBandVm = new RasterFieldBandSelectVm();
            // Only imagery fields are kept; the same list filters rasters added later in
            // GlobalRasterList_CollectionChanged.
            _rasterFieldBandVm.SupportedFieldTypes = new List<RasterFieldType> { RasterFieldType.Imagery };
            // Takes a snapshot of the global list at construction; rasters opened or closed
            // afterwards arrive through GlobalRasterList_CollectionChanged.
            foreach (RasterViewModel obj in GlobalRasterContainer.GlobalRasterList)
            {
                // Only image rasters whose driver id is not one of the two values tested in
                // IsMVRorMRD are offered as inputs.
                if (obj.RasterImageType == RasterItemType.Image && !IsMVRorMRD(obj))
                {
                    // A new view model is built over the same Raster so that narrowing its fields
                    // and setting selection flags here leaves the global entry alone.
                    RasterViewModel copy = new RasterViewModel(obj.Raster);
                    
                    // Fields are filtered against SupportedFieldTypes; a raster with no supported
                    // field is left out entirely.
                    IEnumerable<RasterFieldViewModel> fieldVms = copy.FieldList.Where(x => _rasterFieldBandVm.SupportedFieldTypes.Contains(x.FieldType));
                    if (fieldVms.Any())
                    {
                        // The copy keeps only the supported fields, so its bands are the only ones
                        // this tool can offer.
                        copy.FieldList = new ObservableCollection<RasterFieldViewModel>(fieldVms);
                        if (copy != null && copy.FieldList.Count > 0)
                        {
                            _rasterFieldBandVm.RasterList.Add(copy);
                        }
                    }
                }
            }

            // InitCombineOptions fills this drop-down and reads the structure view model, so both
            // are created first.
            _combineAsOptionsSelector = new DropDownVm<KeyValuePair<string, string>>();
            _combinedStructureVm = new CombinedOutputStructureVm();
            InitCombineOptions();

            _outputSelectorContraints = new OutputSelectorConstraints { OperationName = OperationName };
            // Output is limited to the mvr extension; the operation name is passed along with the
            // constraints.
            _outputSelectorContraints.SupportedExts = new[] { FileExtensions.mvr };
            _rasterOutputSelector = new OutputSelector(null, _outputSelectorContraints);
        }

        private void AttachChildListener()
        {
            // Keeps the input list in step with rasters opened or closed elsewhere while this tool
            // is open.
            GlobalRasterContainer.GlobalRasterList.CollectionChanged += GlobalRasterList_CollectionChanged;

            _childChangeListener = ChangeListener.Create(this);
            // Every dotted property path reported for this object or its children is routed to one
            // handler.
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;
        }
      
        /// <summary>
        /// Returns true only for the two driver ids compared below; such rasters are never offered
        /// as inputs, whether present at start or added later.
        /// </summary>
        private bool IsMVRorMRD(RasterViewModel raster)
        {
            if (raster.DriverId == "MI_MRD" || raster.DriverId == "MI_MVR")
                return true;
            return false;
        }

        /// <summary>
        /// Mirrors changes of the global raster list into the input selector. Add looks only at the
        /// first new item, Remove matches the first old item by FileName, and Reset clears the
        /// input lists together with every output line.
        /// </summary>
        private void GlobalRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    // Only NewItems[0] is examined; the filter repeats the rules of CreateChildVms
                    // so late arrivals meet the same conditions.
                    RasterViewModel newItem = (RasterViewModel)e.NewItems[0];
                    if (newItem.RasterImageType == RasterItemType.Image && !IsMVRorMRD(newItem))
                    {
                        RasterViewModel copy = new RasterViewModel(newItem.Raster);
                        IEnumerable<RasterFieldViewModel> fieldVms = copy.FieldList.Where(x => _rasterFieldBandVm.SupportedFieldTypes.Contains(x.FieldType));
                        if (fieldVms.Any())
                        {
                            copy.FieldList = new ObservableCollection<RasterFieldViewModel>(fieldVms);
                            if (copy != null && copy.FieldList.Count > 0)
                            {
                                // A copy is stored so that selection state on this screen stays
                                // apart from the global list's item. The copy's FieldList has
                                // already been narrowed to image fields.
                                _rasterFieldBandVm.RasterList.Add(copy);
                            }
                        }
                    }
                }

                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    // Removal is matched by FileName because the stored items are copies, not the
                    // global instances themselves.
                    RasterViewModel tempVm = RasterFieldBandVm.RasterList.FirstOrDefault(v => v.FileName == ((RasterViewModel)e.OldItems[0]).FileName);
                    if (tempVm != null)
                    {
                        // The file name is dropped from InputRasterFiles, the view model leaves
                        // both the full and the selected lists, then the selection text is
                        // refreshed.
                        if (RasterFieldBandVm.InputRasterFiles != null && RasterFieldBandVm.InputRasterFiles.Any(x => x == tempVm.FileName))
                        {
                            RasterFieldBandVm.InputRasterFiles.Remove(tempVm.FileName);
                        }
                        RasterFieldBandVm.RasterList.Remove(tempVm);
                        RasterFieldBandVm.SelectedRasterList.Remove(tempVm);
                        RasterFieldBandVm.UpdateSelectedText();
                    }
                }

                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // A reset empties the output structure as well as the input lists, since its
                    // lines may refer to rasters that are now gone.
                    CombinedStructureVm.CombinedOutputStructureLines.Clear();
                    RasterFieldBandVm.InputRasterFiles.Clear();
                    RasterFieldBandVm.RasterList.Clear();
                    RasterFieldBandVm.SelectedRasterList.Clear();
                    RasterFieldBandVm.UpdateSelectedText();
                }
            }
            catch(Exception exe)
            {

            }
        }

        /// <summary>
        /// Keys and values are the same localized strings. CombineAsOptionsSelectorChanged and
        /// SetOutputFileName compare Key against them while other methods use SelectedIndex, so
        /// this list must stay in the order single, individual, custom.
        /// </summary>
        private void InitCombineOptions()
        {
            List<KeyValuePair<string, string>> displayOptions = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(Strings.Combine_CombineOptionAsSingleField, Strings.Combine_CombineOptionAsSingleField),
                new KeyValuePair<string, string>(Strings.Combine_CombineOptionAsIndividiualField, Strings.Combine_CombineOptionAsIndividiualField),
                new KeyValuePair<string, string>(Strings.Combine_CombineOptionAsCustom, Strings.Combine_CombineOptionAsCustom),
            };

            _combineAsOptionsSelector.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(displayOptions);
            // Selection starts on the single-field layout at index 0; value and index are both set
            // because different methods read each.
            _combineAsOptionsSelector.SelectedValue = _combineAsOptionsSelector.ItemSource[0];
            _combineAsOptionsSelector.SelectedIndex = 0;

            // Selection changes in the input control reach the output structure through
            // SelectedRasterList_CollectionChanged.
            RasterFieldBandVm.CollectionChanged += SelectedRasterList_CollectionChanged;
        }

        /// <summary>
        /// Dispatches dotted property paths reported by the listener. Each matching name triggers
        /// its own handler, and any name other than IsValid then re-runs validation through the
        /// indexer.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName.Equals("IsPopupOpen"))
                {
                    bool isOpen = RasterFieldBandVm.IsPopupOpen;
                }

                // Switching layouts rebuilds or reshapes the output structure.
                if (e.PropertyName.Equals("CombineAsOptionsSelector.SelectedValue"))
                {
                    CombineAsOptionsSelectorChanged();
                }

                // A change in the number of selected rasters refreshes the output constraints and
                // the suggested output file name.
                if (e.PropertyName.Equals("RasterFieldBandVm.SelectedRasterList.Count"))
                {
                    SetOutputFileName(string.Empty);
                }

                // The structure view model signals a request for a new line through this property,
                // which appends an empty line.
                if (e.PropertyName.Equals("CombinedStructureVm.InsertLine"))
                {
                    AddLine();
                }

                // Toggling the read-names option renames every line and subline; a null value is
                // read as false, which gives numbered defaults.
                if (e.PropertyName.Equals("CombinedStructureVm.ReadFieldBandNameFromInputFile"))
                {
                    UpdateFieldBandName(CombinedStructureVm.ReadFieldBandNameFromInputFile.GetValueOrDefault());
                }

                // The indexer assigns IsValid, so skipping that name keeps a change of IsValid
                // from running validation again; the indexer ignores the name it is given.
                if (e.PropertyName != "IsValid")
                {
                    (this as IDataErrorInfo)[e.PropertyName].ToString();
                }
            }
            catch (Exception ex)
            {

            }
        }

        public override void OnRequestCleanup()
        {
            // Stops property routing from the listener when the screen is torn down.
            _childChangeListener.Unsubscribe();
        }

        /// <summary>
        /// Event Handler for Combine Options selection changed.
        /// </summary>
        private void CombineAsOptionsSelectorChanged()
        {
            // CombinedOutputStructureVm option is selected as . [Single field from all input , each input as a field]
            if (this._combineAsOptionsSelector.SelectedValue.Key == Strings.Combine_CombineOptionAsSingleField)
            {
                // Single-field layout: the structure is cleared and every band of every selected
                // raster is fed to AddCombinedOutputStructureLine, which in mode 0 appends a
                // subline to one shared line.
                _combinedStructureVm.IsAddLineVisible = true;
                _combinedStructureVm.CombinedOutputStructureLines.Clear();
                foreach (RasterViewModel raster in _rasterFieldBandVm.SelectedRasterList)
                {
                    foreach (RasterFieldViewModel field in raster.FieldList)
                    {
                        foreach (RasterBandViewModel band in field.BandList)
                        {
                            if (band != null)
                            {
                                RasterFieldBandEventArgs eventArgs = new RasterFieldBandEventArgs
                                {
                                    ActionLevel = "Band",
                                    RasterFileName = raster.FileName,
                                    FieldIndex = field.FieldIndex,
                                    BandIndex = band.BandIndex
                                };

                                AddCombinedOutputStructureLine(eventArgs);
                            }
                        }
                    }
                }
            }

            if (this._combineAsOptionsSelector.SelectedValue.Key == Strings.Combine_CombineOptionAsIndividiualField)
            {
                // Per-band layout hides the add-line action because each line maps to one band;
                // the rebuild gives one line per band, e.g. two rasters of three bands each give
                // six lines.
                _combinedStructureVm.IsAddLineVisible = false;
                _combinedStructureVm.CombinedOutputStructureLines.Clear();
                foreach (RasterViewModel raster in _rasterFieldBandVm.SelectedRasterList)
                {
                    foreach (RasterFieldViewModel field in raster.FieldList)
                    {
                        foreach (RasterBandViewModel band in field.BandList)
                        {
                            if (band != null)
                            {
                                RasterFieldBandEventArgs eventArgs = new RasterFieldBandEventArgs
                                {
                                    ActionLevel = "Band",
                                    RasterFileName = raster.FileName,
                                    FieldIndex = field.FieldIndex,
                                    BandIndex = band.BandIndex
                                };

                                AddCombinedOutputStructureLine(eventArgs);
                            }
                         }
                    }
                }
            }

            // CombinedOutputStructureVm option is selected as Custom Mapping.
            if (_combineAsOptionsSelector.SelectedValue.Key == Strings.Combine_CombineOptionAsCustom)
            {
                // Custom layout keeps existing lines and makes them editable, wiring delete and
                // add-subline callbacks that lines created under another layout may lack.
                _combinedStructureVm.IsAddLineVisible = true;

                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    line.IsAddSubLineVisible = true;
                    line.IsRemoveLineVisible = true;
                    line.DeleteLine = RemoveLine;
                    line.AddSubLine = AddSubLine;

                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        subline.IsRemoveSubLineVisible = true;
                    }
                }

                // Every selected band is then offered again; in mode 2 CreateOutputStructureLineVm
                // reuses the line found by its file and field prefix and does not add a subline
                // whose id that line already holds.
                foreach (RasterViewModel raster in _rasterFieldBandVm.SelectedRasterList)
                {
                    foreach (RasterFieldViewModel field in raster.FieldList)
                    {
                        foreach (RasterBandViewModel band in field.BandList)
                        {
                                RasterFieldBandEventArgs eventArgs = new RasterFieldBandEventArgs
                                {
                                    ActionLevel = "Band",
                                    RasterFileName = raster.FileName,
                                    FieldIndex = field.FieldIndex,
                                    BandIndex = band.BandIndex
                                };

                                AddCombinedOutputStructureLine(eventArgs);
                        }
                    }
                }
            }

            // Output constraints depend on the layout, so they are refreshed after every switch.
            SetOutputFileName(string.Empty);
        }

        /// <summary>
        /// Empty out an existing name and set it to suggested.
        /// </summary>
        /// <param name="fileName"></param>
        private void SetOutputFileName(string fileName)
        {
            // The single-field layout restricts the output to one field with several bands; the
            // other layouts accept any field and band arrangement.
            if (this._combineAsOptionsSelector.SelectedValue.Key == Strings.Combine_CombineOptionAsSingleField)
            {
                this._outputSelectorContraints.ExtFieldTypes = new ExtendedFieldType[] { ExtendedFieldType.All };
                this._outputSelectorContraints.RasterTypeByFieldBand = RasterTypeByFieldBand.SingleFieldMultipleBand;
            }
            else
            {
                this._outputSelectorContraints.ExtFieldTypes = new ExtendedFieldType[] { ExtendedFieldType.All };
                this._outputSelectorContraints.RasterTypeByFieldBand = RasterTypeByFieldBand.All;
            }

            // The first selected raster becomes SelectedRaster, which ProcessCommand reports as
            // the operation's input file; an empty selection gives null.
            SelectedRaster = this.RasterFieldBandVm.SelectedRasterList.Count > 0 ?
                this.RasterFieldBandVm.SelectedRasterList[0] : null;

            // The input driver id is set to a fixed value whatever rasters are selected.
            this._outputSelectorContraints.InputFileDriverId = "MI_MRR";

            // The suggested output name is the first selected raster's file name, or empty when
            // nothing is selected.
            this._outputSelectorContraints.SuggestedFileName = this.RasterFieldBandVm.SelectedRasterList.Count > 0 ?
                this.RasterFieldBandVm.SelectedRasterList[0].FileName : string.Empty;
        }

        /// <summary>
        /// Handles selection changes reported by the input control. Each old or new item is
        /// expected to be a list of RasterFieldBandEventArgs, and only the first entry of the first
        /// item is acted on; items of any other type fail the as cast and are passed over.
        /// </summary>
        private void SelectedRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // Remove the element from the CombinedOutputStructureVm list.
                if (e.OldItems != null && e.Action == NotifyCollectionChangedAction.Remove)
                {
                    IList<RasterFieldBandEventArgs> eventArgs = e.OldItems[0] as IList<RasterFieldBandEventArgs>;
                    if (eventArgs != null)
                    {
                        RasterFieldBandEventArgs item = eventArgs[0];
                        RemoveCombinedOutputStructureLine(item);
                    }
                }

                // Add the new selected items to the CombinedOutputStructureVm list; all raster/field/band.
                if (e.NewItems != null && e.Action == NotifyCollectionChangedAction.Add)
                {
                    IList<RasterFieldBandEventArgs> eventArgs = e.NewItems[0] as IList<RasterFieldBandEventArgs>;
                    if (eventArgs != null)
                    {
                        RasterFieldBandEventArgs item = eventArgs[0];
                        AddCombinedOutputStructureLine(item);
                    }
                }
            }
            catch(Exception exe)
            {

            }
        }

        /// <summary>
        /// Remove the corresponding output structure line/subline.
        /// </summary>
        /// <param name="eventArgs"></param>
        private void RemoveCombinedOutputStructureLine(RasterFieldBandEventArgs eventArgs)
        {
            // Index 0 removes sublines from the single shared line; every other index removes
            // whole lines.
            if (this._combineAsOptionsSelector.SelectedIndex == 0)
            {
                RemoveLineAs_EachInputToSingleField(eventArgs);
            } 
            else if(this._combineAsOptionsSelector.SelectedIndex == 1)
                RemoveLineAs_EachInputAsSingleField(eventArgs);
            else
                RemoveLineAs_EachInputAsSingleField(eventArgs);
        }

        /// <summary>
        /// Removes inputs from the single line of output.
        /// </summary>
        /// <param name="eventArgs"></param>
        private void RemoveLineAs_EachInputToSingleField(RasterFieldBandEventArgs eventArgs)
        {
            if (eventArgs.ActionLevel == "Raster")
            {
                string rasterFileName = eventArgs.RasterFileName;
                string id = rasterFileName;

                // The lookup is repeated after each removal instead of enumerating, since removing
                // from a collection while enumerating it would throw.
                CombinedOutputStructureSubLineVm outputLine = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.FirstOrDefault(
                    x => x.SubLineId.StartsWith(id));
                while (outputLine != null)
                {
                    int index = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.IndexOf(outputLine);
                    if (index > -1)
                    {
                        CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.RemoveAt(index);
                    }

                    outputLine = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.FirstOrDefault(
                        x => x.SubLineId.StartsWith(id));
                }

                // SubLineIndex is renumbered from 1 in list order, e.g. removing the second of
                // three sublines leaves indexes 1 and 2.
                int elemCount = 1;
                foreach (CombinedOutputStructureSubLineVm line in CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines)
                {
                    line.SubLineIndex = elemCount;

                    // Choice entries are bands whose Parent is the field and Parent.Parent the
                    // raster, so this finds any band coming from the removed file.
                    RasterBandViewModel avalElement = line.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName);
                    while (avalElement != null)
                    {
                        int i = line.AvailableInputs.IndexOf(avalElement);
                        if (i > -1)
                        {
                            line.AvailableInputs.RemoveAt(i);
                        }

                        avalElement = line.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName);
                    }

                    elemCount++;
                }

                // When the last subline goes, the shared line itself is removed, leaving the
                // structure empty so the next add builds a fresh line.
                if (CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.Count == 0)
                {
                    CombinedStructureVm.CombinedOutputStructureLines.RemoveAt(0);
                }
            }

            // Field level matches ids by the prefix file_field, e.g. a.tif_0 matches sublines
            // a.tif_0_1 and a.tif_0_2.
            if (eventArgs.ActionLevel == "Field")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;

                string id = rasterFileName + "_" + fieldIndex;

                CombinedOutputStructureSubLineVm outputLine = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.FirstOrDefault(
                    x => x.SubLineId.StartsWith(id));
                while (outputLine != null)
                {
                    int index = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.IndexOf(outputLine);
                    if (index > -1)
                    {
                        CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.RemoveAt(index);
                    }

                    outputLine = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.FirstOrDefault(
                        x => x.SubLineId.StartsWith(id));
                }

                int elemCount = 1;
                foreach (CombinedOutputStructureSubLineVm line in CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines)
                {
                    line.SubLineIndex = elemCount;

                    // Only bands whose field index also matches are withdrawn from the choices.
                    RasterBandViewModel avalElement = line.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex);
                    while (avalElement != null)
                    {
                        int i = line.AvailableInputs.IndexOf(avalElement);
                        if (i > -1)
                        {
                            line.AvailableInputs.RemoveAt(i);
                        }

                        avalElement = line.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex);
                    }

                    elemCount++;
                }

                // As at raster level, an empty shared line is removed as well.
                if (CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.Count == 0)
                {
                    CombinedStructureVm.CombinedOutputStructureLines.RemoveAt(0);
                }
            }

            // Band level compares the full id, so it removes only the first subline equal to it.
            if (eventArgs.ActionLevel == "Band")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;
                int bandIndex = eventArgs.BandIndex;

                string id = rasterFileName + "_" + fieldIndex + "_" + bandIndex;

                int index = -1;
                CombinedOutputStructureSubLineVm found = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.FirstOrDefault(
                            x => x.SubLineId == id);
                if (found != null)
                {
                    index = CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.IndexOf(found);
                }

                if (index > -1)
                {
                    CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.RemoveAt(index);
                }

                int elemCount = 1;
                foreach (CombinedOutputStructureSubLineVm line in CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines)
                {
                    line.SubLineIndex = elemCount;

                    // Only choices for exactly this file, field and band are withdrawn from each
                    // remaining subline.
                    RasterBandViewModel avalElement = line.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex && x.BandIndex == bandIndex);
                    while (avalElement != null)
                    {
                        int i = line.AvailableInputs.IndexOf(avalElement);
                        if (i > -1)
                        {
                            line.AvailableInputs.RemoveAt(i);
                        }

                        avalElement = line.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex && x.BandIndex == bandIndex);
                    }

                    elemCount++;
                }

                // An empty shared line is removed so the structure becomes empty.
                if (CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines.Count == 0)
                {
                    CombinedStructureVm.CombinedOutputStructureLines.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Removes whole lines for the per-band and custom layouts. Raster and field levels also
        /// clear IsSelected flags on the matching copy in RasterList, and every level withdraws the
        /// removed bands from the remaining sublines' choices and renumbers LineIndex from 1.
        /// </summary>
        private void RemoveLineAs_EachInputAsSingleField(RasterFieldBandEventArgs eventArgs)
        {
            if (eventArgs.ActionLevel == "Raster")
            {
                string rasterFileName = eventArgs.RasterFileName;
                string id = rasterFileName;

                // Each line whose id starts with the file name is removed in turn, with a fresh
                // lookup after each removal.
                CombinedOutputStructureLineVm existingItem = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(id));
                while (existingItem != null)
                {
                    int index = CombinedStructureVm.CombinedOutputStructureLines.IndexOf(existingItem);
                    if (index > -1)
                    {
                        CombinedStructureVm.CombinedOutputStructureLines.RemoveAt(index);
                        // Flags are cleared on the RasterList copy found by file name: its bands,
                        // then each field, then the raster itself.
                        RasterViewModel raster = _rasterFieldBandVm.RasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                        if(raster != null)
                        {
                            foreach(RasterFieldViewModel field in raster.FieldList)
                            {
                                foreach(RasterBandViewModel band in field.BandList)
                                {
                                    if(band.IsSelected == true)
                                    {
                                        band.IsSelected = false;
                                    }
                                }

                                if (field.IsSelected == true)
                                {
                                    field.IsSelected = false;
                                }
                            }

                            if (raster.IsSelected == true)
                            {
                                raster.IsSelected = false;
                            }
                        }
                    }

                    existingItem = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(id));
                }

                int elemCount = 1;
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    line.LineIndex = elemCount;

                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        RasterBandViewModel avalElement = subline.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName);
                        while (avalElement != null)
                        {
                            int i = subline.AvailableInputs.IndexOf(avalElement);
                            if (i > -1)
                            {
                                subline.AvailableInputs.RemoveAt(i);
                            }

                            avalElement = subline.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName);
                        }
                    }

                    elemCount++;
                }
            }

            if (eventArgs.ActionLevel == "Field")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;
                string id = rasterFileName + "_" + fieldIndex;

                CombinedOutputStructureLineVm existingItem = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(id));
                while (existingItem != null)
                {
                    int index = CombinedStructureVm.CombinedOutputStructureLines.IndexOf(existingItem);
                    if (index > -1)
                    {
                        CombinedStructureVm.CombinedOutputStructureLines.RemoveAt(index);

                        // The raster and field are found through the removed line's own
                        // RasterFileName and FieldIndex, not through the event arguments.
                        RasterViewModel raster = _rasterFieldBandVm.RasterList.FirstOrDefault(x => x.FileName == existingItem.RasterFileName);
                        if(raster != null)
                        {
                            RasterFieldViewModel field = raster.FieldList.FirstOrDefault(x => x.FieldIndex == existingItem.FieldIndex);
                            if (field != null)
                            {
                                foreach (RasterBandViewModel band in field.BandList)
                                {
                                    if (band.IsSelected == true)
                                    {
                                        band.IsSelected = false;
                                    }
                                }

                                // The field is deselected together with all of its bands.
                                field.IsSelected = false;
                            }
                        }
                    }

                    existingItem = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(id));
                }

                int elemCount = 1;
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    line.LineIndex = elemCount;

                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        RasterBandViewModel avalElement = subline.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex);
                        while (avalElement != null)
                        {
                            int i = subline.AvailableInputs.IndexOf(avalElement);
                            if (i > -1)
                            {
                                subline.AvailableInputs.RemoveAt(i);
                            }

                            avalElement = subline.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex);
                        }
                    }

                    elemCount++;
                }
            }

            if (eventArgs.ActionLevel == "Band")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;
                int bandIndex = eventArgs.BandIndex;

                string id = rasterFileName + "_" + fieldIndex + "_" + bandIndex;

                // Band level compares the full id, so only lines for exactly this raster, field
                // and band are removed.
                CombinedOutputStructureLineVm existingItem = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId == id);
                while (existingItem != null)
                {
                    int index = CombinedStructureVm.CombinedOutputStructureLines.IndexOf(existingItem);
                    if (index > -1)
                    {
                        CombinedStructureVm.CombinedOutputStructureLines.RemoveAt(index);
                    }

                    existingItem = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId == id);
                }

                int elemCount = 1;
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    line.LineIndex = elemCount;

                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        RasterBandViewModel avalElement = subline.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex && x.BandIndex == bandIndex);
                        while (avalElement != null)
                        {
                            int i = subline.AvailableInputs.IndexOf(avalElement);
                            if (i > -1)
                            {
                                subline.AvailableInputs.RemoveAt(i);
                            }

                            avalElement = subline.AvailableInputs.FirstOrDefault(x => x.Parent.Parent.FileName == rasterFileName && x.Parent.FieldIndex == fieldIndex && x.BandIndex == bandIndex);
                        }
                    }

                    elemCount++;
                }

                {
                    // Only the band's own IsSelected flag is cleared here; its field and raster
                    // keep their flags.
                    RasterViewModel selectedRaster = RasterFieldBandVm.RasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                    if (selectedRaster != null)
                    {
                        RasterFieldViewModel selectedField = selectedRaster.FieldList.FirstOrDefault(x => x.FieldIndex == fieldIndex);
                        if (selectedField != null)
                        {
                            RasterBandViewModel selectedBand = selectedField.BandList.FirstOrDefault(x => x.BandIndex == bandIndex);
                            if (selectedBand != null && selectedBand.IsSelected == true)
                            {
                                selectedBand.IsSelected = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fires an input selection action to create an output structure line.
        /// </summary>
        /// <param name="eventArgs"></param>
        private void AddCombinedOutputStructureLine(RasterFieldBandEventArgs eventArgs)
        {
            // Index 0 merges into one line, index 1 creates one line per band, index 2 groups
            // bands into one line per field; any other index adds nothing.
            if (this._combineAsOptionsSelector.SelectedIndex == 0)
                CreateLineAs_EachInputToSingleField(eventArgs);
            else if (this._combineAsOptionsSelector.SelectedIndex == 1)
                CreateLineAs_EachInputAsSingleField(eventArgs);
            else if (this._combineAsOptionsSelector.SelectedIndex == 2)
                CreateLineAs_CustomMap(eventArgs);
        }

        /// <summary>
        /// Creates a line as every raster/field/band.
        /// </summary>
        /// <param name="eventArgs"></param>
        private void CreateLineAs_EachInputAsSingleField(RasterFieldBandEventArgs eventArgs)
        {
            // Raster level is skipped when any line id already starts with the file name, so
            // selecting a raster again adds no duplicates; otherwise one line is added per band of
            // each field.
            if (eventArgs.ActionLevel == "Raster")
            {
                string rasterFileName = eventArgs.RasterFileName;
                string id = rasterFileName;

                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(
                    x => x.LineId.StartsWith(id)) == null)
                {
                    // The raster is taken from SelectedRasterList; when it is not there, nothing
                    // is added.
                    RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                    if (raster != null)
                    {
                        foreach (RasterFieldViewModel rasterField in raster.FieldList)
                        {
                            foreach (RasterBandViewModel rasterBand in rasterField.BandList)
                            {
                                CombinedOutputStructureLineVm outputStructureLine =
                                    this.CreateOutputStructureLineVm(rasterFileName, rasterField.FieldIndex, rasterField.FieldName, rasterBand.BandIndex, rasterBand);

                                CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                            }
                        }
                    }
                }
            }

            if (eventArgs.ActionLevel == "Field")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;

                string id = rasterFileName + "_" + fieldIndex;

                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(
                    x => x.LineId.StartsWith(id)) == null)
                {
                    RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                    if (raster != null)
                    {
                        // The field is looked up by index in the selected raster and each of its
                        // bands becomes its own line.
                        RasterFieldViewModel field = raster.FieldList.First(y => y.FieldIndex == fieldIndex);
                        if (field != null)
                        {
                            foreach (RasterBandViewModel rasterBand in field.BandList)
                            {
                                CombinedOutputStructureLineVm outputStructureLine =
                                    this.CreateOutputStructureLineVm(rasterFileName, fieldIndex, field.FieldName, rasterBand.BandIndex, rasterBand);

                                CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                            }
                        }
                    }
                }
            }

            if (eventArgs.ActionLevel == "Band")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;
                int bandIndex = eventArgs.BandIndex;

                string id = rasterFileName + "_" + fieldIndex + "_" + bandIndex;

                RasterBandViewModel bandvm = null;
                RasterFieldViewModel fieldvm = null;
                // Band level adds a line only when no line carries exactly this id.
                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId == id) == null)
                {
                    RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                    if (raster != null)
                    {
                        // fieldvm supplies the line's field name and bandvm becomes the subline's
                        // preselected input.
                        fieldvm = raster.FieldList.First(y => y.FieldIndex == fieldIndex);
                        bandvm = raster.FieldList.First(y => y.FieldIndex == fieldIndex).BandList.FirstOrDefault(z => z.BandIndex == bandIndex);
                    }

                    CombinedOutputStructureLineVm outputStructureLine =
                        this.CreateOutputStructureLineVm(rasterFileName, fieldIndex, fieldvm.FieldName, bandIndex, bandvm);

                    CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                }
            }
        }

        /// <summary>
        /// Puts everything together as single line of output.
        /// </summary>
        /// <param name="eventArgs"></param>
        private void CreateLineAs_EachInputToSingleField(RasterFieldBandEventArgs eventArgs)
        {
            if (eventArgs.ActionLevel == "Raster")
            {
                string rasterFileName = eventArgs.RasterFileName;
                string id = rasterFileName;
                
                RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                if (raster != null)
                {
                    foreach (RasterFieldViewModel rasterField in raster.FieldList)
                    {
                        foreach (RasterBandViewModel rasterBand in rasterField.BandList)
                        {
                            CombinedOutputStructureLineVm outputStructureLine =
                                this.CreateOutputStructureLineVm(rasterFileName, rasterField.FieldIndex, rasterField.FieldName, rasterBand.BandIndex, rasterBand);

                            if (CombinedStructureVm.CombinedOutputStructureLines.Count == 0)
                            {
                                CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                            }
                        }
                    }

                    // After a raster is added, the first subline of the single line is marked
                    // primary; CreateVRTFile reads this flag to pick the band index it passes on
                    // and the input whose coordinate system the output gets.
                    CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines[0].IsPrimary = true;
                }
            }

            if (eventArgs.ActionLevel == "Field")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;

                string id = rasterFileName + "_" + fieldIndex;

                RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                if (raster != null)
                {
                    RasterFieldViewModel field = raster.FieldList.First(y => y.FieldIndex == fieldIndex);
                    if (field != null)
                    {
                        foreach (RasterBandViewModel rasterBand in field.BandList)
                        {
                            CombinedOutputStructureLineVm outputStructureLine =
                                this.CreateOutputStructureLineVm(rasterFileName, fieldIndex, field.FieldName, rasterBand.BandIndex, rasterBand);

                            // As at raster level, only the first band ever adds the line; the rest
                            // become its sublines.
                            if (CombinedStructureVm.CombinedOutputStructureLines.Count == 0)
                            {
                                CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                            }
                        }
                    }
                }
            }

            if (eventArgs.ActionLevel == "Band")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;
                int bandIndex = eventArgs.BandIndex;

                string id = rasterFileName + "_" + fieldIndex + "_" + bandIndex;

                RasterBandViewModel bandvm = null;
                RasterFieldViewModel fieldvm = null;
                RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                if (raster != null)
                {
                    fieldvm = raster.FieldList.First(y => y.FieldIndex == fieldIndex);
                    bandvm = raster.FieldList.First(y => y.FieldIndex == fieldIndex).BandList.FirstOrDefault(z => z.BandIndex == bandIndex);
                }

                CombinedOutputStructureLineVm line =
                        this.CreateOutputStructureLineVm(rasterFileName, fieldIndex, fieldvm.FieldName, bandIndex, bandvm);

                if (CombinedStructureVm.CombinedOutputStructureLines.Any(x => x.LineId == line.LineId) == false)
                {
                    CombinedStructureVm.CombinedOutputStructureLines.Add(line);
                }

                if (CombinedStructureVm.CombinedOutputStructureLines.Count > 0)
                {
                    // Each subline of the single line is handed a new collection built from its
                    // current choices.
                    foreach (CombinedOutputStructureSubLineVm subline in CombinedStructureVm.CombinedOutputStructureLines[0].CombinedOutputStructureSubLines)
                    {
                        List<RasterBandViewModel> inputs = subline.AvailableInputs.ToList();
                        subline.AvailableInputs = new ObservableCollection<RasterBandViewModel>(inputs);
                    }
                }
            }
        }

        /// <summary>
        /// Generates output structure as per custom.
        /// </summary>
        private void CreateLineAs_CustomMap(RasterFieldBandEventArgs eventArgs)
        {
            // Raster level in custom mode gives one line per field: the first band of a field
            // creates and adds the line, later bands are appended as its sublines by
            // CreateOutputStructureLineVm, and the prefix check stops the line being added twice.
            // Two fields of three bands give two lines of three sublines.
            if (eventArgs.ActionLevel == "Raster")
            {
                string rasterFileName = eventArgs.RasterFileName;
                string id = rasterFileName;

                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(id)) == null)
                {
                    RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(
                            x => x.FileName == rasterFileName);
                    if (raster != null)
                    {
                        foreach (RasterFieldViewModel field in raster.FieldList)
                        {
                            foreach (RasterBandViewModel rasterBand in field.BandList)
                            {
                                CombinedOutputStructureLineVm outputStructureLine =
                                    this.CreateOutputStructureLineVm(rasterFileName, field.FieldIndex, field.FieldName, rasterBand.BandIndex, rasterBand);
                                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(rasterFileName + "_" + field.FieldIndex)) == null)
                                {
                                    CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                                }
                            }
                        }
                    }
                }
            }

            if (eventArgs.ActionLevel == "Field")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;

                string id = rasterFileName + "_" + fieldIndex;

                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(id)) == null)
                {
                    RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                    if (raster != null)
                    {
                        RasterFieldViewModel field = raster.FieldList.First(y => y.FieldIndex == fieldIndex);
                        if (field != null)
                        {
                            foreach (RasterBandViewModel rasterBand in field.BandList)
                            {
                                CombinedOutputStructureLineVm outputStructureLine =
                                    this.CreateOutputStructureLineVm(rasterFileName, fieldIndex, field.FieldName, rasterBand.BandIndex, rasterBand);

                                // For bands after the first, the returned line is the instance
                                // already in the list, so Contains finds it and it is not added
                                // again.
                                if (!CombinedStructureVm.CombinedOutputStructureLines.Contains(outputStructureLine))
                                {
                                    CombinedStructureVm.CombinedOutputStructureLines.Add(outputStructureLine);
                                }
                            }
                        }
                    }
                }
            }

            if (eventArgs.ActionLevel == "Band")
            {
                string rasterFileName = eventArgs.RasterFileName;
                int fieldIndex = eventArgs.FieldIndex;
                int bandIndex = eventArgs.BandIndex;

                string id = rasterFileName + "_" + fieldIndex + "_" + bandIndex;

                RasterBandViewModel bandvm = null;
                RasterFieldViewModel fieldvm = null;

                RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == rasterFileName);
                if (raster != null)
                {
                    fieldvm = raster.FieldList.First(y => y.FieldIndex == fieldIndex);
                    bandvm = raster.FieldList.First(y => y.FieldIndex == fieldIndex).BandList.FirstOrDefault(z => z.BandIndex == bandIndex);
                }

                CombinedOutputStructureLineVm line =
                            this.CreateOutputStructureLineVm(rasterFileName, fieldIndex, fieldvm.FieldName, bandIndex, bandvm);

                // Custom lines always show their add-subline and remove buttons.
                line.IsAddSubLineVisible = true;
                line.IsRemoveLineVisible = true;

                // A band joins the line of its file and field when one exists; a new line is added
                // only for the first band of that field.
                if (CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId.StartsWith(rasterFileName + "_" + fieldIndex)) == null)
                {
                    CombinedStructureVm.CombinedOutputStructureLines.Add(line);
                }
            }
        }

        /// <summary>
        /// Builds or reuses the line for one band under the current layout and attaches a subline
        /// for that band. Mode 0 returns the shared first line, mode 1 always a new line, mode 2
        /// the existing line for the file and field or a new one. The returned line may already be
        /// in the list, so callers decide whether to add it; any other index returns null.
        /// </summary>
        public CombinedOutputStructureLineVm CreateOutputStructureLineVm(string rasterFileName, int fieldIndex, string fieldName, int bandIndex, RasterBandViewModel band = null)
        {
            CombinedOutputStructureLineVm line;

            if (this.CombineAsOptionsSelector.SelectedIndex == 0)
            {
                if (CombinedStructureVm.CombinedOutputStructureLines.Count == 0)
                {
                    // The single line takes its id from the first band that creates it; later
                    // bands reuse it whatever their own ids are.
                    line = new CombinedOutputStructureLineVm
                    {
                        LineId = rasterFileName + "_" + fieldIndex + "_" + bandIndex,
                        FieldName = fieldName,
                        RasterFieldName = fieldName,
                        LineIndex = CombinedStructureVm.CombinedOutputStructureLines.Count + 1,
                        DeleteLine = RemoveLine,
                    };
                }
                else
                {
                    line = CombinedStructureVm.CombinedOutputStructureLines[0];
                }

                // ReadFieldBandNameFromInputFile is nullable; only an explicit false replaces the
                // name with a numbered default, so null keeps the name taken from the raster.
                if (CombinedStructureVm.ReadFieldBandNameFromInputFile == false)
                {
                    line.FieldName = this._defaultFieldName + line.LineIndex;
                }

                // Create subline
                CombinedOutputStructureSubLineVm subline = this.CreateOutputStructureSubLineVm(line, rasterFileName, fieldIndex, bandIndex, band);
                // Sublines of the single line can be deleted one by one, which is the only way to
                // shrink this line.
                subline.IsRemoveSubLineVisible = true;
                // Add only if not present.
                if (!line.CombinedOutputStructureSubLines.Any(x => x.SubLineId == subline.SubLineId))
                {
                    line.CombinedOutputStructureSubLines.Add(subline);
                }

                // The single line itself cannot be deleted; RemoveSubLine clears the structure
                // once its last subline is gone.
                line.IsRemoveLineVisible = false;
                return line;
            }
            else if (this.CombineAsOptionsSelector.SelectedIndex == 1)
            {
                // LineIndex is the count plus one before the caller adds the line, e.g. with three
                // lines present the new one gets 4. RasterFileName, FieldIndex and BandIndex are
                // kept so RemoveLine can rebuild removal arguments.
                line = new CombinedOutputStructureLineVm
                {
                    LineId = rasterFileName + "_" + fieldIndex + "_" + bandIndex,
                    FieldName = fieldName,
                    RasterFieldName = fieldName,
                    LineIndex = CombinedStructureVm.CombinedOutputStructureLines.Count + 1,

                    RasterFileName = rasterFileName,
                    FieldIndex = fieldIndex,
                    BandIndex = bandIndex,

                    DeleteLine = RemoveLine,
                    AddSubLine = AddSubLine,
                };

                if (CombinedStructureVm.ReadFieldBandNameFromInputFile == false)
                {
                    line.FieldName = this._defaultFieldName + line.LineIndex;
                }

                line.IsRemoveLineVisible = true;

                // A per-band line always holds exactly one subline, for the band it was built
                // from.
                CombinedOutputStructureSubLineVm subline = this.CreateOutputStructureSubLineVm(line, rasterFileName, fieldIndex, bandIndex, band);
                line.CombinedOutputStructureSubLines.Add(subline);
                return line;
            }
            else if (this.CombineAsOptionsSelector.SelectedIndex == 2)
            {
                // Custom layout groups by the file_field prefix, so every band of one field lands
                // on the same line.
                line = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(
                    x => x.LineId.StartsWith(rasterFileName + "_" + fieldIndex));
                if (line == null)
                {
                    line = new CombinedOutputStructureLineVm
                    {
                        LineId = rasterFileName + "_" + fieldIndex + "_" + bandIndex,
                        FieldName = fieldName,
                        RasterFieldName = fieldName,
                        LineIndex = CombinedStructureVm.CombinedOutputStructureLines.Count + 1,
                        
                        RasterFileName = rasterFileName,
                        FieldIndex = fieldIndex,
                        BandIndex = bandIndex,

                        DeleteLine = RemoveLine,
                        AddSubLine = AddSubLine,
                    };
                }

                // When defaults are used, an existing custom line is renamed from its own
                // LineIndex each time a band is added to it.
                if (CombinedStructureVm.ReadFieldBandNameFromInputFile == false)
                {
                    line.FieldName = this._defaultFieldName + line.LineIndex;
                }

                // Create subline
                CombinedOutputStructureSubLineVm subline = this.CreateOutputStructureSubLineVm(line, rasterFileName, fieldIndex, bandIndex, band);
                subline.IsRemoveSubLineVisible = true;

                // Add only if not present.
                if (!line.CombinedOutputStructureSubLines.Any(x => x.SubLineId == subline.SubLineId))
                {
                    line.CombinedOutputStructureSubLines.Add(subline);
                }

                line.IsRemoveLineVisible = true;
                line.IsAddSubLineVisible = true;

                return line;
            }

            return null;
        }

        /// <summary>
        /// Creates the subline for one band and fills its choice list. SubLineIndex is one more
        /// than the sublines already on the parent, counted only when the parent is already in the
        /// list; a parent not yet added counts as empty, giving index 1.
        /// </summary>
        public CombinedOutputStructureSubLineVm CreateOutputStructureSubLineVm(CombinedOutputStructureLineVm parentLine, string rasterFileName, int fieldIndex, int bandIndex, RasterBandViewModel band = null)
        {
            int sublineCount = 0;
            CombinedOutputStructureLineVm temp = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId == parentLine.LineId);
            if (temp != null)
            {
                sublineCount = temp.CombinedOutputStructureSubLines.Count;
            }

            CombinedOutputStructureSubLineVm subline = new CombinedOutputStructureSubLineVm
            {
                ParentLineId = parentLine.LineId,
                SubLineId = rasterFileName + "_" + fieldIndex + "_" + bandIndex,
                RasterFileName = rasterFileName,
                FieldIndex = fieldIndex,
                BandIndex = bandIndex,
                BandName = this._defaultBandName,
                SubLineIndex = sublineCount + 1,
                DeleteSubLine = RemoveSubLine,
            };

            // With a band given, its name is used and the band is added to every existing
            // subline's choices unless one there has the same custom display name.
            if (band != null)
            {
                subline.BandName = band.BandName;
                subline.RasterBandName = band.BandName;

                CombinedOutputStructureSubLineVm prevSubline = null;
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    foreach (CombinedOutputStructureSubLineVm existingSubline in line.CombinedOutputStructureSubLines)
                    {
                        if (existingSubline.AvailableInputs.All(x => x.BandCustomDisplayName != band.BandCustomDisplayName))
                        {
                            existingSubline.AvailableInputs.Add(band);
                        }

                        // prevSubline ends as the last subline of the last line, whose choices by
                        // now hold this band.
                        prevSubline = existingSubline;
                    }
                }

                // The new subline is given that earlier subline's choice list; with no earlier
                // subline it starts from its own list holding just this band.
                if (prevSubline != null && prevSubline.AvailableInputs.Count > 0)
                {
                    subline.AvailableInputs = prevSubline.AvailableInputs;
                }
                else
                {
                    subline.AvailableInputs.Add(band);
                }

                // The band is preselected, so lines built from a selection pass the SelectedInput
                // check in CanApply.
                subline.SelectedInput = band;
            }

            // Without names from the input file, band names are numbered by subline position, e.g.
            // the third subline on a line gets the default band name followed by 3.
            if (CombinedStructureVm.ReadFieldBandNameFromInputFile == false)
            {
                subline.BandName = this._defaultBandName + subline.SubLineIndex;
            }

            return subline;
        }

        /// <summary>
        /// Add an empty line on the output structure.
        /// </summary>
        public void AddLine()
        {
            // Create line
            CombinedOutputStructureLineVm line = new CombinedOutputStructureLineVm
            {
                LineIndex = CombinedStructureVm.CombinedOutputStructureLines.Count + 1,
                AddSubLine = AddSubLine,
                DeleteLine = RemoveLine,
                IsRemoveLineVisible = true,
                IsAddSubLineVisible = true,
            };

            // Create subline
            CombinedOutputStructureSubLineVm subLine = new CombinedOutputStructureSubLineVm
            {
                ParentLineId = line.LineId,
                DeleteSubLine = RemoveSubLine,
                IsRemoveSubLineVisible = true,
                SubLineIndex = 1,
            };

            // Every band of every selected raster is offered as a choice but none is preselected,
            // so CanApply stays false until an input is picked for the new subline.
            foreach (RasterBandViewModel band in _rasterFieldBandVm.SelectedRasterList.SelectMany(raster => raster.FieldList, (raster, field) => new
            {
                raster,
                field
            }).SelectMany(@t => @t.field.BandList, (@t, band) => band))
            {
                subLine.AvailableInputs.Add(band);
            }

            // SetParentFieldName lets the subline report its chosen band so SetLineFieldName can
            // fill in the line's field details.
            subLine.SetParentFieldName = SetLineFieldName;
            line.CombinedOutputStructureSubLines.Add(subLine);
            // LineIndex was taken as count plus one before this Add, so it matches the line's
            // final position.
            CombinedStructureVm.CombinedOutputStructureLines.Add(line);
            // The selection text of the input control is refreshed after every structural change.
            _rasterFieldBandVm.UpdateSelectedText();
        }

        /// <summary>
        /// Add a new subline to the selcted line.
        /// </summary>
        /// <param name="param"></param>
        public void AddSubLine(object param)
        {
            CombinedOutputStructureLineVm paramLine = param as CombinedOutputStructureLineVm;
            if (paramLine == null)
            {
                return;
            }

            // The line is looked up again by LineId in the structure; an argument that is not a
            // line, or a line not in the structure, is passed over.
            CombinedOutputStructureLineVm line = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(
                x => x.LineId == paramLine.LineId);

            if (line != null)
            {
                // SubLineIndex continues the line's numbering, e.g. a line with two sublines gets
                // 3; like AddLine, all selected bands become choices with none preselected.
                CombinedOutputStructureSubLineVm subline = new CombinedOutputStructureSubLineVm
                {
                    SubLineIndex = line.CombinedOutputStructureSubLines.Count + 1,
                    IsRemoveSubLineVisible = true,
                    DeleteSubLine = RemoveSubLine,
                    ParentLineId = line.LineId,
                };

                foreach (RasterBandViewModel band in _rasterFieldBandVm.SelectedRasterList.SelectMany(raster => raster.FieldList, (raster, field) => new
                {
                    raster,
                    field
                }).SelectMany(@t => @t.field.BandList, (@t, band) => band))
                {
                    subline.AvailableInputs.Add(band);
                }

                subline.SetParentFieldName = SetLineFieldName;
                line.CombinedOutputStructureSubLines.Add(subline);
                _rasterFieldBandVm.UpdateSelectedText();
            }
        }

        /// <summary>
        /// Delete callback wired into lines. Mode 1 removes the line through the band-level path
        /// and also takes the band out of its field in the selected raster; mode 2 removes the line
        /// by id and renumbers the rest; mode 0 only refreshes the selection text.
        /// </summary>
        public void RemoveLine(object param)
        {
            CombinedOutputStructureLineVm paramLine = param as CombinedOutputStructureLineVm;
            if (paramLine == null)
            {
                return;
            }

            if (this._combineAsOptionsSelector.SelectedIndex == 1)
            {
                RasterFieldBandEventArgs eventArgs = new RasterFieldBandEventArgs
                {
                    ActionLevel = "Band",
                    FieldIndex = paramLine.FieldIndex,
                    BandIndex = paramLine.BandIndex,
                    RasterFileName = paramLine.RasterFileName,
                };

                // Band-level removal also withdraws the band from other sublines' choices and
                // clears its IsSelected flag in RasterList.
                RemoveCombinedOutputStructureLine(eventArgs);
                RasterViewModel raster = _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(x => x.FileName == paramLine.RasterFileName);
                if(raster != null)
                {
                    RasterFieldViewModel field = raster.FieldList.FirstOrDefault(x => x.FieldIndex == paramLine.FieldIndex);
                    if(field != null)
                    {
                        RasterBandViewModel band = field.BandList.FirstOrDefault(x => x.BandIndex == paramLine.BandIndex);
                        if(band != null)
                        {
                            // With the band gone from its field's list, a later layout rebuild
                            // from SelectedRasterList no longer produces a line for it.
                            field.BandList.Remove(band);
                        }
                    }
                }
            }

            if (this._combineAsOptionsSelector.SelectedIndex == 2)
			{
                RasterFieldBandEventArgs eventArgs = new RasterFieldBandEventArgs();
                eventArgs.ActionLevel = "Band";
                eventArgs.FieldIndex = paramLine.FieldIndex;
                eventArgs.BandIndex = paramLine.BandIndex;
                eventArgs.RasterFileName = paramLine.RasterFileName;

                var line = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId == paramLine.LineId);
                if (line != null)
                    CombinedStructureVm.CombinedOutputStructureLines.Remove(line);

                int lineIndex = 1;
                foreach(CombinedOutputStructureLineVm lineVm in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    lineVm.LineIndex = lineIndex;
                    lineIndex++;
                }
            }

            _rasterFieldBandVm.UpdateSelectedText();
        }

        /// <summary>
        /// Delete callback for sublines: it finds the parent by ParentLineId and the subline by id,
        /// removes it, keeps a primary subline on the line, and outside custom mode also clears
        /// selection state of the matching band.
        /// </summary>
        public void RemoveSubLine(object param)
        {
            CombinedOutputStructureSubLineVm paramSubLine = param as CombinedOutputStructureSubLineVm;
            if (paramSubLine == null)
            {
                return;
            }

            CombinedOutputStructureLineVm line = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(x => x.LineId == paramSubLine.ParentLineId);
            if (line != null)
            {
                CombinedOutputStructureSubLineVm subline = line.CombinedOutputStructureSubLines.FirstOrDefault(
                        x => x.SubLineId == paramSubLine.SubLineId);

                if(subline != null)
                {
                    int index = line.CombinedOutputStructureSubLines.IndexOf(subline);
                    if (index > -1)
                    {
                        line.CombinedOutputStructureSubLines.RemoveAt(index);
                    }

                    // If the removed subline was primary, the subline that moved into its place
                    // becomes primary, or the new last one when the removed subline was last; e.g.
                    // removing index 2 of three leaves two, so index 1 is marked.
                    if (!line.CombinedOutputStructureSubLines.Any(x => x.IsPrimary) && line.CombinedOutputStructureSubLines.Count > 0)
                    {
                        if (line.CombinedOutputStructureSubLines.Count > index)
                        {
                            line.CombinedOutputStructureSubLines[index].IsPrimary = true;
                        }
                        else
                        {
                            line.CombinedOutputStructureSubLines[index - 1].IsPrimary = true;
                        }
                    }

                    // Custom mode returns here, before the selection state, renumbering and
                    // empty-line check below.
                    if (CombineAsOptionsSelector.SelectedIndex == 2)
					{
                        return;
                    }

                    // Outside custom mode the band is also deselected in the selected raster and
                    // taken out of its field's band list.
                    RasterViewModel raster =
                        _rasterFieldBandVm.SelectedRasterList.FirstOrDefault(
                            x => x.FileName == subline.RasterFileName);
                    if (raster != null)
                    {
                        RasterFieldViewModel field = raster.FieldList.FirstOrDefault(x => x.FieldIndex == subline.FieldIndex);
                        if (field != null)
                        {
                            RasterBandViewModel band = field.BandList.FirstOrDefault(x => x.BandIndex == subline.BandIndex);
                            if (band != null && band.IsSelected == true)
                            {
                                band.IsSelected = false;
                                field.BandList.Remove(band);

                                if (band != null)
                                {
                                    band.IsSelected = false;
                                    field.BandList.Remove(band);

                                    // Remove field
                                    if (field.BandList.Select(x => x != null && x.IsSelected).Any() == false)
                                    {
                                        field.IsSelected = false;

                                        int fieldPosition = raster.FieldList.IndexOf(field);
                                        raster.FieldList.RemoveAt(fieldPosition);

                                        // Remove raster
                                        if (raster.FieldList.Select(x => x != null && x.IsSelected).Any() == false)
                                        {
                                            raster.IsSelected = false;

                                            int rasterPosition = _rasterFieldBandVm.SelectedRasterList.IndexOf(raster);
                                            if (rasterPosition > -1)
                                            {
                                                _rasterFieldBandVm.SelectedRasterList.RemoveAt(rasterPosition);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    {
                        // The RasterList entry for the same file is looked up on its own and its
                        // band is deselected there too.
                        RasterViewModel raster1 = _rasterFieldBandVm.RasterList.FirstOrDefault(x => x.FileName == subline.RasterFileName);
                        if (raster1 != null)
                        {
                            RasterFieldViewModel field = raster1.FieldList.FirstOrDefault(x => x.FieldIndex == subline.FieldIndex);
                            if (field != null)
                            {
                                RasterBandViewModel band = field.BandList.FirstOrDefault(x => x.BandIndex == subline.BandIndex);
                                if (band != null && band.IsSelected == true)
                                {
                                    band.IsSelected = false;
                                }
                            }
                        }
                    }
                }

                // Remaining sublines are renumbered from 1 in list order.
                int sublineIndex = 1;
                foreach (CombinedOutputStructureSubLineVm Combinedsubline in line.CombinedOutputStructureSubLines)
                {
                    Combinedsubline.SubLineIndex = sublineIndex;
                    sublineIndex++;
                }

                _rasterFieldBandVm.UpdateSelectedText();

                // In single-field mode an empty line means nothing is left, so the whole structure
                // is cleared.
                if(line.CombinedOutputStructureSubLines.Count == 0 && CombineAsOptionsSelector.SelectedIndex == 0)
                {
                    CombinedStructureVm.CombinedOutputStructureLines.Clear();
                }
            }
        }

        /// <summary>
        /// Whenever band is selected.
        /// </summary>
        /// <param name="param"></param>
        public void SetLineFieldName(object param)
        {
            CombinedOutputStructureSubLineVm paramSubLine = param as CombinedOutputStructureSubLineVm;
            if (paramSubLine == null)
            {
                return;
            }

            CombinedOutputStructureLineVm line = CombinedStructureVm.CombinedOutputStructureLines.FirstOrDefault(
                x => x.LineId == paramSubLine.ParentLineId);

            if (line != null)
            {
                // Only custom mode reacts. The first subline of a line defines the line: its
                // chosen band's field gives the line's field name, index and file.
                if (_combineAsOptionsSelector.SelectedIndex == 2 && paramSubLine.SubLineIndex == 1)
                {
                    if (CombinedStructureVm.ReadFieldBandNameFromInputFile == false)
                    {
                        line.FieldName = this._defaultFieldName + line.LineIndex;
                        paramSubLine.BandName = this._defaultBandName + paramSubLine.SubLineIndex;
                    }
                    else
                    {
                        // Names read from the input file come from the chosen band and its parent
                        // field.
                        line.FieldName = paramSubLine.SelectedInput.Parent.FieldName;
                        paramSubLine.BandName = paramSubLine.SelectedInput.BandName;
                    }

                    // RasterFieldName is stored in both naming modes so UpdateFieldBandName can
                    // restore it later.
                    line.RasterFieldName = paramSubLine.SelectedInput.Parent.FieldName;
                    line.FieldIndex = paramSubLine.SelectedInput.Parent.FieldIndex;
                    line.RasterFileName = paramSubLine.SelectedInput.Parent.Parent.FileName;

                    paramSubLine.RasterFileName = paramSubLine.SelectedInput.Parent.Parent.FileName;
                    paramSubLine.BandIndex = paramSubLine.SelectedInput.BandIndex;

                    paramSubLine.RasterBandName = paramSubLine.SelectedInput.BandName;
                }
                else if(_combineAsOptionsSelector.SelectedIndex == 2)
				{
                    // Later sublines record only their own band's file and index and rename
                    // themselves, leaving the line's details unchanged.
                    paramSubLine.RasterFileName = paramSubLine.SelectedInput.Parent.Parent.FileName;
                    paramSubLine.BandIndex = paramSubLine.SelectedInput.BandIndex;

                    if (CombinedStructureVm.ReadFieldBandNameFromInputFile == false)
                    {
                        paramSubLine.BandName = this._defaultBandName + paramSubLine.SubLineIndex;
                    }
                    else
                    {
                        paramSubLine.BandName = paramSubLine.SelectedInput.BandName;
                    }

                    paramSubLine.RasterBandName = paramSubLine.SelectedInput.BandName;
                }
            }
        }

        /// <summary>
        /// Renames the whole structure when the read-names option changes: true restores the names
        /// kept from the inputs, false numbers lines and sublines from 1, e.g. two lines with two
        /// and one sublines become field 1 with bands 1 and 2 and field 2 with band 1.
        /// </summary>
        public void UpdateFieldBandName(bool readFromInputfile)
        {
            int lineCount = CombinedStructureVm.CombinedOutputStructureLines.Count;

            if (readFromInputfile)
            {
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    line.FieldName = line.RasterFieldName;

                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        subline.BandName = subline.RasterBandName;
                    }
                }
            }
            else
            {
                int elemcount = 1;
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    line.FieldName = this._defaultFieldName + elemcount;

                    int subelemCount = 1;
                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        subline.BandName = this._defaultBandName + subelemCount;
                        subelemCount++;
                    }

                    elemcount++;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the raster/field/band input selection.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public RasterFieldBandSelectVm RasterFieldBandVm
        {
            get { return _rasterFieldBandVm; }
            set
            {
                // Replacing the input selector raises a change notification under this property's
                // name.
                this._rasterFieldBandVm = value;
                NotifyPropertyChanged("RasterFieldBandVm");
            }
        }
        
        [LocalizedCategory("Category_VRTToolOptions")]
        [Browsable(false)]
        [LocalizedDescription("CombineTool_Options_CombineAs_Description")]
        [LocalizedDisplayName("CombineTool_Options_CombineAs")]
        public DropDownVm<KeyValuePair<string, string>> CombineAsOptionsSelector
        {
            get
            {
                // Read-only; the instance created in CreateChildVms stays in place for the life of
                // this object.
                return this._combineAsOptionsSelector;
            }
        }

        [LocalizedCategory("Category_VRTToolOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("CombineTool_Options")]
        [CustomTypeEditor(null, ItemDisplayPanelType.Expandable)]
        public CombinedOutputStructureVm CombinedStructureVm
        {
            get { return this._combinedStructureVm; }
            set
            {
                this._combinedStructureVm = value;
            }
        }

        [LocalizedCategory("Category_VRTToolOptions")]
        [Browsable(true)]
        [LocalizedDescription("CombineTool_Options_RelativePath_Desc")]
        [LocalizedDisplayName("CombineTool_Options_RelativePath")]
        public bool RecordRelativePaths
        {
            get
            {
                return recordRelativePaths;
            }
            set
            {
                // Passed unchanged to CreateMVR when the file is built.
                recordRelativePaths = value;
                NotifyPropertyChanged("RecordRelativePaths");
            }
        }

        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [CustomTypeEditor(null, ItemDisplayPanelType.Expandable)]
        public OutputSelector RasterOutputSelector
        {
            get
            {
                return _rasterOutputSelector;
            }
            set
            {
                _rasterOutputSelector = value;
                NotifyPropertyChanged("RasterOutputSelector");
            }
        }

        /// <summary>
        /// Backed by the same field that ProcessCommand fills, so the base class sees the metadata
        /// of the latest run.
        /// </summary>
        protected override OperationMetaData DisplayOperationOutput
        {
            get
            {
                return this._operationMetaData;
            }
            set
            {
                this._operationMetaData = value;
            }
        }
        #endregion

        #region Commands

        [Browsable(false)]
        public System.Windows.Input.ICommand ProcessCommand
        {
            get
            {
                // The command records the input names, output path, driver and display flag into
                // metadata before building the file; CanApply decides whether it may run.
                return this._propertyWindowApplyCommand
                    ?? (this._propertyWindowApplyCommand = new RelayCommand(
                                          param =>
                                          {
                                              // Only selected rasters with a non-empty file name
                                              // are listed as inputs, and a colon followed by two
                                              // backslashes in the output path is reduced to one.
                                              this._operationMetaData = new OperationMetaData
                                              {
                                                  OperationInputFileName = SelectedRaster != null ? SelectedRaster.FileName : string.Empty,
                                                  OperationInputFileNames = RasterFieldBandVm.SelectedRasterList.Where(v => !string.IsNullOrEmpty(v.FileName)).Select(v => v.FileName).ToList(),
                                                  OperationOutputFileName = RasterOutputSelector.FileName.Replace(":\\\\", @":\"),
                                                  OperationDriverId = RasterOutputSelector.DriverId,
                                                  DisplayFileInWindow = RasterOutputSelector.OutputSettings.DisplayOutput
                                              };
                                              this.CreateVRTFile();
                                          },
                                          param => this.CanApply()));
            }
        }

        /// <summary>
        /// Apply is allowed only when the base check passes, at least one line exists, every
        /// subline has a chosen input, no field or band name is blank, and the output has a display
        /// name in a directory that is not read-only.
        /// </summary>
        protected override bool CanApply()
        {
            if (base.CanApply())
            {
                if(CombinedStructureVm != null && CombinedStructureVm.CombinedOutputStructureLines != null && CombinedStructureVm.CombinedOutputStructureLines.Count>0)
                {
                    if (!CombinedStructureVm.CombinedOutputStructureLines.Any(x => x.CombinedOutputStructureSubLines.Any(y => y.SelectedInput == null)))
                    {
                        if (!CombinedStructureVm.CombinedOutputStructureLines.Any(x => string.IsNullOrWhiteSpace(x.FieldName)))
                        {
                            if (!CombinedStructureVm.CombinedOutputStructureLines.Any(x => x.CombinedOutputStructureSubLines.Any(y => string.IsNullOrWhiteSpace(y.BandName))))
                            {
                                if (RasterOutputSelector != null && !string.IsNullOrEmpty(RasterOutputSelector.DisplayName) && !RasterOutputSelector.IsDirectoryReadOnly)
                                    return true;
                            }
                        }
                    }                
                }
            }
            return false;
        }

        private void CreateVRTFile()
        {
            // The success text is prepared first and replaced by the exception message if
            // building the output throws.
            string statusMessage = string.Format(Strings.ResourceManager.GetString("OutputSuccess_Message"));

            try
            {
                // Obtain RasterCreationInfo based on selected driver and output extension
                RasterCreationOptions rci = RasterOutputSelector.OutputSettings.GetRasterCreationInfo(string.Empty);

                IList<RasterOutputFieldDetails> outputFieldDetails = new List<RasterOutputFieldDetails>();
                // Both indexes stay 0 when no subline is primary, so the first band of the first
                // line is used.
                int primaryLineIndex = 0;
                int primaryBandIndex = 0;
                foreach (CombinedOutputStructureLineVm line in CombinedStructureVm.CombinedOutputStructureLines)
                {
                    IList<RasterInputDetails> outputInputFields = new List<RasterInputDetails>();
                    IList<RasterOutputBandDetails> bandInputDetails = new List<RasterOutputBandDetails>();

                    foreach (CombinedOutputStructureSubLineVm subline in line.CombinedOutputStructureSubLines)
                    {
                        // Each subline becomes one input reference, built from its chosen band's
                        // file, field and band index, plus an output band carrying the subline's
                        // band name.
                        RasterInputDetails rasterInputDetails = new RasterInputDetails(subline.SelectedInput.Parent.Parent.FileName, (uint)subline.SelectedInput.Parent.FieldIndex, (uint)subline.SelectedInput.BandIndex);
                        outputInputFields.Add(rasterInputDetails);
                        RasterOutputBandDetails rasterOutputDetails = new RasterOutputBandDetails(rasterInputDetails, subline.BandName);
                        bandInputDetails.Add(rasterOutputDetails);

                        if(subline.IsPrimary == true)
                        {
                            // This keeps the index of the primary subline within its own line and
                            // the position of that line. The last line with a primary subline
                            // wins. The subline index is passed to CreateMVR.
                            primaryBandIndex = line.CombinedOutputStructureSubLines.IndexOf(subline);
                            // E.g. lines of two and three sublines with the third subline of the
                            // second line primary give line index 1 and band index 2.
                            primaryLineIndex = outputFieldDetails.Count;
                        }
                    }

                    // Each line becomes one output field named after the line and holding all of
                    // its input and output bands.
                    RasterOutputFieldDetails outputFieldDetail =
                            new RasterOutputFieldDetails(
                            line.FieldName, rci == null ? null : rci.CompressionOptions, outputInputFields.ToArray(), true)
                            {
                                OutputRasterBandDetails = bandInputDetails.ToArray()
                            };

                    outputFieldDetails.Add(outputFieldDetail);
                }

                // Only the subline index of the primary band is passed; the line index serves just
                // to read the coordinate system below.
                RasterProcessing.CreateMVR(
                    outputFieldDetails.ToArray(), primaryBandIndex, _operationMetaData.OperationOutputFileName, RecordRelativePaths, _operationMetaData.OperationDriverId);

                // The output's coordinate system is read from the primary band's input, found by
                // its line and its position within that line.
                using (RasterInfo rasterInfo = RasterInfo.GetRasterInfo(outputFieldDetails[primaryLineIndex].OutputRasterBandDetails[primaryBandIndex].RasterInputDetails.RasterFilePath))
                {
                    // The coordinate file is written only when the primary input reports a
                    // non-empty coordinate system string.
                    if (rasterInfo != null && !string.IsNullOrEmpty(rasterInfo.CoordSysString))
                        RasterDatasetFactory.CreateTABFile(RasterOutputSelector.FileName.Replace(@":\\", @":\"), rasterInfo.CoordSysString, true);
                }

                // The success message appears only after creation and the coordinate step have
                // both finished without throwing.
                MessageBox.Show(
                    statusMessage,
                    Strings.ResourceManager.GetString("TeltaTro_Raster_Title"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);

                bool displayFileInWindow = DisplayOperationOutput != null &&
                                           DisplayOperationOutput.DisplayFileInWindow;
                // Opens the output in a new window when the display option was set at apply time.
                if (displayFileInWindow) OnRequestNewWindow(_operationMetaData.OperationOutputFileName);
            }
            catch (Exception ex)
            {
                // Any exception from creation, the coordinate lookup or the message replaces the
                // success text and is shown as an error.
                statusMessage = ex.Message;
                MessageBox.Show(
                    statusMessage,
                    Strings.ResourceManager.GetString("TeltaTro_Raster_Title"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }
        #endregion

        #region Event Handlers for UIElements

        #region IDataErrorInfo

        /// <summary>
        /// Validation ignores the property name and checks the whole screen: an empty input
        /// selection or an empty output name makes IsValid false. The output check runs second, so
        /// when both fail the output message is returned; with both valid the result is empty.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                string message = string.Empty;

                bool isValidSelectedRaster = true;
                bool isValidOutputRaster = true;

                if (this.RasterFieldBandVm != null)
                {
                    if (this.RasterFieldBandVm.SelectedRasterList != null)
                    {
                        if (this.RasterFieldBandVm.SelectedRasterList.Count == 0)
                        {
                            message = "Input filename can not be empty.";
                            isValidSelectedRaster = false;
                        }
                    }
                }

                if (this.RasterOutputSelector != null)
                {
                    if (string.IsNullOrEmpty(this.RasterOutputSelector.DisplayName))
                    {
                        message = "Output filename can not be empty.";
                        isValidOutputRaster = false;
                    }
                }

                IsValid = isValidSelectedRaster & isValidOutputRaster;

                return message;
            }
        }

        #endregion

        #endregion
    }
}
