/*
 * Plain data holders for a two-level tree. FieldBandDT keeps a list of FieldDT entries, and each
 * FieldDT keeps its own list of BandDT entries. At each level an entry carries a position index,
 * an original name, a modified name and a second modified-name slot.
 */
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI
{
    public class FieldBandDT
    {
        private IList<FieldDT> fieldBandList = new List<FieldDT>();

        public IList<FieldDT> FieldBandList
        {
            get
            {
                return fieldBandList;
            }
            set
            {
                fieldBandList = value;
            }
        }
    }

    public class FieldDT
    {
        public int FieldDTIndex
        {
            get;
            set;
        }
        public string FieldDTName
        {
            get;
            set;
        }
        public string FieldDTModifiedName
        {
            get;
            set;
        }

        public string FieldDTModifiedNameBack
        {
            get;
            set;
        }

        /// <summary>
        /// This is a public field rather than a property, created empty for each instance, so bands
        /// can be appended straight away without a null check.
        /// </summary>
        public IList<BandDT> Bandlist = new List<BandDT>();
    }

    public class BandDT
    {
        public int BandDTIndex
        {
            get;
            set;
        }

        public string BandDTName
        {
            get;
            set;
        }
        public string BandDTModifiedName
        {
            get;
            set;
        }

        public string BandDTModifiedNameBack
        {
            get;
            set;
        }
    }
}
