/*
 * Groups one TransformColorVm per red, green and blue channel, each created with its own
 * RenderComponent, and exposes combined min and max limits read from the three channels'
 * StatisticsInfo. Change notifications from a channel are forwarded as a change of that whole
 * channel property, but only once AttachPropertyChangeHandlers has been called, and only while
 * that channel is not flagged as in a multiple-property change.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class IndividualChannelColorVm : NotifyPropertyBase
    {
        /// <summary>
        /// Each field starts with a settings object already built, so the channel properties and
        /// the limits below have an instance to read before any setter is used.
        /// </summary>
        private TransformColorVm _redChannelSettings =
            new TransformColorVm(RenderComponent.Red);

        private TransformColorVm _greenChannelSettings = new TransformColorVm(RenderComponent.Green);

        private TransformColorVm _blueChannelSettings = new TransformColorVm(RenderComponent.Blue);

        private RenderComponent _activeTransformType;

        public IndividualChannelColorVm()
        {
        }

        public TransformColorVm RedChannelSettings
        {
            get { return _redChannelSettings; }
            set
            {
                _redChannelSettings = value;
                NotifyPropertyChanged("RedChannelSettings");
            }
        }

        public TransformColorVm GreenChannelSettings
        {
            get { return _greenChannelSettings; }
            set
            {
                _greenChannelSettings = value;
                NotifyPropertyChanged("GreenChannelSettings");
            }
        }

        public TransformColorVm BlueChannelSettings
        {
            get { return _blueChannelSettings; }
            set
            {
                _blueChannelSettings = value;
                NotifyPropertyChanged("BlueChannelSettings");
            }
        }

        /// <summary>
        /// Passes the red, green and blue StatisticsInfo.Min values to MathHelper.Min, so the
        /// result is worked out again on every read and is not cached.
        /// </summary>
        [Browsable(false)]
        public double MinLimit => MathHelper.Min(new[]
        {
            _redChannelSettings.StatisticsInfo.Min,
            _greenChannelSettings.StatisticsInfo.Min,
            _blueChannelSettings.StatisticsInfo.Min
        });

        /// <summary>
        /// Same as MinLimit, but with each channel's StatisticsInfo.Max passed to MathHelper.Max.
        /// </summary>
        [Browsable(false)]
        public double MaxLimit => MathHelper.Max(new[]
        {
            _redChannelSettings.StatisticsInfo.Max,
            _greenChannelSettings.StatisticsInfo.Max,
            _blueChannelSettings.StatisticsInfo.Max
        });

        public RenderComponent ActiveTransformType
        {
            get { return _activeTransformType; }
            set
            {
                _activeTransformType = value;
                NotifyPropertyChanged("ActiveTransformType");
            }
        }

        /// <summary>
        /// Subscribes to the instances the fields hold at the moment of the call, so a channel
        /// object assigned through a setter afterwards needs another call; removing each handler
        /// before adding it keeps repeated calls from subscribing twice.
        /// </summary>
        public void AttachPropertyChangeHandlers()
        {
            _redChannelSettings.PropertyChanged -= RedChannelSettings_PropertyChanged;
            _redChannelSettings.PropertyChanged += RedChannelSettings_PropertyChanged;
            _greenChannelSettings.PropertyChanged -= GreenChannelSettings_PropertyChanged;
            _greenChannelSettings.PropertyChanged += GreenChannelSettings_PropertyChanged;
            _blueChannelSettings.PropertyChanged -= BlueChannelSettings_PropertyChanged;
            _blueChannelSettings.PropertyChanged += BlueChannelSettings_PropertyChanged;
        }

        /// <summary>
        /// Reports the change as a change of RedChannelSettings as a whole, and stays silent while
        /// the red channel's IsMultiplePropertyChange is true.
        /// </summary>
        private void RedChannelSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_redChannelSettings.IsMultiplePropertyChange == false)
            {
                NotifyPropertyChanged(() => RedChannelSettings);
            }
        }

        private void GreenChannelSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_greenChannelSettings.IsMultiplePropertyChange == false)
            {
                NotifyPropertyChanged(() => GreenChannelSettings);
            }
        }

        private void BlueChannelSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_blueChannelSettings.IsMultiplePropertyChange == false)
            {
                NotifyPropertyChanged(() => BlueChannelSettings);
            }
        }
    }
}
