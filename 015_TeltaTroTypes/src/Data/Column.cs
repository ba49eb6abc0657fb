using System;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// One column of an open table, as the table read it from the host (ColumnInfo).
    /// </summary>
    internal class Column : CrossAppDomainObject, IColumn
    {
        internal Column(ITable table)
        {
            Table = table;
        }

        public string Name { get; internal set; }

        public short Num { get; internal set; }

        public ColumnType Type { get; internal set; }

        public int Width { get; internal set; }

        public short DecimalPlaces { get; internal set; }

        public bool Indexed { get; internal set; }

        public bool Editable { get; internal set; }

        public ITable Table { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
