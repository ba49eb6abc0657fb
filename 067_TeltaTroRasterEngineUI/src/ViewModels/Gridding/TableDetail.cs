/*
 * Plain data holder pairing a table name with its file type and column list; it raises no change
 * notifications.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    public class TableDetail
    {
        private string _tableName;

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        private IList<RasterInterpolationColumn> _columns;

        public IList<RasterInterpolationColumn> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        private RasterInterpolationInputFileType _fileType;


        public RasterInterpolationInputFileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }
        /// <summary>
        /// Leaves every field at its default, so TableName and Columns start as null.
        /// </summary>
        public TableDetail()
        {
        }
        /// <summary>
        /// Stores the given column list reference as is, or null when omitted; the file type
        /// defaults to TELTATRO_TAB.
        /// </summary>
        public TableDetail(string tableName, RasterInterpolationInputFileType fileType = RasterInterpolationInputFileType.TELTATRO_TAB, IList<RasterInterpolationColumn> columnNumber = null)
        {
            _tableName = tableName;
            _columns = columnNumber;
            _fileType = fileType;
        }
    }
}
