/*
 * Holds a fixed description of one table field: its name, its field type and its band data type,
 * all set once in the constructor.
 */
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    public class ClassTableField
    {
        public ClassTableField(string name, TableFieldType fieldType, RasterBandDataType dataType)
        {
            Name = name;
            FieldType = fieldType;
            DataType = dataType;
        }

        public string Name { get; private set; }
        public TableFieldType FieldType { get; private set; }
        public RasterBandDataType DataType { get; private set; }

    }
}
