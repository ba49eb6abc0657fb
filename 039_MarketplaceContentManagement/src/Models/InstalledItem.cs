using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MarketplaceContentManagement.Models
{
    ///<summary>
    ///A data contract of information regarding installed or attempted to install product(s).
    ///</summary>
    [DataContract]
    public class InstalledItems
    {
        ///<summary>
        ///User account identifier
        ///</summary>
        [DataMember(Name = "user_id", IsRequired = true)]
        public string UserId { get; set; }

        ///<summary>
        ///Pro version
        ///</summary>
        [DataMember(Name = "mipro_version", IsRequired = true)]
        public string MiProVersion { get; set; }

        ///<summary>
        ///Identifies the machine.
        ///</summary>
        [DataMember(Name = "machine_name", IsRequired = true)]
        public string MachineName { get; set; } = Environment.MachineName;

        ///<summary>
        ///Installed products
        ///</summary>
        [DataMember(Name = "product_version_info", IsRequired = true)]
        public List<InstalledItem> ProductVersionInfo { get; set; } = new List<InstalledItem>();
    }

    /// <summary>
    /// Installed product information
    /// </summary>
    [DataContract]
    public class InstalledItem
    {
        /// <summary>
        /// Unique identifier of a product
        /// </summary>
        [DataMember(Name = "product_id", IsRequired = true)]
        public string ProductId { get; set; }

        /// <summary>
        /// Product version
        /// </summary>
        [DataMember(Name = "version", IsRequired = true)]
        public string ProductVersion { get; set; }
    }
}
