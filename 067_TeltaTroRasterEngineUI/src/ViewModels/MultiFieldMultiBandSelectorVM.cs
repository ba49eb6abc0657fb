/*
 * Drives a field-and-band picker in which one field is selected at a time and any of its bands can
 * be checked, with an option to select every field and band at once. Each FieldBandInfo and
 * BandInfo raises ItemSelected, and IsSelectable_ItemSelected keeps the two levels in step.
 * Selecting a field checks all of its bands and clears the other fields, while selecting a band
 * selects its field. Whenever the handler changes an item itself, it first detaches from that item
 * so the change does not call it again. AssignAllEvents hooks the handler to the current items and
 * to later collection changes, and GetFieldBandFilter turns the resulting state into a
 * FieldBandFilter.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.UI.ViewModels;
using System.Linq.Expressions;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class MultiFieldMultiBandSelectorVM : FieldBandInfoListSingleSelectVM
    {
        private bool _isAllFieldBandSelected;

        public bool IsAllFieldBandSelected
        {
            get
            {
                return _isAllFieldBandSelected;
            }
            // Either value is pushed to IsSelected on every field and band, so setting false also
            // clears the whole selection. The summary text is announced together with the flag.
            set
            {
                _isAllFieldBandSelected = value;
                SelectAllFieldBand();
                NotifyPropertyChanged(() => IsAllFieldBandSelected);
                NotifyPropertyChanged(() => SelectedFieldBands);
            }
        }

        /// <summary>
        /// Builds the summary shown for the selection. With one selected field named Elev and three
        /// checked bands, the text is Elev, followed by 3 and the FieldBand_Bands resource, all
        /// joined by spaces. With one checked band, the text ends with that band's name instead.
        /// </summary>
        public string SelectedFieldBands
        {
            get
            {
                try
                {
                    if (IsAllFieldBandSelected)
                    {
                        return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("FieldBand_AllFieldsAllBands");
                    }
                    else if (FieldBandInfos != null && FieldBandInfos.Count > 0)
                    {
                        // If no field is selected, or none of its bands is checked, First throws.
                        // The empty catch turns that into the CellInfo_SelectFieldBand prompt,
                        // which is also returned when the list is null or empty.
                        FieldBandInfo fieldBandInfos = FieldBandInfos.Where(x => x.IsSelected).First();
                        int total = fieldBandInfos.BandInfos.Count(x => x.IsChecked);
                        string message = fieldBandInfos.FieldName + ",";
                        if (total > 1)
                        {
                            message = string.Join(" ", message, total, TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("FieldBand_Bands"));
                        }
                        else
                        {
                            message = string.Join(" ", message, fieldBandInfos.BandInfos.Where(x => x.IsChecked).First().BandName);
                        }

                        return message;
                    }
                }
                catch 
                {
                }
                return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("CellInfo_SelectFieldBand");
            }
        }
        /// <summary>
        /// Every change goes through DetachNAttachEvents, so IsSelectable_ItemSelected is not
        /// called for the items changed here; each field's bands are set before the field itself.
        /// </summary>
        private void SelectAllFieldBand()
        {
            foreach (var fieldBandInfo in FieldBandInfos)
            {
                fieldBandInfo.BandInfos.ForEach(x => { DetachNAttachEvents(x, _isAllFieldBandSelected); });
                DetachNAttachEvents(fieldBandInfo, _isAllFieldBandSelected);
            }
        }

        /// <summary>
        /// The handler is removed while IsSelected is set and added back afterwards, so the item
        /// ends with the handler attached even if it was not attached before.
        /// </summary>
        private void DetachNAttachEvents(ISelectable item, bool value)
        {
            item.ItemSelected -= IsSelectable_ItemSelected;
            item.IsSelected = value;
            item.ItemSelected += IsSelectable_ItemSelected;
        }


        public MultiFieldMultiBandSelectorVM()
        {
            // Turns on multi-selection in the base selector.
            IsMultiSelect = true;
        }


        void IsSelectable_ItemSelected(object sender, EventArgs e)
        {
            if (sender is FieldBandInfo)
            {
                FieldBandInfo selectedBand = sender as FieldBandInfo;
                // Clearing IsAllFieldBandSelected first deselects every item through
                // SelectAllFieldBand, including this field, so the field is reselected straight
                // after with its handler detached. All of its bands are then checked without
                // raising the handler.
                if (selectedBand.IsSelected)
                {
                    IsAllFieldBandSelected = false;
                    DetachNAttachEvents(selectedBand, true);
                    selectedBand.BandInfos.ForEach(x =>
                    {
                        x.ItemSelected -= IsSelectable_ItemSelected;
                        x.IsChecked = true;
                        x.ItemSelected += IsSelectable_ItemSelected;
                    });
                    // Any other field still selected is cleared with its handler attached, so if
                    // it raises ItemSelected, the call comes back here and unchecks its bands.
                    foreach (var fieldBandInfo in FieldBandInfos)
                    {
                        if ((fieldBandInfo != sender) && (fieldBandInfo.IsSelected))
                        {
                            fieldBandInfo.IsSelected = false;
                        }
                    }
               }
                else
                {
                    // Deselecting a field unchecks all of its bands without raising the handler
                    // for them.
                    selectedBand.BandInfos.ForEach(x => { x.ItemSelected -= IsSelectable_ItemSelected; x.IsChecked = false; x.ItemSelected += IsSelectable_ItemSelected; });
                }
            }
            else if (sender is BandInfo)
            {
                BandInfo subBand = sender as BandInfo;
                // First throws if no field owns this band.
                FieldBandInfo selectedBand = FieldBandInfos.First(x => x.BandInfos.Any(y => (y == subBand)));
                // Selecting a band clears every other field and selects its owner with the handler
                // detached, so the owner's other bands are not all checked, as selecting a field
                // directly would do.
                if (subBand.IsSelected)
                {
                    foreach (var fieldBandInfo in FieldBandInfos)
                    {
                        if (selectedBand != fieldBandInfo)
                        {
                            fieldBandInfo.IsSelected = false;
                        }
                    }
                    selectedBand.ItemSelected -= IsSelectable_ItemSelected;
                    selectedBand.IsSelected = true;
                    selectedBand.ItemSelected += IsSelectable_ItemSelected;
                }
                else
                {
                    // The owner stays selected while any of its bands is still selected; clearing
                    // the last one also deselects the field.
                    selectedBand.ItemSelected -= IsSelectable_ItemSelected;
                    if (!selectedBand.BandInfos.Any(x => x.IsSelected))
                    {
                        selectedBand.IsSelected = false;
                    }
                    selectedBand.ItemSelected += IsSelectable_ItemSelected;
                }
            }

            // Runs after every field or band event, so the summary and each field's
            // LastCheckedBandInfo are refreshed after any change.
            LastCheckedBandInfoRefresh();
        }
        /// <summary>
        /// SelectedFieldBands is announced once per field inside the loop, so with no fields
        /// nothing is announced.
        /// </summary>
        private void LastCheckedBandInfoRefresh()
        {
            foreach (var fieldBandInfo in FieldBandInfos)
            {
                fieldBandInfo.NotifyPropertyChanged("LastCheckedBandInfo");
                NotifyPropertyChanged(() => SelectedFieldBands);
            }
        }

        /// <summary>
        /// Hooks every band and field currently in FieldBandInfos, then watches the collection so
        /// that items added or removed later are hooked or unhooked. It has to run once the items
        /// are in place, or no selection events reach this view model.
        /// </summary>
        public override void AssignAllEvents()
        {
            foreach (var fieldBandInfo in FieldBandInfos)
            {
                foreach (var bandInfo in fieldBandInfo.BandInfos)
                {
                    bandInfo.ItemSelected += IsSelectable_ItemSelected;
                }
                fieldBandInfo.ItemSelected += IsSelectable_ItemSelected;
            }
            this.FieldBandInfos.CollectionChanged += FieldBandInfos_CollectionChanged;
        }

        /// <summary>
        /// Only the objects in NewItems and OldItems are hooked or unhooked, and only when they
        /// implement ISelectable. Replace and Reset process whichever of the two lists is non-null;
        /// other actions, such as Move, change nothing.
        /// </summary>
        private void FieldBandInfos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (object item in e.NewItems)
                    {
                        if (item is ISelectable)
                        {
                            (item as ISelectable).ItemSelected += IsSelectable_ItemSelected;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (object item in e.OldItems)
                    {
                        if (item is ISelectable)
                        {
                            (item as ISelectable).ItemSelected -= IsSelectable_ItemSelected;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    if (e.OldItems != null)
                    {
                        foreach (object item in e.OldItems)
                        {
                            if (item is ISelectable)
                            {
                                (item as ISelectable).ItemSelected -= IsSelectable_ItemSelected;
                            }
                        }
                    }
                    if (e.NewItems != null)
                    {
                        foreach (object item in e.NewItems)
                        {
                            if (item is ISelectable)
                            {
                                (item as ISelectable).ItemSelected += IsSelectable_ItemSelected;
                            }
                        }
                    }
                    break;
            }
        }

        public override FieldBandFilter GetFieldBandFilter()
        {
            FieldBandFilter fieldBandFilter;

            // FieldIndex stays 0 when no field is selected, and the second constructor argument is
            // always 0 here.
            uint fieldIndex = new uint();
            if (FieldBandInfos != null)
            {
                if (FieldBandInfos.Any(x => x.IsSelected))
                {
                    fieldIndex = (uint)FieldBandInfos.First(x => x.IsSelected).FieldIndex;
                }
            }
            fieldBandFilter = new FieldBandFilter(fieldIndex, new uint());
                


            // With everything selected, Mode follows the shape of the data. Two or more fields
            // give MultiFieldMultiBand, one field with several bands gives SingleFieldMultiBand,
            // and one field with a single band gives SingleFieldSingleBand.
            if (IsAllFieldBandSelected)
            {
                if (FieldBandInfos.Count > 1)
                {
                    fieldBandFilter.Mode = FieldBandFilterMode.MultiFieldMultiBand;
                }
                else if (FieldBandInfos.First().BandInfos.Count > 1)
                {
                    fieldBandFilter.Mode = FieldBandFilterMode.SingleFieldMultiBand;
                }
                else
                {
                    fieldBandFilter.Mode = FieldBandFilterMode.SingleFieldSingleBand;
                }
            }
            else
            {
                // Otherwise the first selected field supplies FieldIndex and the indices of its
                // checked bands, so field 2 with bands 0, 1 and 3 checked gives FieldIndex 2 and
                // BandIndices [0, 1, 3]. With no field selected, only the constructor values
                // remain.
                if (FieldBandInfos != null && FieldBandInfos.Count > 0)
                {
                    if (FieldBandInfos.Any(x => x.IsSelected))
                    {
                        FieldBandInfo fieldBandInfos = FieldBandInfos.First(x => x.IsSelected);
                        fieldBandFilter.FieldIndex = (uint)fieldBandInfos.FieldIndex;
                        fieldBandFilter.BandIndices = fieldBandInfos.BandInfos.Where(x => x.IsChecked).Select(y => (uint)y.BandIndex).ToList();

                        // More than one checked band of a single field, all of its bands or some,
                        // is reported as SingleFieldMultiBand.
                        if (fieldBandInfos.BandInfos.Count(x => x.IsChecked) > 1)
                        {
                            fieldBandFilter.Mode = FieldBandFilterMode.SingleFieldMultiBand;
                        }
                        else
                        {
                            // Zero or one checked band gives SingleFieldSingleBand.
                            fieldBandFilter.Mode = FieldBandFilterMode.SingleFieldSingleBand;
                        }

                    }
                }
            }
            return fieldBandFilter;
        }
    }
}
