/*
 * Table collection that raises property-change notifications and finds tables by position, alias,
 * table id or path, besides plain enumeration.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface ITables : IEnumerable<ITable>, INotifyPropertyChanged
    {
        ITable this[int index] { get; }
        ITable this[string alias] { get; }
        int IndexOf(ITable item);
        int Count { get; }
        bool Contains(ITable item);
        void CopyTo(ITable[] array, int arrayIndex);
        ITable FromId(int tableId);
        ITable GetByPath(string path);
    }
}
