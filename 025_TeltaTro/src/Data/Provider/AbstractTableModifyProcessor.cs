using System;

namespace TeltaTro.Data.Provider {

using TeltaTro.Engine;

/// <summary>
/// Provides a skeletal implementation of <see cref="ITableModifyProcessor"/>.  Handles issues common to all TableModifyProcessors
/// such as closure and disposal checking.  To be extended by concrete implementations.
/// </summary>
public abstract class AbstractTableModifyProcessor : ITableModifyProcessor
{
    /// <summary>
    /// Constructor needs to be passed the modify operations the handler supports to make sure
    /// consistency results.
    /// </summary>
    protected AbstractTableModifyProcessor(ModifyOperations modifyOperations)
    {
        // This flag set is the only source for SupportsOperation and CheckOperation, so it fixes
        // for life which operations this processor allows.
        _modifyOperations = modifyOperations;
    }

    #region Abstract methods

    /// <summary>
    /// Called by Close() to do the actual cleanup.
    /// </summary>
    protected abstract void OnClose();

    #endregion // Abstract methods

    #region Virtual methods

    /// <summary>
    /// Inserts a <see cref="IFeature"/> into the table.  Corresponds to an INSERT feature in an SQL DML
    /// statement.
    /// </summary>
    /// <param name="feature">An implementation of a single entity, row, object.</param>
    /// <param name="key">
    /// The primary key of the feature inserted into the table or null if the insert failed.
    /// </param>
    /// <exception cref="TeltaTro.Data.Provider.DataProviderException">If insertion is not supported.</exception>
    public virtual void InsertFeature(IFeature feature, ref IKey key)
    {
        // The check runs first, so an unsupported Insert raises DataProviderException. Only a
        // supported but unoverridden Insert reaches NotImplementedException.
        CheckOperation(ModifyOperations.Insert);

        // Throw NotImplementException by default
        // Derived classes can override the method and provide insertion behavior
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Attempts to insert the specified feature into the processor's underlying table.
    /// </summary>
    public virtual void InsertFeature(IFeature feature)
    {
        // Same order as the keyed overload: the operation check comes before the default throw.
        CheckOperation(ModifyOperations.Insert);

        // Throw NotImplementException by default
        // Derived classes can override the method and provide insertion behavior
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Updates a <see cref="IFeature"/> in the table.  Corresponds to an UPDATE in an SQL DML
    /// statement.
    /// </summary>
    /// <param name="feature">An implementation of a single entity, row, object.</param>
    /// <param name="key">The primary key of the feature updated.</param>
    /// <exception cref="TeltaTro.Data.Provider.DataProviderException">If updating is not supported.</exception>
    public virtual void UpdateFeature(IFeature feature, ref IKey key)
    {
        // Update is checked before the default NotImplementedException.
        CheckOperation(ModifyOperations.Update);

        // Throw NotImplementException by default
        // Derived classes can override the method and provide update behavior
        throw new System.NotImplementedException();
    }

    /// <summary>
    ///  Attempts to update the specified feature, in place, in the underlying table.
    /// </summary>
    public virtual void UpdateFeature(IFeature feature)
    {
        CheckOperation(ModifyOperations.Update);

        // Throw NotImplementException by default
        // Derived classes can override the method and provide update behavior
        throw new System.NotImplementedException();
    }


    /// <summary>
    /// Deletes a <see cref="IFeature"/> from the table.  Corresponds to an DELETE query in an SQL DML
    /// statement.
    /// </summary>
    /// <param name="featureKey">The primary key of the feature to delete from the table.</param>
    /// <exception cref="TeltaTro.Data.Provider.DataProviderException">If the operation is not supported.</exception>
    public virtual void DeleteFeature(IKey featureKey)
    {
        // Deletion is gated here on the Update flag, not on a separate delete flag.
        CheckOperation(ModifyOperations.Update);

        // Throw NotImplementException by default
        // Derived classes can override the method and provide deletion behavior
        throw new System.NotImplementedException();
    }

    #endregion // Virtual methods

    #region Public methods

    /// <summary>
    /// Idempotent, so a second call does nothing and OnClose runs at most once.
    /// </summary>
    public void Close()
    {
        if (_isClosed)
        {
            return;
        }

        // The finally marks the processor closed even if OnClose throws, so a failed close is
        // never retried.
        try
        {
            OnClose();
        }
        finally
        {
            _isClosed = true;
        }
    }

    public bool IsClosed
    {
        get
        {
            return _isClosed;
        }
    }

    #endregion // Public methods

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

    public ModifyOperations ModifyOperations { get { return this._modifyOperations; } }

    protected bool SupportsOperation(ModifyOperations op)
    {
        // All bits of op must be present. For example, with Insert|Update allowed, asking for
        // Insert|Delete returns false.
        return ((this._modifyOperations & op) == op);
    }

    protected void CheckOperation(ModifyOperations op)
    {
        if (!SupportsOperation(op))
        {
            throw new DataProviderException(Session.Current.Resources.GetString(DataProviderMessageKey.UnsupportedTableOperation));
        }
    }

    #endregion // Protected methods

    #region members

    private bool _isClosed;

    private ModifyOperations _modifyOperations;

    #endregion // members
}
}
