/*
 * Builds the file-format lists offered for opening and saving rasters from the drivers known to
 * RasterDriverUtil. The GetExtensions overloads walk the drivers by index, read each driver's id
 * and capabilities, and keep those that match a driver id, field type or file suffix. The read and
 * write overloads build on these. Read lists gain a merged All Raster Formats entry plus table or
 * text entries, then are sorted by name. Write lists keep only drivers that can create files, drop
 * MI_MRRPNT and append file-type entries after sorting. Every GetExtensions call also refreshes
 * the shared static driver list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Models.Extensions;

namespace TeltaTro.RasterEngine.UI.Models.Extensions
{
    /// <summary>
    /// Class to Manage Raster Extensions
    /// </summary>
    public class RasterExtensionManager
    {
        /// <summary>
        /// Makes the shared driver list non-null before any lookup replaces it.
        /// </summary>
        static RasterExtensionManager()
        {
            _driverList = new List<RasterDriver>();
        }

        /// <summary>
        /// Gets all of the extensions
        /// </summary>
        /// <returns>IList of RasterExtension</returns>
        public static IList<RasterExtension> GetExtensions()
        {
            // Drivers are visited by index from 0 to GetDriverCount() - 1, so entries come out in
            // driver index order and are not sorted here.
            var reList = new RasterExtensionList();
            // Refreshes the static driver cache as a side effect; the entries built below come
            // from the index-based RasterDriverUtil calls, not from that cache.
            _driverList = GetDrivers();
            uint count = RasterDriverUtil.GetDriverCount();
            for (uint i = 0; i < count; i++)
            {
                var driverId = RasterDriverUtil.GetDriverID(i);
                var caps = RasterDriverUtil.GetDriverCapabilities(i);
                reList.Add(new RasterExtension { Name = caps.Name, Suffix = caps.ExtensionList, DriverId = driverId, Capabilities = caps });
            }
            return reList;
        }

        /// <summary>
        /// Gets an extension by driver id
        /// </summary>
        /// <param name="driverId">driver id</param>
        /// <returns>RasterExtension</returns>
        public static IList<RasterExtension> GetExtensions(string driverId)
        {
            var reList = new RasterExtensionList();
            _driverList = GetDrivers();
            uint count = RasterDriverUtil.GetDriverCount();
            for (uint i = 0; i < count; i++)
            {
                var did = RasterDriverUtil.GetDriverID(i);
                // Exact, case-sensitive id comparison; an unknown id gives an empty list, and
                // capabilities are fetched only for matching drivers.
                if (did == driverId)
                {
                    var caps = RasterDriverUtil.GetDriverCapabilities(i);
                    reList.Add(new RasterExtension { Name = caps.Name, Suffix = caps.ExtensionList, DriverId = did, Capabilities = caps });
                }
            }
            return reList;
        }

        /// <summary>
        /// Get Extensions by supported field type.
        /// </summary>
        /// <param name="fieldtype"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetExtensions(RasterFieldType fieldtype)
        {
            var reList = new RasterExtensionList();
            _driverList = GetDrivers();
            uint count = RasterDriverUtil.GetDriverCount();
            for (uint i = 0; i < count; i++)
            {
                var driverId = RasterDriverUtil.GetDriverID(i);
                var caps = RasterDriverUtil.GetDriverCapabilities(i);
                // Field types other than the four handled by SupportsFieldType never match, which
                // gives an empty list.
                if (SupportsFieldType(caps, fieldtype))
                    reList.Add(new RasterExtension { Name = caps.Name, Suffix = caps.ExtensionList, DriverId = driverId, Capabilities = caps });

            }
            return reList;
        }

        /// <summary>
        /// Gets an collection of extensions that support one or more field types.
        /// </summary>
        /// <param name="fieldtypes"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetExtensions(RasterFieldType[] fieldtypes)
        {
            var reList = new RasterExtensionList();
            _driverList = GetDrivers();
            uint count = RasterDriverUtil.GetDriverCount();
            for (uint i = 0; i < count; i++)
            {
                var driverId = RasterDriverUtil.GetDriverID(i);
                var caps = RasterDriverUtil.GetDriverCapabilities(i);
                foreach (var fieldtype in fieldtypes)
                {
                    if (SupportsFieldType(caps, fieldtype))
                    {
                        // Deduplicates by driver name, so a driver that supports two requested
                        // types is listed once; a second driver reporting the same name is also
                        // skipped.
                        if (!reList.Any(v => v.Name == caps.Name))
                            reList.Add(new RasterExtension { Name = caps.Name, Suffix = caps.ExtensionList, DriverId = driverId, Capabilities = caps });
                    }
                }
            }
            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the file extension.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetExtensions(FileExtensions ext)
        {
            var reList = new RasterExtensionList();
            _driverList = GetDrivers();
            uint count = RasterDriverUtil.GetDriverCount();
            for (uint i = 0; i < count; i++)
            {
                var driverId = RasterDriverUtil.GetDriverID(i);
                var caps = RasterDriverUtil.GetDriverCapabilities(i);
                // Suffix lists are semicolon separated with leading dots. The enum name is
                // prefixed with a dot and compared exactly, so FileExtensions.tab matches a list
                // such as .tif;.tab but not .TAB.
                if (caps.ExtensionList.Split(';').Contains("." + ext.ToString()))
                    reList.Add(new RasterExtension { Name = caps.Name, Suffix = caps.ExtensionList, DriverId = driverId, Capabilities = caps });
            }
            return reList;
        }

        /// <summary>
        /// Gets an extension supported by the file extensions.
        /// </summary>
        /// <param name="exts"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetExtensions(FileExtensions[] exts)
        {
            var reList = new RasterExtensionList();
            _driverList = GetDrivers();
            uint count = RasterDriverUtil.GetDriverCount();
            for (uint i = 0; i < count; i++)
            {
                var driverId = RasterDriverUtil.GetDriverID(i);
                var caps = RasterDriverUtil.GetDriverCapabilities(i);
                foreach (var e in exts)
                {
                    // Unlike the field-type array overload, there is no name check here, so a
                    // driver whose list holds two of the requested suffixes is added once per
                    // match.
                    if (caps.ExtensionList.Split(';').Contains("." + e.ToString()))
                        reList.Add(new RasterExtension { Name = caps.Name, Suffix = caps.ExtensionList, DriverId = driverId, Capabilities = caps });
                }
            }
            return reList;
        }

        /// <summary>
        /// Gets all read extensions
        /// </summary>
        /// <returns></returns>
        public static IList<RasterExtension> GetReadExtensions()
        {
            var reList = new RasterExtensionList();
            // The merged entry is built from the driver formats before the table entry is added,
            // so the table suffix appears in it only if some driver lists it.
            IList<RasterExtension> extList = GetExtensions();
            RasterExtension all = CreateReadAllFormatExtenion(extList);

            RasterExtension tab = CreateTabExtenion();
            extList.Add(all);
            extList.Add(tab);

            // Sorting by name places the added entries among the driver formats rather than at
            // either end.
            var ls = extList.OrderBy(v => v.Name);
            reList.AddRange(ls);

            return reList;
        }

        /// <summary>
        /// Gets all read extensions for a field type.
        /// </summary>
        /// <param name="fieldtype"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetReadExtensions(RasterFieldType fieldtype)
        {
            var reList = new RasterExtensionList();
            // Same assembly as the parameterless overload, but starting only from drivers that
            // support the field type.
            IList<RasterExtension> extList = GetExtensions(fieldtype);
            RasterExtension all = CreateReadAllFormatExtenion(extList);

            RasterExtension tab = CreateTabExtenion();
            extList.Add(all);
            extList.Add(tab);

            var ls = extList.OrderBy(v => v.Name);
            reList.AddRange(ls);

            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the field type.
        /// </summary>
        /// <param name="fieldtypes">The field type collection for support.</param>
        /// <returns></returns>
        public static IList<RasterExtension> GetReadExtensions(RasterFieldType[] fieldtypes)
        {
            var reList = new RasterExtensionList();
            IList<RasterExtension> extList = GetExtensions(fieldtypes);
            RasterExtension all = CreateReadAllFormatExtenion(extList);

            RasterExtension tab = CreateTabExtenion();
            extList.Add(all);
            extList.Add(tab);

            var ls = extList.OrderBy(v => v.Name);
            reList.AddRange(ls);

            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the file extensions.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetReadExtensions(FileExtensions ext)
        {
            var reList = new RasterExtensionList();
            IList<RasterExtension> extList = GetExtensions(ext);
            RasterExtension all = CreateReadAllFormatExtenion(extList);

            RasterExtension tab = CreateTabExtenion();
            extList.Add(all);
            extList.Add(tab);

            var ls = extList.OrderBy(v => v.Name);
            reList.AddRange(ls);

            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the file extensions.
        /// </summary>
        /// <param name="exts"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetReadExtensions(FileExtensions[] exts)
        {
            var reList = new RasterExtensionList();
            IList<RasterExtension> extList = GetExtensions(exts);
            RasterExtension all = CreateReadAllFormatExtenion(extList);
            extList.Add(all);
            // Unlike the other read overloads, the table entry is added only when requested, and a
            // text entry can be added as well.
            if (exts.Contains(FileExtensions.tab))
            {
                RasterExtension tab = CreateTabExtenion();
                extList.Add(tab);
            }
            if (exts.Contains(FileExtensions.txt))
            {
                RasterExtension tab = CreateTextExtenion();
                extList.Add(tab);
            }

            var ls = extList.OrderBy(v => v.Name);
            reList.AddRange(ls);

            return reList;
        }

        /// <summary>
        /// Gets all write extensions.
        /// </summary>
        /// <returns></returns>
        public static IList<RasterExtension> GetWriteExtensions()
        {
            IList<RasterExtension> reList = new RasterExtensionList();
            // Only drivers that can create files are kept, sorted by name, and the MI_MRRPNT
            // driver is excluded from each write list.
            foreach (RasterExtension re in GetExtensions().Where(v => v.Capabilities.SupportsCreate).OrderBy(v => v.Name))
            {
                if (re.DriverId != "MI_MRRPNT")
                    reList.Add(re);
            }
            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the field type.
        /// </summary>
        /// <param name="fieldtype"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetWriteExtensions(RasterFieldType fieldtype)
        {
            IList<RasterExtension> reList = new RasterExtensionList();
            foreach (RasterExtension re in GetExtensions(fieldtype).Where(v => v.Capabilities.SupportsCreate).OrderBy(v => v.Name))
            {
                if (re.DriverId != "MI_MRRPNT")
                    reList.Add(re);
            }
            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the field types.
        /// </summary>
        /// <param name="fieldtypes"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetWriteExtensions(RasterFieldType[] fieldtypes)
        {
            IList<RasterExtension> reList = new RasterExtensionList();
            foreach (RasterExtension re in GetExtensions(fieldtypes).Where(v => v.Capabilities.SupportsCreate).OrderBy(v => v.Name))
            {
                if (re.DriverId != "MI_MRRPNT")
                    reList.Add(re);
            }
            return reList;
        }

        /// <summary>
        /// Gets an extensions supported by the file extension.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetWriteExtensions(FileExtensions ext)
        {
            IList<RasterExtension> reList = new RasterExtensionList();
            foreach (RasterExtension re in GetExtensions(ext).Where(v => v.Capabilities.SupportsCreate).OrderBy(v => v.Name))
            {
                if (re.DriverId != "MI_MRRPNT")
                    reList.Add(re);
            }

            // These entries are appended after the sorted driver formats, so they stay at the end
            // regardless of name, and their Capabilities are not set.
            if (ext == FileExtensions.txt)
            {
                RasterExtension tab = CreateTxtExtenion();
                reList.Add(tab);
            }

            if (ext == FileExtensions.xml)
            {
                RasterExtension tab = CreateXMLExtension();
                reList.Add(tab);
            }

            if (ext == FileExtensions.mvr)
            {
                RasterExtension tab = CreateMVRExtension();
                reList.Add(tab);
            }
            return reList;
        }

        private static RasterExtension CreateMVRExtension()
        {
            // Lists both .mvr and .xml suffixes for the virtual raster format.
            return new RasterExtension { Name = "TeltaTro Virtual Raster", Suffix = ".mvr;.xml", DriverId = "MI_MVR" };
        }

        /// <summary>
        /// Gets an extensions supported by the file extensions.
        /// </summary>
        /// <param name="exts"></param>
        /// <returns></returns>
        public static IList<RasterExtension> GetWriteExtensions(params FileExtensions[] exts)
        {
            IList<RasterExtension> reList = new RasterExtensionList();
            foreach (RasterExtension re in GetExtensions(exts).Where(v => v.Capabilities.SupportsCreate).OrderBy(v => v.Name))
            {
                if (re.DriverId != "MI_MRRPNT")
                    reList.Add(re);
            }
            // Extra entries are appended after the sorted drivers in a fixed order (table, text,
            // WCF, XML, virtual raster), one for each requested kind; an mvr request adds an entry
            // that also lists .xml.
            if (exts.Contains(FileExtensions.tab))
            {
                RasterExtension tab = CreateTabExtenion();
                reList.Add(tab);
            }
            if (exts.Contains(FileExtensions.txt))
            {
                RasterExtension tab = CreateTxtExtenion();
                reList.Add(tab);
            }
            if (exts.Contains(FileExtensions.wcf))
            {
                RasterExtension tab = CreateWCFExtenion();
                reList.Add(tab);
            }
            if (exts.Contains(FileExtensions.xml))
            {
                RasterExtension tab = CreateXMLExtension();
                reList.Add(tab);
            }
            if (exts.Contains(FileExtensions.mvr))
            {
                RasterExtension tab = CreateMVRExtension();
                reList.Add(tab);
            }
            return reList;
        }

        #region Create Options

        /// <summary>
        /// Collects the distinct suffixes across the given entries and joins them, sorted, with
        /// semicolons; inputs .tif;.tiff and .tif;.img give .img;.tif;.tiff, and an empty input
        /// gives an empty Suffix.
        /// </summary>
        private static RasterExtension CreateReadAllFormatExtenion(IList<RasterExtension> list)
        {
            RasterExtension all = new RasterExtension();
            all.Name = "All Raster Formats";
            string suffixes = string.Empty;
            List<string> lsSuffixs = new List<string>();
            foreach (RasterExtension ext in list)
            {
                string[] suffixarray = ext.Suffix.Split(';');
                foreach (string s in suffixarray)
                {
                    // The first suffix enters through the count check and the Contains test then
                    // skips it, so each suffix is stored once.
                    if (lsSuffixs.Count == 0)
                        lsSuffixs.Add(s);
                    if (!lsSuffixs.Contains(s))
                        lsSuffixs.Add(s);
                }
            }
            foreach (string s in lsSuffixs.OrderBy(v => v))
            {
                // Builds the joined string without a leading separator.
                if (string.IsNullOrEmpty(suffixes))
                    suffixes = s;
                else
                    suffixes += ";" + s;
            }
            all.Suffix = suffixes;
            // The merged entry gets an empty DriverId rather than any one driver's id.
            all.DriverId = String.Empty;
            return all;
        }

        private static RasterExtension CreateTabExtenion()
        {
            return new RasterExtension { Name = "TeltaTro Table", Suffix = ".tab", DriverId = "tab" };
        }

        private static RasterExtension CreateWCFExtenion()
        {
            return new RasterExtension { Name = "WCF File", Suffix = ".wcf", DriverId = "wcf" };
        }

        private static RasterExtension CreateTextExtenion()
        {
            return new RasterExtension { Name = "Text File", Suffix = ".txt", DriverId = "txt" };
        }

        private static RasterExtension CreateXMLExtension()
        {
            return new RasterExtension { Name = "XML File", Suffix = ".xml", DriverId = "xml" };
        }

        /// <summary>
        /// Maps each of four field types to its capability flag; any other value returns false.
        /// </summary>
        internal static bool SupportsFieldType(IRasterCapabilities caps, RasterFieldType fieldtype)
        {
            switch (fieldtype)
            {
                case RasterFieldType.Classified:
                    return caps.SupportsClassifiedField;
                case RasterFieldType.Continuous:
                    return caps.SupportsContinuousField;
                case RasterFieldType.ImagePalette:
                    return caps.SupportsImagePaletteField;
                case RasterFieldType.Imagery:
                    return caps.SupportsImageField;
            }
            return false;
        }

        /// <summary>
        /// Used by the write overloads; the read overload for an array of file types builds its
        /// text entry through CreateTextExtenion, which gives the same name, suffix and id.
        /// </summary>
        private static RasterExtension CreateTxtExtenion()
        {
            return new RasterExtension { Name = "Text File", Suffix = ".txt", DriverId = "txt" };
        }

        /// <summary>
        /// Shared across calls; it starts as an empty list and is replaced by GetDrivers on every
        /// GetExtensions call.
        /// </summary>
        private static IList<RasterDriver> _driverList;

        public static IList<RasterDriver> GetDrivers()
        {
            // Stores the driver collection from RasterDriverUtil in the static field and returns
            // that same reference.
            _driverList = RasterDriverUtil.Drivers;
            return _driverList;
        }
        #endregion Create Options
    }
}
