namespace TeltaTro.Wfs.Client;

using TeltaTro.Engine;
using System;

/// <summary>
/// Comparison Operators
/// </summary>
public class ComparisonOperators
{
    private bool _simpleComparisons;
    private bool _like;
    private bool _between;
    private bool _nullCheck;
    private bool _nilCheck;
    private bool _lessThan;
    private bool _greaterThan;
    private bool _lessThanOrEqualTo;
    private bool _greaterThanOrEqualTo;
    private bool _equalTo;
    private bool _notEqualTo;
    private string _wfs_version;

    /// <summary>
    /// Initializes a new instance of the TeltaTro.Wfs.ComparisonOperators class.
    /// </summary>
    public ComparisonOperators(bool simpleComparisons, bool like, bool between, bool nullCheck, bool nilCheck, bool lessThan,
        bool greaterThan, bool lessThanOrEqualTo, bool greaterThanOrEqualTo, bool equalTo, bool notEqualTo, string wfs_version)
    {
        // At least one operator must be supported, or the constructor throws.
        if ((!simpleComparisons) && (!like) && (!between) && (!nullCheck) && (!nilCheck) && (!lessThan) && (!greaterThan) && (!lessThanOrEqualTo) &&
            (!greaterThanOrEqualTo) && (!equalTo) && (!notEqualTo))
            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ComparisonOperators.MissingContent"));

        _simpleComparisons = simpleComparisons;
        _like = like;
        _between = between;
        _nullCheck = nullCheck;
        _nilCheck = nilCheck;
        _lessThan = lessThan;
        _greaterThan = greaterThan;
        _lessThanOrEqualTo = lessThanOrEqualTo;
        _greaterThanOrEqualTo = greaterThanOrEqualTo;
        _equalTo = equalTo;
        _notEqualTo = notEqualTo;
        _wfs_version = wfs_version;
    }

    /// <summary>
    /// Initializes a new instance of the TeltaTro.Wfs.ComparisonOperators class.
    /// </summary>
    public ComparisonOperators(bool simpleComparisons, bool like, bool between, bool nullCheck)
        : this(simpleComparisons, like, between, nullCheck, false, false, false, false, false, false, false, "1.0.0")
    {
    }

    /// <summary>
    /// Gets SimpleComparisons
    /// </summary>
    public bool SimpleComparisons
    {
        get
        {
            return _simpleComparisons;
        }
    }

    /// <summary>
    /// Gets Like
    /// </summary>
    public bool Like
    {
        get
        {
            return _like;
        }
    }

    /// <summary>
    /// Gets Between
    /// </summary>
    public bool Between
    {
        get
        {
            return _between;
        }
    }

    /// <summary>
    /// Gets NullCheck
    /// </summary>
    public bool NullCheck
    {
        get
        {
            return _nullCheck;
        }
    }

    /// <summary>
    /// Gets NilCheck
    /// </summary>
    public bool NilCheck
    {
        get
        {
            return _nilCheck;
        }
    }

    /// <summary>
    /// Gets LessThan
    /// </summary>
    public bool LessThan
    {
        get
        {
            return _lessThan;
        }
    }

    /// <summary>
    /// Gets GreaterThan
    /// </summary>
    public bool GreaterThan
    {
        get
        {
            return _greaterThan;
        }
    }

    /// <summary>
    /// Gets LessThanOrEqual
    /// </summary>
    public bool LessThanOrEqualTo
    {
        get
        {
            return _lessThanOrEqualTo;
        }
    }

    /// <summary>
    /// Gets GreaterThanOrEqualTo
    /// </summary>
    public bool GreaterThanOrEqualTo
    {
        get
        {
            return _greaterThanOrEqualTo;
        }
    }

    /// <summary>
    /// Gets EqualTo
    /// </summary>
    public bool EqualTo
    {
        get
        {
            return _equalTo;
        }
    }

    /// <summary>
    /// Gets NotEqualTo
    /// </summary>
    public bool NotEqualTo
    {
        get
        {
            return _notEqualTo;
        }
    }

    /// <summary>
    /// Gets WFS Version specified.
    /// </summary>
    public string WfsVersion
    {
        get
        {
            return _wfs_version;
        }
    }
}
