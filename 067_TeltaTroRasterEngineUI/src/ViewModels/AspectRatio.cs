/*
 * Holds a bindable X:Y aspect ratio with an Auto flag, defaulting to 1:1 with Auto on. Each setter
 * stores the value and then raises a change notification, and Clone returns an independent copy.
 */
using System;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class AspectRatio : NotifyPropertyBase, ICloneable
    {
        private double _ratioX = 1;
        private double _ratioY = 1;
        private bool _auto = true;

        public double RatioX
        {
            get { return _ratioX; }
            set {
                    // Zero and negative values throw before the field changes, so a failed set
                    // keeps the old ratio and raises no notification.
                    if (value <= 0)
                        throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Aspect_Ratio"));

                    _ratioX = value;
                    NotifyPropertyChanged("RatioX");
                }
        }

        public double RatioY
        {
            get { return _ratioY; }
            set {
                    if (value <= 0)
                        throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Aspect_Ratio"));

                    _ratioY = value;
                    NotifyPropertyChanged("RatioY");
                }
        }

        public bool Auto
        {
            get { return _auto; }
            set { _auto = value; NotifyPropertyChanged("Auto"); }
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public AspectRatio Clone()
        {
            // DeepClone builds a fresh instance and copies every instance field by reflection,
            // base-class fields included, skipping delegate fields.
            return DeepCloneExtension.DeepClone(this);
        }
    }
}
