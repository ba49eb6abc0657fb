using System;
using System.Collections;

namespace TeltaTro.Data.Provider {

using TeltaTro.Geometry;
using TeltaTro.Engine;

/// <summary>
/// Provides a skeletal implementation of <see cref="ICursor"/>.  Handles the basics of dispose
/// and close operations.  Concrete implementations need to provide cleanup. See <see cref="OnClose"/>.
/// </summary>
public abstract class AbstractCursor : ICursor
{
    #region IEnumerator Members

    /// <summary>
    /// Gets the columns of the cursor.
    /// </summary>
    public abstract IColumns Columns { get; }

    /// <summary>
    /// Gets the current feature for the cursor.
    /// </summary>
    public abstract IFeature Current { get; }

    #endregion // IEnumerator Members

    #region IEnumerable Members

    /// <summary>
    /// Close the cursor and release resources.
    /// </summary>
    public void Close()
    {
        // Repeated calls are ignored, so OnClose runs at most once.
        if (_isClosed)
        {
            return;
        }

        // There is no try/finally here. If OnClose throws, the cursor stays open and a later Close
        // calls OnClose again.
        OnClose();
        _isClosed = true;
    }

    #endregion // IEnumerable Members

    /// <summary>
    /// Advances to the next row, if any.
    /// </summary>
    public abstract bool MoveNext();

    #region Abstract

    /// <summary>
    /// Called from <see cref="Close"/> to allow derived instance to do the actual closing and disposing of resources.
    /// </summary>
    protected abstract void OnClose();

    #endregion // Abstract

    protected AbstractCursor()
    {
    }

    #region IEnumerator Members

    /// <summary>
    /// The non-generic Current forwards to the typed one, so both views see the same feature.
    /// </summary>
    object IEnumerator.Current
    {
        get
        {
            return Current;
        }
    }

    /// <summary>
    /// Not supported; always throws <see cref="System.NotSupportedException"/>.
    /// </summary>
    public virtual void Reset()
    {
        // Cursors are forward-only, so enumeration cannot be restarted. Open a new cursor instead.
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Indicates whether this instance has been closed.
    /// </summary>
    public bool IsClosed
    {
        get
        {
            return _isClosed;
        }
        // Lets a derived cursor mark itself closed, for example when its source ends, without
        // running OnClose.
        protected set
        {
            _isClosed = value;
        }
    }

    #endregion // IEnumerator Members

    #region IEnumerable Members

    public virtual IEnumerator GetEnumerator()
    {
        // Returns the cursor itself, not a fresh enumerator, so a second foreach continues from
        // the current position.
        return this;
    }
    #endregion // IEnumerable Members

    #region Protected methods

    /// <summary>
    /// Does nothing, only throws the appropriate exception if this instance is closed. Should be used related to
    /// consumer calls because <see cref="Close"/> could be called externally and the derived
    /// class could have set internal members to null (invalid for calling, but valid for destructor)
    /// </summary>
    /// <exception cref="TeltaTro.Data.Provider.DataProviderException">If this instance is closed.</exception>
    protected virtual void CheckClosed()
    {
        if (IsClosed)
        {
            throw new DataProviderException(Session.Current.Resources.GetString(DataProviderMessageKey.InstanceClosed));
        }
    }
    #endregion // Protected methods

    private bool _isClosed;
}
}
