/*
 * Holds the add-in's drive-time preferences as one shared instance and keeps them as appSettings
 * entries in the configuration file that sits beside the executing assembly. Construction first
 * fills every property with defaults, then reads the file on a thread-pool task, so values can
 * change shortly after Default is first read. ReadConfig and Save share _config and take the same
 * lock, so a save cannot run in the middle of a load. The typed Get helpers return the caller's
 * default when a key is missing or cannot be parsed. SetValue writes values with ToString, and
 * doubles use the invariant culture.
 */
using DriveTime.Model;
using DriveTimeApi.Model;
using TeltaTro.Types.ColorPaletteUtilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace DriveTime
{
	/// <summary>
	/// Saves changes to the configuration file of the add-in.
	/// Client Settings are represented by properties
	/// Properties start with the name "DT_" followed by the name of the Client Setting.
	/// Note that lists are stored as a single string and separated by a comma "," as a value stored in the same setting
	/// </summary>
	public class Settings
	{
		private static Settings _default;

		public static Settings Default
		{
			// The instance is created on the first read of Default, and later reads return that
			// same object.
			get { return _default ?? (_default = new Settings()); }
		}

		#region Default Settings Values

		private const CommuteMode CommutModeDefault = CommuteMode.Driving;
		private const TravelBoundaryMethodType TravelBoundaryMethodDefault = TravelBoundaryMethodType.ByTime;
        /// <summary>
        /// Each of the six slots is one zone, and NaN marks an unused zone. The list is read-only,
        /// so ResetDefaults copies it with ToList; edits to DT_COSTS then never reach this default.
        /// </summary>
        private readonly IList<double> ZonesDefault = new List<double> { 5, 10, double.NaN, double.NaN, double.NaN, double.NaN }.AsReadOnly();

        private const SwitchEnum OverlappingRegionsDefault = SwitchEnum.Off;
		private const SwitchEnum ExcludeHolesDefault = SwitchEnum.On;
		private const SwitchEnum ExcludeIslandsDefault = SwitchEnum.On;
		private const double OffRoadTravelLmitDefault = 0.1;
		private const DistanceUnit OffRoadTravelUnitDefault = DistanceUnit.Mile;
		private const double OffRoadTravelSpeedDefault = 15;
		private const DriveTimeApi.Model.SpeedUnit OffRoadTravelSpeedUnit = DriveTimeApi.Model.SpeedUnit.MilesPerHour;
		private const double SmoothingDefault = .5;
		private const double LayerTranslucencyDefault = 33;
		private const HistoricTrafficTimeBucketOption HistoricTrafficTimeBucketDefault = HistoricTrafficTimeBucketOption.None;
		private const int BatchSizeDefault = 10;
		private const ColorGroupType ColorSchemeDefault = ColorGroupType.SequentialSingleHue;
		private const string ColorGroupDefault = "SSH3";
		private const OutputMode OutputModeDefault = OutputMode.None;

		#endregion

		private Settings()
		{
			// Defaults go in synchronously so that every property holds a usable value before the
			// background read below finishes.
			ResetDefaults();
			// The config file is read on a thread-pool task. Settings read at once through Default
			// may still be the defaults until ReadConfig has run.
			System.Threading.Tasks.Task.Run(() => ReadConfig());
		}

		#region Private Members

		/// <summary>
		/// This stays null until ReadConfig opens the file, and every Get and Set helper skips its
		/// work while it is null.
		/// </summary>
		private System.Configuration.Configuration _config;
		private readonly object _syncLock = new object();
		#endregion

		#region Public Members
		#region DT Core Client Settings : Drive Preferences

		public CommuteMode DT_COMMUTEMODE { get; set; }
		public TravelBoundaryMethodType DT_TRAVELBOUNDARY_METHOD { get; set; }
		/// <summary>
		/// The type is Enum because this holds a TimeUnit for by-time boundaries and a DistanceUnit
		/// for by-distance ones.
		/// </summary>
		public Enum DT_TRAVELBOUNDARY_UNIT { get; set; }
		public SwitchEnum DT_OVERLAPPING_REGIONS { get; set; }
		public SwitchEnum DT_EXCLUDE_HOLES { get; set; }
		public SwitchEnum DT_EXCLUDE_ISLANDS { get; set; }
		public double DT_OFFROAD_TRAVEL_LIMIT { get; set; }
		public DistanceUnit DT_OFFROAD_TRAVEL_UNIT { get; set; }
		public double DT_OFFROAD_TRAVEL_SPEED { get; set; }
		public SpeedUnit DT_OFFROAD_TRAVEL_SPEED_UNIT { get; set; }
		public double DT_SMOOTHING { get; set; }
		public double DT_LAYER_TRANSLUCENCY { get; set; }
		public bool DT_MAP_OUTPUT { get; set; }

		public HistoricTrafficTimeBucketOption DT_HISTORIC_TRAFFIC_TIMEBUCKET { get; set; }
		#endregion

		#region DT Core Client Settings : Output - Local Processing Configuration
		public int DT_BATCHSIZE { get; set; }
		#endregion

		#region DT Core Client Settings : Advanced Options - Thematic Map Prevalent Theme
		//These settings are saved so they persist across sessions

		//This would be the choice in the drop down.
		public ColorGroupType DT_COLORSCHEME { get; set; }

		//If the drop down chose custom, this is name of the custom (default) value list
		public string DT_THEME { get; set; }

		#endregion

		#region DT Core Client Settings : Drive Time Zone Preferences

		//Last chosen values of Zone Time for each zone (in minutes) 
		//Default values are "5, 10, NaN, NaN, NaN, NaN" 
		public IList<double> DT_COSTS { get; set; }

		#endregion

		#region DT Core Client Settings -Output
		public OutputMode DT_OUTPUTMODE { get; set; }

		#endregion
		#endregion

		#region Helper Methods
		/// <summary>
		/// The value is parsed with the invariant culture, so a stored "0.25" reads as 0.25
		/// whatever the user's locale. A missing key keeps the default, and an unparsable value
		/// throws inside the try and falls back to the default.
		/// </summary>
		private double GetDouble(string key, double defaultVal)
		{
			var val = defaultVal;
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					if (setting != null)
						val = double.Parse(setting.Value, CultureInfo.InvariantCulture );
				}
				catch
				{
					val = defaultVal;
				}
			}
			return val;
		}

		private int GetInt(string key, int defaultVal)
		{
			var val = defaultVal;
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					// Int32.Parse here uses the current culture, unlike GetDouble.
					if (setting != null)
						val = Int32.Parse(setting.Value);
				}
				catch
				{
					val = defaultVal;
				}
			}
			return val;
		}

		private string GetString(string key, string defaultVal)
		{
			var val = defaultVal;
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					if (setting != null)
						val = setting.Value;
				}
				catch
				{
					val = defaultVal;
				}
			}
			return val;
		}

		private bool GetBool(string key, bool defaultVal)
		{
			var val = defaultVal;
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					if (setting != null)
						val = bool.Parse(setting.Value);
				}
				catch
				{
					val = defaultVal;
				}
			}
			return val;
		}

		/// <summary>
		/// The match is case-insensitive, so names written by SetValue through ToString, such as an
		/// enum member name, parse back to the same member.
		/// </summary>
		private TEnum GetEnum<TEnum>(string key, TEnum defaultVal) where TEnum : struct
		{
			var val = defaultVal;
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					if (setting != null)
						Enum.TryParse(setting.Value, true, out val);
				}
				catch
				{
					val = defaultVal;
				}
			}
			return val;
		}

		/// <summary>
		/// An existing key is updated in place, and a missing key is added. Any exception is
		/// swallowed, so a failed write leaves the old value in the file.
		/// </summary>
		private void SetValue<TValue>(string key, TValue value)
		{
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					if (setting != null)
						setting.Value = value.ToString();
					else
						_config.AppSettings.Settings.Add(new KeyValueConfigurationElement(key, value.ToString()));
				}
				catch (Exception)
				{
					//ignored
				}
			}
		}

		/// <summary>
		/// Special case for doubles that need to be culture invariant
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		private void SetValue(string key, double value)
		{
			// Overload resolution picks this method over the generic SetValue for double
			// arguments, so values such as DT_SMOOTHING are written with a "." decimal separator
			// that GetDouble can read back.
			if (_config != null && !string.IsNullOrWhiteSpace(key))
			{
				try
				{
					KeyValueConfigurationElement setting = _config.AppSettings.Settings[key];
					if (setting != null)
						setting.Value = value.ToString(CultureInfo.InvariantCulture);
					else
						_config.AppSettings.Settings.Add(new KeyValueConfigurationElement(key, value.ToString(CultureInfo.InvariantCulture)));
				}
				catch (Exception)
				{
					//ignored
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Reset all user settings to their default values
		/// </summary>
		public void ResetDefaults()
		{
			// Only the in-memory values change here; the file is untouched until Save is called.
			DT_COMMUTEMODE = CommutModeDefault;
			DT_TRAVELBOUNDARY_METHOD = TravelBoundaryMethodDefault;
			DT_OVERLAPPING_REGIONS = OverlappingRegionsDefault;
			DT_EXCLUDE_HOLES = ExcludeHolesDefault;
			DT_EXCLUDE_ISLANDS = ExcludeIslandsDefault;
			DT_OFFROAD_TRAVEL_LIMIT = OffRoadTravelLmitDefault;
			DT_OFFROAD_TRAVEL_UNIT = OffRoadTravelUnitDefault;
			DT_OFFROAD_TRAVEL_SPEED = OffRoadTravelSpeedDefault;
			DT_OFFROAD_TRAVEL_SPEED_UNIT = OffRoadTravelSpeedUnit;
			
			DT_SMOOTHING = SmoothingDefault;
			DT_LAYER_TRANSLUCENCY = LayerTranslucencyDefault;
			DT_MAP_OUTPUT = true;
			DT_HISTORIC_TRAFFIC_TIMEBUCKET = HistoricTrafficTimeBucketDefault;

			DT_BATCHSIZE = BatchSizeDefault;

			// A fresh copy is made, so later edits to DT_COSTS leave ZonesDefault unchanged.
			DT_COSTS = ZonesDefault.ToList();

			DT_COLORSCHEME = ColorSchemeDefault;
			DT_THEME = ColorGroupDefault;

			DT_OUTPUTMODE = OutputModeDefault;

			//Evaluate the user preferences setting for distance to determine the distance unit to use - BUG 100108
			DistanceUnit proPrefDistUnit = DriveTimeAddIn.GetProPrefDistanceUnit();

			//Automatically determine the distance unit for the travel boundary based upon the display preference of distance units
			this.DT_TRAVELBOUNDARY_UNIT =  DT_TRAVELBOUNDARY_METHOD == TravelBoundaryMethodType.ByDistance ? proPrefDistUnit : (Enum)TimeUnit.Minute;

			//Update off road speed unit based on preferences
			if(proPrefDistUnit == DistanceUnit.Foot)
			{
				// Kilometres change the off-road speed unit; feet, like any other preference, keep
				// miles per hour (the drive-time API has no feet per hour).
				DT_OFFROAD_TRAVEL_SPEED_UNIT = DriveTimeApi.Model.SpeedUnit.MilesPerHour;
			}
			else if(proPrefDistUnit == DistanceUnit.Kilometer)
			{
				// The Kilometer preference switches the off-road speed unit to kilometres per
				// hour. Every other preference keeps the miles-per-hour value set earlier in this
				// method.
				DT_OFFROAD_TRAVEL_SPEED_UNIT = DriveTimeApi.Model.SpeedUnit.KilometersPerHour;
			}
		}

		/// <summary>
		/// Save any modified settings to the configuration
		/// </summary>
		public void Save()
		{
			// This lock is shared with ReadConfig, so a save cannot interleave with the background
			// load.
			lock( _syncLock )
			{
				try
				{
					SetValue(nameof(DT_COMMUTEMODE), DT_COMMUTEMODE);
					SetValue(nameof(DT_TRAVELBOUNDARY_METHOD), DT_TRAVELBOUNDARY_METHOD);
					// DT_TRAVELBOUNDARY_UNIT goes through the generic SetValue and is stored by
					// member name, for example "Minute". ReadConfig parses it back as a TimeUnit
					// or a DistanceUnit depending on the saved method.
					SetValue(nameof(DT_TRAVELBOUNDARY_UNIT), DT_TRAVELBOUNDARY_UNIT);
					SetValue(nameof(DT_OVERLAPPING_REGIONS), DT_OVERLAPPING_REGIONS);
					SetValue(nameof(DT_EXCLUDE_HOLES), DT_EXCLUDE_HOLES);
					SetValue(nameof(DT_EXCLUDE_ISLANDS), DT_EXCLUDE_ISLANDS);
					SetValue(nameof(DT_OFFROAD_TRAVEL_LIMIT), DT_OFFROAD_TRAVEL_LIMIT);
					SetValue(nameof(DT_OFFROAD_TRAVEL_UNIT), DT_OFFROAD_TRAVEL_UNIT);
					SetValue(nameof(DT_OFFROAD_TRAVEL_SPEED), DT_OFFROAD_TRAVEL_SPEED);
					SetValue(nameof(DT_OFFROAD_TRAVEL_SPEED_UNIT), DT_OFFROAD_TRAVEL_SPEED_UNIT);
					SetValue(nameof(DT_SMOOTHING), DT_SMOOTHING);
					SetValue(nameof(DT_LAYER_TRANSLUCENCY), DT_LAYER_TRANSLUCENCY);
					SetValue(nameof(DT_MAP_OUTPUT), DT_MAP_OUTPUT);
					SetValue(nameof(DT_HISTORIC_TRAFFIC_TIMEBUCKET), DT_HISTORIC_TRAFFIC_TIMEBUCKET);

					SetValue(nameof(DT_BATCHSIZE), DT_BATCHSIZE);
					
					SetValue(nameof(DT_COLORSCHEME), DT_COLORSCHEME);
					SetValue(nameof(DT_THEME), DT_THEME);
					
					//Zones Panel
					SetValue(nameof(DT_COSTS), String.Join(",", 
						DT_COSTS
							.Where(d => !double.IsNaN(d))
							.Select(d => d.ToString(CultureInfo.InvariantCulture))));

					SetValue(nameof(DT_OUTPUTMODE), DT_OUTPUTMODE);

					// Modified mode writes only the changed settings. If the background read has
					// not yet opened the file, _config is null, this call throws, and the catch
					// drops it, so nothing is saved.
					_config.Save(ConfigurationSaveMode.Modified);

				}
				catch (Exception)
				{
					//ignored
				}
			}
		}

		#endregion

		#region Config

		private void ReadConfig()
		{
			lock( _syncLock )
			{
				try
				{
					// The path given is the assembly's own location, so the settings are read from
					// the ".config" file beside the add-in DLL.
					_config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetExecutingAssembly().Location);
				
					if (_config != null)
					{
						DT_COMMUTEMODE = GetEnum(nameof(DT_COMMUTEMODE), CommutModeDefault);
						DT_TRAVELBOUNDARY_METHOD = GetEnum(nameof(DT_TRAVELBOUNDARY_METHOD), TravelBoundaryMethodType.ByTime);
						DT_OVERLAPPING_REGIONS = GetEnum(nameof(DT_OVERLAPPING_REGIONS), OverlappingRegionsDefault);
						DT_EXCLUDE_HOLES = GetEnum(nameof(DT_EXCLUDE_HOLES), ExcludeHolesDefault);
						DT_EXCLUDE_ISLANDS = GetEnum(nameof(DT_EXCLUDE_ISLANDS), ExcludeIslandsDefault);
						DT_OFFROAD_TRAVEL_LIMIT = GetDouble(nameof(DT_OFFROAD_TRAVEL_LIMIT), OffRoadTravelLmitDefault);
						DT_OFFROAD_TRAVEL_UNIT = GetEnum(nameof(DT_OFFROAD_TRAVEL_UNIT), OffRoadTravelUnitDefault);
						DT_OFFROAD_TRAVEL_SPEED = GetDouble(nameof(DT_OFFROAD_TRAVEL_SPEED), OffRoadTravelSpeedDefault);
						// The fallback is the current property value, which ResetDefaults has
						// already set from the distance preference, so a missing key keeps the
						// unit that the preference chose.
						DT_OFFROAD_TRAVEL_SPEED_UNIT = GetEnum(nameof(DT_OFFROAD_TRAVEL_SPEED_UNIT), DT_OFFROAD_TRAVEL_SPEED_UNIT);
						DT_SMOOTHING = GetDouble(nameof(DT_SMOOTHING), SmoothingDefault);
						DT_LAYER_TRANSLUCENCY = GetDouble(nameof(DT_LAYER_TRANSLUCENCY), LayerTranslucencyDefault);
						DT_MAP_OUTPUT = GetBool(nameof(DT_MAP_OUTPUT), true);
						// This must run after DT_TRAVELBOUNDARY_METHOD has been read above. A
						// by-time method parses a TimeUnit with Minute as the fallback; any other
						// method parses a DistanceUnit with Foot as the fallback.
						DT_TRAVELBOUNDARY_UNIT = DT_TRAVELBOUNDARY_METHOD == TravelBoundaryMethodType.ByTime ? GetEnum(nameof(DT_TRAVELBOUNDARY_UNIT), TimeUnit.Minute) : (Enum)GetEnum(nameof(DT_TRAVELBOUNDARY_UNIT), DistanceUnit.Foot);
						DT_HISTORIC_TRAFFIC_TIMEBUCKET = GetEnum(nameof(DT_HISTORIC_TRAFFIC_TIMEBUCKET), HistoricTrafficTimeBucketOption.None);

						DT_BATCHSIZE = GetInt(nameof(DT_BATCHSIZE), BatchSizeDefault);
						
						DT_COLORSCHEME = GetEnum(nameof(DT_COLORSCHEME), ColorSchemeDefault);
						DT_THEME = GetString(nameof(DT_THEME), ColorGroupDefault);
						
						DT_OUTPUTMODE = GetEnum(nameof(DT_OUTPUTMODE), OutputModeDefault);
                        
						// Save drops NaN zones, so the defaults are stored as "5,10". Reading
						// starts from six NaN slots and fills them in order, so "5,10" gives 5, 10
						// and then four NaN slots. Entries past the sixth are ignored. Only digits
						// and a decimal point are accepted, so "-5" or " 5" stay NaN. Because a
						// NaN in the middle is dropped on save, costs of 5, NaN, 15 come back as
						// 5, 15, NaN.
						string settingAsString = GetString(nameof(DT_COSTS), null);
						if (settingAsString != null)
						{
							string[] settingsAsStringArray = settingAsString.Split(',');
							DT_COSTS = new List<double>{double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN};
							for (int i = 0; i < Math.Min(settingsAsStringArray.Length, DT_COSTS.Count); i++)
							{
								double value;
								if (double.TryParse(settingsAsStringArray[i], System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
								{
									DT_COSTS[i] = value;	
								}
							}
						}
					}
				}
				catch (Exception)
				{
					//ignored
				}
			}
		}

        #endregion
    }
}
