/*
 * Exposes five string lists of unit options, split into the metric or imperial choice and the
 * linear and elevation units for each system, through get-only properties. The class declares no
 * constructor and no code assigns the private fields, so each list and the native pointer keep
 * their default of null here.
 */
using System.Collections.Generic;
using LandXmlLib;
using LandXmlLib.Models;
using LandXmlLib.Util;

namespace LandXmlLib.ModelWrapper;

public class CUnitChoices : IUnitChoices
{
    public virtual IList<string> MetricImperial { get { return _metricImperial; } }
    public virtual IList<string> MetricLinearUnit { get { return _metricLinearUnit; } }
    public virtual IList<string> MetricElevationUnit { get { return _metricElevationUnit; } }
    public virtual IList<string> ImperialLinearUnit { get { return _imperialLinearUnit; } }
    public virtual IList<string> ImperialElevationUnit { get { return _imperialElevationUnit; } }

    private IList<string> _metricImperial;
    private IList<string> _metricLinearUnit;
    private IList<string> _metricElevationUnit;
    private IList<string> _imperialLinearUnit;
    private IList<string> _imperialElevationUnit;

    private unsafe INativeUnitChoices* m_pNativeUnitChoices;
}
