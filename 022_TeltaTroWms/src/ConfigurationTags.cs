/*
 * Holds element and attribute names for configuration as string constants, so every reader of the
 * configuration spells each name the same way. Being constants, the values are copied into each
 * assembly that uses them when it is built, so changing a value needs those assemblies rebuilt.
 */
namespace TeltaTro.Wms
{
    /// <summary>
    /// Common configuration tags.
    /// </summary>
    struct ConfigurationTags
    {
        public const string Abstract = "Abstract";
        public const string AccessConstraints = "AccessConstraints";
        public const string ConnectionSet = "ConnectionSet";
        public const string DataSourceDefinitionSet = "DataSourceDefinitionSet";
        public const string Fees = "Fees";
        public const string KeywordList = "KeywordList";
        public const string Keyword = "Keyword";
        public const string Name = "Name";
        public const string OnlineResource = "OnlineResource";
        /// <summary>
        /// Unlike most tags here this value is lower-case, and XML names compare with case, so it
        /// must be matched exactly as written.
        /// </summary>
        public const string Queryable = "queryable";
        public const string Service = "Service";
        /// <summary>
        /// The workspace builder writes an element with this same name as a literal rather than
        /// through this constant.
        /// </summary>
        public const string SrsName = "SRSName";
        public const string SrsNameSet = "SRSNameSet";
        public const string Title = "Title";
        public const string WmsConfig = "WmsConfig";
        public const string WmsLayer = "WmsLayer";
        public const string WmsLayerList = "WmsLayerList";
        public const string Format = "Format";
        public const string WmsRasterFormatExcludeSet = "WmsRasterFormatExcludeSet";
        public const string WmsStyle = "WmsStyle";
        public const string WmsStyleSet = "WmsStyleSet";
        /// <summary>
        /// Lower-case like Queryable, and the field name keeps that lower-case spelling too.
        /// </summary>
        public const string type = "type";

        // the following are added in WMS 1.1.1
        public const string ContactInformation = "ContactInformation";
        public const string ContactPersonPrimary = "ContactPersonPrimary";
        public const string ContactPerson = "ContactPerson";
        public const string ContactOrganization = "ContactOrganization";
        public const string ContactPosition = "ContactPosition";
        public const string ContactAddress = "ContactAddress";
        public const string AddressType = "AddressType";
        public const string Address = "Address";
        public const string City = "City";
        public const string StateOrProvince = "StateOrProvince";
        public const string PostCode = "PostCode";
        public const string Country = "Country";
        public const string ContactVoiceTelephone = "ContactVoiceTelephone";
        public const string ContactFacsimileTelephone = "ContactFacsimileTelephone";
        public const string ContactElectronicMailAddress = "ContactElectronicMailAddress";
        // the following are added in WMS 1.3.0
        public const string MinScaleDenominator = "MinScaleDenominator";
        public const string MaxScaleDenominator = "MaxScaleDenominator";
    }
}
