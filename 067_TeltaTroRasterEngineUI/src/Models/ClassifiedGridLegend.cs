using System;
using System.Windows.Media;
using TeltaTro.RasterEngine.UI.Common;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// This class contains all the information for classified grid legend window.
    /// </summary>
    public class ClassifiedGridLegend : ViewModels.NotifyPropertyBase
    {
        
        /// <summary>
        /// This property denotes the legend group name of the classified grid legend.
        /// </summary>
        private string _groupName;

        /// <summary>
        /// This property returns and sets legend group name of the classified grid.
        /// If the legend group name is edited, it will modified the legend information in the raster(IsEdited property).
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            // Any assignment marks the legend as edited, even one with the same value, and raises
            // no notification for GroupName itself.
            set { _groupName = value; IsEdited = true; }
        }

        /// <summary>
        /// This property denotes the name of the classified grid legend.
        /// </summary>
        private string _name;

        /// <summary>
        /// This property returns and sets name of the classified grid.
        /// If the name is edited, it will modified the legend information in the raster(IsEdited property).
        /// </summary>
        public string Name
        {
            get { return _name; }
            // Any assignment to Name sets IsEdited, including re-assigning the current value.
            set { _name = value; IsEdited = true; }
        }

        /// <summary>
        /// This property denotes the serial of the classified grid legend.
        /// </summary>
        public UInt32 Serial { get; set; }

        /// <summary>
        /// This property denotes the id of the classified grid legend.
        /// </summary>
        public uint Id { get; set; }

        /// <summary>
        /// This property denotes the color of the classified grid legend.
        /// </summary>
        private Color _colorValue;

        /// <summary>
        /// This property returns and sets color  of the classified grid.
        /// If the color is edited, it will modified the legend information in the raster(IsEdited property).
        /// </summary>
        public Color ColorValue
        {
            get { return _colorValue; }
            // ColorValue both flags the entry as edited and notifies, so a colour picker bound
            // here updates the view and the edited state together.
            set { _colorValue = value; IsEdited = true; NotifyPropertyChanged("ColorValue"); }
        }

        /// <summary>
        /// This property specifies whether the classified raster has alpha channel.
        /// </summary>
        public bool HasAlphaChannel { get; set; }

        /// <summary>
        /// This property denotes the count of particular the classified grid legend(Total pixel present in Classified  raster).
        /// </summary>
        public UInt64 Count { get; set; }

        /// <summary>
        /// This property denotes the area of the classified grid legend.
        /// </summary>
        public Double Area { get; set; }

        /// <summary>
        /// This property denotes the PercentageOfTotal of the classified grid legend.
        /// </summary>
        public double PercentageOfTotal { get; set; }

        /// <summary>
        /// This property specifies whether the classified grid legend data(or) color  is edited.
        /// </summary>
        private bool _isEdited;

        /// <summary>
        /// This property specifies whether the classified grid legend data(or) color  is edited.
        /// </summary>
        public bool IsEdited
        {
            get { return _isEdited; }
            // Setting IsEdited to false clears the flag for all edits at once; nothing tracks
            // which field changed.
            set { _isEdited = value; NotifyPropertyChanged("IsEdited"); }
        }
    }
}
