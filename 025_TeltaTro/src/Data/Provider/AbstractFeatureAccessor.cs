namespace TeltaTro.Data.Provider {
/// <summary>
/// Provides a skeletal implementation of <see cref="IFeatureAccessor"/>.  Handles common work like
/// close and dispose stuff.  Concrete implementations need to implement <see cref="OnClose"/>.
/// </summary>
public abstract class AbstractFeatureAccessor : IFeatureAccessor
{
    /// <summary>
    /// Provides a mapping from the <see cref="TeltaTro.Data.Provider.IFeatureAccessor"/>
    /// instance columns to the internal columns of the
    /// instance.
    ///</summary>
    public abstract IColumns Columns {get;}

    /// <summary>
    /// Gets the feature instance for the given primary <paramref name="key"/>.
    /// </summary>
    /// <param name="key">Primary key.</param>
    /// <returns>Instance representing the feature for the specified key, or null if not found.</returns>
    public abstract IFeature FetchByKey(IKey key);

    /// <summary>
    /// Called from <see cref="Close"/> to allow derived instance to close underlying resources.
    /// </summary>
    protected abstract void OnClose();

    /// <summary>
    /// Repeated calls are ignored. If OnClose throws, the flag stays false and the next Close
    /// retries.
    /// </summary>
    public void Close()
    {
        if (_closed)
        {
            return;
        }

        OnClose();
        _closed = true;
    }

    /// <summary>
    /// Returns true if <see cref="Close"/> was called.
    /// </summary>
    public bool IsClosed()
    {
        return _closed;
    }

    /// <summary>
    /// Creates an instance.
    /// </summary>
    protected AbstractFeatureAccessor()
    {
    }

    /// <summary>
    /// Starts false and is only ever set to true after OnClose returns.
    /// </summary>
    private bool _closed = false; // true if closed or disposed
}
}
