using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// The column layout of a field's classification table.
    /// </summary>
    public class ClassTableInfo
    {
        public IList<ClassTableField> Fields { get; private set; }

        internal ClassTableInfo(ClassTableInfoInternal info)
        {
            Fields = new List<ClassTableField>();
            int size = Marshal.SizeOf(typeof(ClassTableFieldInternal));
            for (int i = 0; i < info.nFieldCount; i++)
            {
                var field = (ClassTableFieldInternal)Marshal.PtrToStructure(IntPtr.Add(info.pFields, i * size), typeof(ClassTableFieldInternal));
                Fields.Add(new ClassTableField(field.sName, field.nType, field.nDataType));
            }
        }
    }

    /// <summary>
    /// One row of a classification table, one value per table field.
    /// </summary>
    public class ClassTableRecord
    {
        public IList<object> RecordFields { get; private set; }

        internal ClassTableRecord(IList<object> recordFields)
        {
            RecordFields = recordFields;
        }
    }

    /// <summary>
    /// The classification table of one field of an open dataset. The rows are read on first use.
    /// </summary>
    public class ClassTable
    {
        private readonly uint _datasetHandle;
        private readonly uint _fieldIndex;
        private List<ClassTableRecord> _records;

        public ClassTableInfo Info { get; private set; }

        internal ClassTable(uint datasetHandle, uint fieldIndex, ClassTableInfo info)
        {
            _datasetHandle = datasetHandle;
            _fieldIndex = fieldIndex;
            Info = info;
        }

        public IList<ClassTableRecord> TableRecords
        {
            get
            {
                if (_records == null)
                {
                    uint recordCount;
                    MIRasterError.VerifyRetValue(NativeMethods.MIR_ClassTableGetRecordCount(_datasetHandle, _fieldIndex, out recordCount));
                    var records = new List<ClassTableRecord>((int)recordCount);
                    for (uint record = 0; record < recordCount; record++)
                    {
                        var values = new List<object>(Info.Fields.Count);
                        for (uint tableField = 0; tableField < Info.Fields.Count; tableField++)
                        {
                            object value;
                            MIRasterError.VerifyRetValue(NativeMethods.MIR_ClassTableGetRecord(_datasetHandle, _fieldIndex, tableField, record, out value));
                            values.Add(value);
                        }
                        records.Add(new ClassTableRecord(values));
                    }
                    _records = records;
                }
                return _records.AsReadOnly();
            }
        }
    }
}
