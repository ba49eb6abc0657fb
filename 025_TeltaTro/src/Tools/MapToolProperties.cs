/*
 * Holds the snap and info-tip settings a map tool reads. Each setting is either a local value or a
 * live pass-through to a default IMapToolProperties. Built from explicit values, every setting is
 * local. Built from a default, every setting reads through to that default, and the instance
 * subscribes to the default's change events, relaying each one only while the matching UseDefault
 * flag is set. A value setter throws while its flag is set, so callers clear the flag first; every
 * accepted change raises the matching Changed event. MapToolData wraps a map's default this way
 * and unhooks the old copy when its map is replaced.
 */
using TeltaTro.Mapping;
using System;
using System.Collections;
namespace TeltaTro.Tools
{
  /// <summary>
  /// The stored form comes from GetObjectData and the protected deserializing constructor below, so
  /// a new field persists only if it is added to both.
  /// </summary>
  [Serializable]
  public class MapToolProperties: IMapToolProperties, System.Runtime.Serialization.ISerializable
  {
    /// <summary>
    /// The default source. It is null for instances built from explicit values and for deserialized
    /// ones, and it decides whether any UseDefault flag may be switched.
    /// </summary>
    IMapToolProperties _defaultIMapToolProperties;
    /// <summary>
    /// Local values. Each is returned by its property only while the matching _useDefault flag is
    /// false; while the flag is true the field keeps its last value but is ignored.
    /// </summary>
    IMapLayerFilter _infoTipLayerFilter;
    /// <summary>
    /// MapToolData.GetInfoTipExpression treats string keys as layer aliases and casts each matching
    /// value to string.
    /// </summary>
    Hashtable _infoTipLayerExpressions;
    bool _infoTipsEnabled;
    short _infoTipTimerDelay;
    IMapLayerFilter _snapLayerFilter;
    bool _snapEnabled;
    short _snapTolerance;
    /// <summary>
    /// Has no default counterpart and no change event, and GetObjectData does not write it, so a
    /// loaded instance starts with false.
    /// </summary>
    bool _snappedLayerMapCoordinates; 


    /// <summary>
    /// Per-setting switches. True makes the getter read the default and the setter throw; a switch
    /// can only be changed while a default exists.
    /// </summary>
    bool _useDefaultInfoTipLayerFilter;
    bool _useDefaultInfoTipLayerExpressions;
    bool _useDefaultInfoTipsEnabled;
    bool _useDefaultInfoTipTimerDelay;
    bool _useDefaultSnapLayerFilter;
    bool _useDefaultSnapEnabled;
    bool _useDefaultSnapTolerance;

    /// <summary>
    /// No default here, so all seven settings are local. The setters run before the flags are
    /// assigned, which works because bool fields start false. Each setter raises its Changed event,
    /// but nothing can have subscribed yet.
    /// </summary>
    public MapToolProperties(IMapLayerFilter infoTipLayerFilter, Hashtable infoTipLayerExpressions, bool infoTipsEnabled, short infoTipTimerDelay, IMapLayerFilter snapLayerFilter, bool snapEnabled, short snapTolerance)
    {
      _defaultIMapToolProperties = null;

      // The filter setters also hook the filter's Changed event when it is a ToolFilter.
      InfoTipLayerFilter = infoTipLayerFilter;
      InfoTipLayerExpressions = infoTipLayerExpressions;
      InfoTipsEnabled = infoTipsEnabled;
      InfoTipTimerDelay = infoTipTimerDelay;
      SnapLayerFilter = snapLayerFilter;
      SnapEnabled = snapEnabled;
      SnapTolerance = snapTolerance;
      
      _useDefaultInfoTipLayerFilter = false;
      _useDefaultInfoTipLayerExpressions=false;
      _useDefaultInfoTipsEnabled=false;
      _useDefaultInfoTipTimerDelay=false;
      _useDefaultSnapLayerFilter=false;
      _useDefaultSnapEnabled=false;
      _useDefaultSnapTolerance=false;
      _snappedLayerMapCoordinates = false; 
    }

    /// <summary>
    /// Follows defaultMapToolProperties for every setting. A null argument fails with a
    /// NullReferenceException on the first property read below.
    /// </summary>
    public MapToolProperties(IMapToolProperties defaultMapToolProperties)
    {
      _defaultIMapToolProperties = defaultMapToolProperties;

      // The flags are still false here, so these setters accept the values. The local fields end
      // up holding a snapshot of the default at construction time, which becomes visible only if a
      // flag is later cleared.
      InfoTipLayerFilter = defaultMapToolProperties.InfoTipLayerFilter;
      InfoTipLayerExpressions = defaultMapToolProperties.InfoTipLayerExpressions;
      InfoTipsEnabled = defaultMapToolProperties.InfoTipsEnabled;
      InfoTipTimerDelay = defaultMapToolProperties.InfoTipTimerDelay;
      SnapLayerFilter = defaultMapToolProperties.SnapLayerFilter;
      SnapEnabled = defaultMapToolProperties.SnapEnabled;
      SnapTolerance = defaultMapToolProperties.SnapTolerance;
            
      // Set only after the copies above, because the setters would throw once a flag is true. From
      // here on, every getter reads the default.
      _useDefaultInfoTipLayerFilter = true;
      _useDefaultInfoTipLayerExpressions=true;
      _useDefaultInfoTipsEnabled=true;
      _useDefaultInfoTipTimerDelay=true;
      _useDefaultSnapLayerFilter=true;
      _useDefaultSnapEnabled=true;
      _useDefaultSnapTolerance=true;
      _snappedLayerMapCoordinates = false; 

      // Subscribing makes the default's events reference this instance, so the subscription must
      // be undone with RemoveEventHandlers when the instance is dropped.
      AddEventHandlers();
    }

    /// <summary>
    /// A finalizer runs only once the object is unreachable. While a live default still holds
    /// delegates to this instance, it stays reachable, so the explicit removal calls are what
    /// actually detach it.
    /// </summary>
    ~MapToolProperties()
    {
      RemoveInfoTipLayerChangedEventHandler();
      RemoveSnapLayerChangedEventHandler();
      RemoveEventHandlers();
    }

    /// <summary>
    /// Each += creates a new delegate. The later -= still matches it because delegates with the
    /// same target and method compare equal.
    /// </summary>
    void AddEventHandlers()
    {
      if(_defaultIMapToolProperties != null)
      {
        _defaultIMapToolProperties.InfoTipLayerFilterChanged += new MapLayerFilterChangedEventHandler(DefaultInfoTipLayerFilterChanged);
        _defaultIMapToolProperties.InfoTipLayerExpressionsChanged += new EventHandler(DefaultInfoTipLayerExpressionsChanged);
        _defaultIMapToolProperties.InfoTipsEnabledChanged += new EventHandler(DefaultInfoTipsEnabledChanged);
        _defaultIMapToolProperties.InfoTipTimerDelayChanged += new EventHandler(DefaultInfoTipTimerDelayChanged);
        _defaultIMapToolProperties.SnapLayerFilterChanged += new MapLayerFilterChangedEventHandler(DefaultSnapLayerFilterChanged);
        _defaultIMapToolProperties.SnapEnabledChanged += new EventHandler(DefaultSnapEnabledChanged);
        _defaultIMapToolProperties.SnapToleranceChanged += new EventHandler(DefaultSnapToleranceChanged);
      }
    }

    /// <summary>
    /// Unsubscribes the seven relays. The finalizer calls it, and so does MapToolData's Map setter
    /// on the copy it replaces.
    /// </summary>
    internal void RemoveEventHandlers()
    {
      if(_defaultIMapToolProperties != null && _defaultIMapToolProperties != null)
      {
        _defaultIMapToolProperties.InfoTipLayerFilterChanged -= new MapLayerFilterChangedEventHandler(DefaultInfoTipLayerFilterChanged);
        _defaultIMapToolProperties.InfoTipLayerExpressionsChanged -= new EventHandler(DefaultInfoTipLayerExpressionsChanged);
        _defaultIMapToolProperties.InfoTipsEnabledChanged -= new EventHandler(DefaultInfoTipsEnabledChanged);
        _defaultIMapToolProperties.InfoTipTimerDelayChanged -= new EventHandler(DefaultInfoTipTimerDelayChanged);
        _defaultIMapToolProperties.SnapLayerFilterChanged -= new MapLayerFilterChangedEventHandler(DefaultSnapLayerFilterChanged);
        _defaultIMapToolProperties.SnapEnabledChanged -= new EventHandler(DefaultSnapEnabledChanged);
        _defaultIMapToolProperties.SnapToleranceChanged -= new EventHandler(DefaultSnapToleranceChanged);
      }
    }

    /// <summary>
    /// All seven settings follow the same pattern: the getter picks the default or the local value
    /// by flag, and the setter refuses while the flag is set.
    /// </summary>
    public IMapLayerFilter InfoTipLayerFilter
    {
      get
      {
        // Reads the default's current value on every call, so later changes to the default show up
        // without any copying.
        if(_useDefaultInfoTipLayerFilter)
          return _defaultIMapToolProperties.InfoTipLayerFilter;
        else
          return _infoTipLayerFilter;
      }
      set
      {
        // Throws while the instance follows the default; set UseDefaultInfoTipLayerFilter to false
        // first.
        if(_useDefaultInfoTipLayerFilter)
          throw new InvalidOperationException();
        else
        {
          // The old ToolFilter is unhooked before the field is overwritten. Otherwise it would
          // keep relaying its changes into this instance after being replaced. The new filter is
          // hooked afterwards.
          RemoveInfoTipLayerChangedEventHandler();
          _infoTipLayerFilter = value;
          AddInfoTipLayerChangedEventHandler();
          // The args carry the getter's result, which here is the new local value because the flag
          // is false.
          OnInfoTipLayerFilterChanged(new MapLayerFilterChangedEventArgs(InfoTipLayerFilter));
        }
      }
    }

    /// <summary>
    /// Only ToolFilter instances are watched; other IMapLayerFilter implementations raise nothing
    /// here. It is internal so MapToolData can detach a replaced copy.
    /// </summary>
    internal void RemoveInfoTipLayerChangedEventHandler()
    {
      if(_infoTipLayerFilter!=null)
      {
        ToolFilter filter = _infoTipLayerFilter as ToolFilter;
        if(filter != null)
          filter.Changed -= new MapLayerFilterChangedEventHandler(InfoTipLayersChanged);
      }
    }

    private void AddInfoTipLayerChangedEventHandler()
    {
      if(_infoTipLayerFilter!=null)
      {
        ToolFilter filter = _infoTipLayerFilter as ToolFilter;
        if(filter != null)
          filter.Changed += new MapLayerFilterChangedEventHandler(InfoTipLayersChanged);        
      }
    }

    /// <summary>
    /// Works like InfoTipLayerFilter, with its own flag, its own ToolFilter hook and the
    /// SnapLayerFilterChanged event.
    /// </summary>
    public IMapLayerFilter SnapLayerFilter
    {
      get
      {
        if(_useDefaultSnapLayerFilter)
          return _defaultIMapToolProperties.SnapLayerFilter;
        else
          return _snapLayerFilter;
      }
      set
      {
        if(_useDefaultSnapLayerFilter)
          throw new InvalidOperationException();
        else
        {
          // The hook moves from the old filter to the new one in this order, for the same reason
          // as the info-tip filter.
          RemoveSnapLayerChangedEventHandler();
          _snapLayerFilter = value;
          AddSnapLayerChangedEventHandler();
          OnSnapLayerFilterChanged(new MapLayerFilterChangedEventArgs(SnapLayerFilter));
        }
      }
    }
  
    internal void RemoveSnapLayerChangedEventHandler()
    {
      if(_snapLayerFilter!=null)
      {
        ToolFilter filter = _snapLayerFilter as ToolFilter;
        if(filter != null)
          filter.Changed -= new MapLayerFilterChangedEventHandler(SnapLayersChanged);      
      }
    }

    private void AddSnapLayerChangedEventHandler()
    {
      if(_snapLayerFilter!=null)
      {
        ToolFilter filter = _snapLayerFilter as ToolFilter;
        if(filter!= null)
          filter.Changed += new MapLayerFilterChangedEventHandler(SnapLayersChanged);
      }
    }

    /// <summary>
    /// Stores the reference only. Adding or removing entries inside the Hashtable raises no event;
    /// only assigning a new table does.
    /// </summary>
    public Hashtable InfoTipLayerExpressions
    {
      get
      {
        if(_useDefaultInfoTipLayerExpressions)
          return _defaultIMapToolProperties.InfoTipLayerExpressions;
        else
          return _infoTipLayerExpressions;
      }
      set
      {
        if(_useDefaultInfoTipLayerExpressions)
          throw new InvalidOperationException();
        else
        {
          // A null table is accepted, and GetInfoTipExpression then returns null without
          // searching.
          _infoTipLayerExpressions = value;
          OnInfoTipLayerExpressionsChanged();
        }
      }
    }

    /// <summary>
    /// These value properties have no hook; the setter stores the value and raises the event, even
    /// when the new value equals the old one.
    /// </summary>
    public bool InfoTipsEnabled
    {
      get
      {
        if(_useDefaultInfoTipsEnabled)
          return _defaultIMapToolProperties.InfoTipsEnabled;
        else
          return _infoTipsEnabled;
      }
      set
      {
        if(_useDefaultInfoTipsEnabled)
          throw new InvalidOperationException();
        else
        {
          _infoTipsEnabled = value;
          OnInfoTipsEnabledChanged();
        }
      }
    }

    /// <summary>
    /// Same pattern; the short is stored and returned as is, with no range check.
    /// </summary>
    public short InfoTipTimerDelay
    {
      get
      {
        if(_useDefaultInfoTipTimerDelay)
          return _defaultIMapToolProperties.InfoTipTimerDelay;
        else
          return _infoTipTimerDelay;
      }
      set
      {
        if(_useDefaultInfoTipTimerDelay)
          throw new InvalidOperationException();
        else
        {
          _infoTipTimerDelay = value;
          OnInfoTipTimerDelayChanged();
        }
      }
    }

    public bool SnapEnabled
    {
      get
      {
        if(_useDefaultSnapEnabled)
          return _defaultIMapToolProperties.SnapEnabled;
        else
          return _snapEnabled;
      }
      set
      {
        if(_useDefaultSnapEnabled)
          throw new InvalidOperationException();
        else
        {
          _snapEnabled = value;
          OnSnapEnabledChanged();
        }
      }
    }

    /// <summary>
    /// MapToolData.GetSnapTolerance returns this effective value: the default's tolerance while
    /// UseDefaultSnapTolerance is true, otherwise the local one.
    /// </summary>
    public short SnapTolerance
    {
      get
      {
        if(_useDefaultSnapTolerance)
          return _defaultIMapToolProperties.SnapTolerance;
        else
          return _snapTolerance;
      }
      set
      {
        if(_useDefaultSnapTolerance)
          throw new InvalidOperationException();
        else
        {
          _snapTolerance = value;
          OnSnapToleranceChanged();
        }
      }
    }

    /// <summary>
    /// True only for instances created with the default-taking constructor; the other two
    /// constructors leave the default null.
    /// </summary>
    public bool HasDefaultMapToolProperties
    {
      get
      {
        return _defaultIMapToolProperties != null;
      }
    }

    /// <summary>
    /// Flag setters throw when there is no default. Otherwise they raise the change event, even if
    /// the flag did not change. Example: switching from true to false makes InfoTipLayerFilter
    /// return the local snapshot, and subscribers receive that filter in the args.
    /// </summary>
    public bool UseDefaultInfoTipLayerFilter
    {
      get
      {
        return _useDefaultInfoTipLayerFilter;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultInfoTipLayerFilter = value;
          // The args are built after the flag changes, so they describe the filter that is now in
          // effect.
          OnInfoTipLayerFilterChanged(new MapLayerFilterChangedEventArgs(InfoTipLayerFilter));
        }
      }
    }

    public bool UseDefaultInfoTipLayerExpressions
    {
      get
      {
        return _useDefaultInfoTipLayerExpressions;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultInfoTipLayerExpressions=value;
          OnInfoTipLayerExpressionsChanged();
        }
      }
    }

    public bool UseDefaultInfoTipsEnabled
    {
      get
      {
        return _useDefaultInfoTipsEnabled;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultInfoTipsEnabled=value;
          OnInfoTipsEnabledChanged();
        }
      }
    }
    /// <summary>
    /// A plain flag that is always settable; no default, no event.
    /// </summary>
    public bool SnappedLayerMapCoordinates
    {
      get
      {
        return _snappedLayerMapCoordinates;
      }
      set
      {
        
          _snappedLayerMapCoordinates=value;
        
      }
    }
    public bool UseDefaultInfoTipTimerDelay
    {
      get
      {
        return _useDefaultInfoTipTimerDelay;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultInfoTipTimerDelay=value;
          OnInfoTipTimerDelayChanged();
        }
      }
    }

    public bool UseDefaultSnapLayerFilter
    {
      get
      {
        return _useDefaultSnapLayerFilter;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultSnapLayerFilter=value;
          // As with the info-tip flag, the args reflect the snap filter selected by the new flag
          // value.
          OnSnapLayerFilterChanged(new MapLayerFilterChangedEventArgs(SnapLayerFilter));
        }
      }
    }

    public bool UseDefaultSnapEnabled
    {
      get
      {
        return _useDefaultSnapEnabled;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultSnapEnabled=value;
          OnSnapEnabledChanged();
        }
      }
    }

    public bool UseDefaultSnapTolerance
    {
      get
      {
        return _useDefaultSnapTolerance;
      }
      set
      {
        if(!HasDefaultMapToolProperties)
          throw new InvalidOperationException();
        else
        {
          _useDefaultSnapTolerance=value;
          OnSnapToleranceChanged();
        }
      }
    }

    /// <summary>
    /// Raised by the value setters, by the UseDefault setters, by the default relays and by the
    /// ToolFilter relays.
    /// </summary>
    public event MapLayerFilterChangedEventHandler InfoTipLayerFilterChanged;
    public event EventHandler InfoTipLayerExpressionsChanged;
    public event EventHandler InfoTipsEnabledChanged;
    public event EventHandler InfoTipTimerDelayChanged;
    public event MapLayerFilterChangedEventHandler SnapLayerFilterChanged;
    public event EventHandler SnapEnabledChanged;
    public event EventHandler SnapToleranceChanged;

    private void OnInfoTipLayerFilterChanged(MapLayerFilterChangedEventArgs e)
    {
      // The null check skips raising when nobody has subscribed.
      if(InfoTipLayerFilterChanged != null)
        InfoTipLayerFilterChanged(this, e);
    }

    private void OnInfoTipLayerExpressionsChanged()
    {
      if(InfoTipLayerExpressionsChanged != null)
        InfoTipLayerExpressionsChanged(this,new EventArgs());
    }

    private void OnInfoTipsEnabledChanged()
    {
      if(InfoTipsEnabledChanged != null)
        InfoTipsEnabledChanged(this,new EventArgs());
    }

    private void OnInfoTipTimerDelayChanged()
    {
      if(InfoTipTimerDelayChanged != null)
        InfoTipTimerDelayChanged(this,new EventArgs());
    }

    private void OnSnapLayerFilterChanged(MapLayerFilterChangedEventArgs e)
    {
      if(SnapLayerFilterChanged != null)
        SnapLayerFilterChanged(this, e);
    }

    private void OnSnapEnabledChanged()
    {
      if(SnapEnabledChanged != null)
        SnapEnabledChanged(this,new EventArgs());
    }

    private void OnSnapToleranceChanged()
    {
      if(SnapToleranceChanged != null)
        SnapToleranceChanged(this,new EventArgs());
    }

    //default map tool change event handlers
    private void DefaultInfoTipLayerFilterChanged(object sender, MapLayerFilterChangedEventArgs e)
    {
      // Relayed only while following the default. When the local filter is in use, the default's
      // change does not alter what this instance returns, so the event is dropped.
      if(UseDefaultInfoTipLayerFilter)
        OnInfoTipLayerFilterChanged(e);
    }

    private void DefaultInfoTipLayerExpressionsChanged(object sender, EventArgs e)
    {
      if(UseDefaultInfoTipLayerExpressions)
        OnInfoTipLayerExpressionsChanged();
    }

    private void DefaultInfoTipsEnabledChanged(object sender, EventArgs e)
    {
      if(UseDefaultInfoTipsEnabled)
        OnInfoTipsEnabledChanged();
    }

    private void DefaultInfoTipTimerDelayChanged(object sender, EventArgs e)
    {
      if(UseDefaultInfoTipTimerDelay)
        OnInfoTipTimerDelayChanged();
    }

    private void DefaultSnapLayerFilterChanged(object sender, MapLayerFilterChangedEventArgs e)
    {
      if(UseDefaultSnapLayerFilter)
        OnSnapLayerFilterChanged(e);
    }

    private void DefaultSnapEnabledChanged(object sender, EventArgs e)
    {
      if(UseDefaultSnapEnabled)
        OnSnapEnabledChanged();
    }

    private void DefaultSnapToleranceChanged(object sender, EventArgs e)
    {
      if(UseDefaultSnapTolerance)
        OnSnapToleranceChanged();
    }

    /// <summary>
    /// Raised from the local ToolFilter's Changed event, whatever the value of the UseDefault flag.
    /// </summary>
    private void InfoTipLayersChanged(object sender, MapLayerFilterChangedEventArgs e)
    {
      OnInfoTipLayerFilterChanged(e);
    }

    private void SnapLayersChanged(object sender, MapLayerFilterChangedEventArgs e)
    {
      OnSnapLayerFilterChanged(e);
    }

    #region ISerializable Members

    /// <summary>
    /// Writes fourteen named entries: seven values and seven flags. The default reference and
    /// SnappedLayerMapCoordinates are not written.
    /// </summary>
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      info.AddValue("_infoTipLayerFilter", _infoTipLayerFilter);
      info.AddValue("_infoTipLayerExpressions", _infoTipLayerExpressions);
      info.AddValue("_infoTipsEnabled", _infoTipsEnabled);
      info.AddValue("_infoTipTimerDelay", _infoTipTimerDelay);
      info.AddValue("_snapLayerFilter", _snapLayerFilter);
      info.AddValue("_snapEnabled", _snapEnabled);
      info.AddValue("_snapTolerance", _snapTolerance);
      info.AddValue("_useDefaultInfoTipLayerFilter", _useDefaultInfoTipLayerFilter);
      info.AddValue("_useDefaultInfoTipLayerExpressions", _useDefaultInfoTipLayerExpressions);
      info.AddValue("_useDefaultInfoTipsEnabled", _useDefaultInfoTipsEnabled);
      info.AddValue("_useDefaultInfoTipTimerDelay", _useDefaultInfoTipTimerDelay);
      info.AddValue("_useDefaultSnapLayerFilter", _useDefaultSnapLayerFilter);
      info.AddValue("_useDefaultSnapEnabled", _useDefaultSnapEnabled);
      info.AddValue("_useDefaultSnapTolerance", _useDefaultSnapTolerance);
    }

    /// <summary>
    /// After loading, the default is null and no handlers are attached to the filters. Without a
    /// default, every UseDefault flag is read back as false so the stored local values are used.
    /// </summary>
    protected MapToolProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Entries are fetched by name, so the read order need not match GetObjectData; a missing
      // name makes the getter throw SerializationException. Fields are assigned directly, so no
      // events are raised and no ToolFilter hooks are made.
      _infoTipLayerFilter = (IMapLayerFilter)info.GetValue("_infoTipLayerFilter", typeof(IMapLayerFilter));
      _infoTipLayerExpressions = (Hashtable)info.GetValue("_infoTipLayerExpressions", typeof(Hashtable));
      _infoTipsEnabled = info.GetBoolean("_infoTipsEnabled");
      _infoTipTimerDelay = info.GetInt16("_infoTipTimerDelay");
      _snapTolerance = info.GetInt16("_snapTolerance");
      _snapLayerFilter = (IMapLayerFilter)info.GetValue("_snapLayerFilter", typeof(IMapLayerFilter));
      _snapEnabled = info.GetBoolean("_snapEnabled");
      _useDefaultInfoTipLayerFilter = info.GetBoolean("_useDefaultInfoTipLayerFilter") && HasDefaultMapToolProperties;
      _useDefaultInfoTipLayerExpressions = info.GetBoolean("_useDefaultInfoTipLayerExpressions") && HasDefaultMapToolProperties;
      _useDefaultInfoTipsEnabled = info.GetBoolean("_useDefaultInfoTipsEnabled") && HasDefaultMapToolProperties;
      _useDefaultInfoTipTimerDelay = info.GetBoolean("_useDefaultInfoTipTimerDelay") && HasDefaultMapToolProperties;
      _useDefaultSnapLayerFilter = info.GetBoolean("_useDefaultSnapLayerFilter") && HasDefaultMapToolProperties;
      _useDefaultSnapEnabled = info.GetBoolean("_useDefaultSnapEnabled") && HasDefaultMapToolProperties;
      _useDefaultSnapTolerance = info.GetBoolean("_useDefaultSnapTolerance") && HasDefaultMapToolProperties;
    }
    #endregion
    #region internal methods
    /// <summary>
    /// The flags of this instance are cleared first so the setters accept the copied values; a flag
    /// is then taken from the source only when this instance has a default. Both the values
    /// and the flags come from the source, but the default instance itself is not copied.
    /// </summary>
    internal void Set(MapToolProperties properties)
    {
      _useDefaultInfoTipLayerFilter = false;
      _useDefaultInfoTipLayerExpressions = false;
      _useDefaultInfoTipsEnabled = false;
      _useDefaultInfoTipTimerDelay = false;
      _useDefaultSnapLayerFilter = false;
      _useDefaultSnapEnabled = false;
      _useDefaultSnapTolerance = false;
      // The values are read through the source's getters, so if the source follows its own
      // default, that default's effective values are copied. Each of the seven setters raises its
      // Changed event and moves the filter hooks to the source's filters.
      this.InfoTipLayerFilter = properties.InfoTipLayerFilter;
      this.InfoTipLayerExpressions = properties.InfoTipLayerExpressions;
      this.InfoTipsEnabled = properties.InfoTipsEnabled;
      this.InfoTipTimerDelay = properties.InfoTipTimerDelay;
      this.SnapLayerFilter = properties.SnapLayerFilter;
      this.SnapEnabled = properties.SnapEnabled;
      this.SnapTolerance = properties.SnapTolerance;
      // Has no guard or event, so it is copied like the other values without raising anything.
      this.SnappedLayerMapCoordinates = properties.SnappedLayerMapCoordinates; 

      // Example: the source has UseDefaultSnapEnabled true, but this instance has no default. The
      // flag stays false and the local SnapEnabled keeps the value copied above.
      _useDefaultInfoTipLayerFilter = properties._useDefaultInfoTipLayerFilter && HasDefaultMapToolProperties;
      _useDefaultInfoTipLayerExpressions = properties._useDefaultInfoTipLayerExpressions && HasDefaultMapToolProperties;
      _useDefaultInfoTipsEnabled = properties._useDefaultInfoTipsEnabled && HasDefaultMapToolProperties;
      _useDefaultInfoTipTimerDelay = properties._useDefaultInfoTipTimerDelay && HasDefaultMapToolProperties;
      _useDefaultSnapLayerFilter = properties._useDefaultSnapLayerFilter && HasDefaultMapToolProperties;
      _useDefaultSnapEnabled = properties._useDefaultSnapEnabled && HasDefaultMapToolProperties;
      _useDefaultSnapTolerance = properties._useDefaultSnapTolerance && HasDefaultMapToolProperties;    
    }
    #endregion
  }
}
