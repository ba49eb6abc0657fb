namespace TeltaTro.StringResources.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///  Returns the text A table with the name &apos;{0}&apos; was not found. Use TableExists to check for the existing of the table prior to trying to access it..
        /// </summary>
        public static string S_MI_3152 {
            get {
                return ResourceManager.GetString("S_MI_3152", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Table name &apos;{0}&apos; matches a folder name. Tables can&apos;t have the same name as a folder..
        /// </summary>
        public static string S_MI_3153 {
            get {
                return ResourceManager.GetString("S_MI_3153", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service workspace is not available for the operation ({0})..
        /// </summary>
        public static string S_MI_3154 {
            get {
                return ResourceManager.GetString("S_MI_3154", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service workspace is in read-only mode and the user attempted illegal operation ({0}) for the read-only mode (e.g. dataset insert)..
        /// </summary>
        public static string S_MI_3155 {
            get {
                return ResourceManager.GetString("S_MI_3155", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Dataset has no data..
        /// </summary>
        public static string S_MI_3156 {
            get {
                return ResourceManager.GetString("S_MI_3156", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text the table is pack requiring and is not locked while trying to call method &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3157 {
            get {
                return ResourceManager.GetString("S_MI_3157", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text &apos;{0}&apos; Parameter should be {1}..
        /// </summary>
        public static string S_MI_3158 {
            get {
                return ResourceManager.GetString("S_MI_3158", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text One or more update records failed to update. See the individual records&apos; status fileds for details..
        /// </summary>
        public static string S_MI_3159 {
            get {
                return ResourceManager.GetString("S_MI_3159", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text START, SWITCH_THEME,CLOSE_TABLE or DELETE_TABLE..
        /// </summary>
        public static string S_MI_316 {
            get {
                return ResourceManager.GetString("S_MI_316", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The table is already locked for edit..
        /// </summary>
        public static string S_MI_3160 {
            get {
                return ResourceManager.GetString("S_MI_3160", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The range index is invalid for current frame..
        /// </summary>
        public static string S_MI_3161 {
            get {
                return ResourceManager.GetString("S_MI_3161", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Some hot links failed, check status codes..
        /// </summary>
        public static string S_MI_3162 {
            get {
                return ResourceManager.GetString("S_MI_3162", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Object id mismatch. The object was not found in the object pool..
        /// </summary>
        public static string S_MI_3168 {
            get {
                return ResourceManager.GetString("S_MI_3168", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot add a record not in the table to the edit list..
        /// </summary>
        public static string S_MI_3169 {
            get {
                return ResourceManager.GetString("S_MI_3169", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text PLACE or IMAGE..
        /// </summary>
        public static string S_MI_317 {
            get {
                return ResourceManager.GetString("S_MI_317", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text This operation cannot be applied to a geometry collection..
        /// </summary>
        public static string S_MI_3170 {
            get {
                return ResourceManager.GetString("S_MI_3170", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text A table with the name &apos;{0}&apos; already exists..
        /// </summary>
        public static string S_MI_3171 {
            get {
                return ResourceManager.GetString("S_MI_3171", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot create a new table in a read-only workspace..
        /// </summary>
        public static string S_MI_3172 {
            get {
                return ResourceManager.GetString("S_MI_3172", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text URL parameter is not defined in Service Workspace Manager configuration file..
        /// </summary>
        public static string S_MI_3173 {
            get {
                return ResourceManager.GetString("S_MI_3173", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The query to the service workspace failed..
        /// </summary>
        public static string S_MI_3174 {
            get {
                return ResourceManager.GetString("S_MI_3174", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to create a new instance of the requested connection helper type.{0}.  This most likely means the override dll is not in the correct location or properly implements the interface or it can not be found.  Please check the template for the correct path and interface..
        /// </summary>
        public static string S_MI_3175 {
            get {
                return ResourceManager.GetString("S_MI_3175", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Connection Timeout must be a positive value, use -1 to let user wait forever or zero to avoid waiting. Otherwise value must be positive..
        /// </summary>
        public static string S_MI_3176 {
            get {
                return ResourceManager.GetString("S_MI_3176", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to load the specified connection helper dll. Please check the plugin file name if one is specified..
        /// </summary>
        public static string S_MI_3177 {
            get {
                return ResourceManager.GetString("S_MI_3177", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Connection helper&apos;s GetInstance returned null. If a plugin was loaded likely the issue is that {0} does not inherit from RestServiceConnHelperPlugin or is not found. The RestServiceConnHelperPlugin is in the TeltaTro.ServiceWorkspace.Manager .NET dll. Check the plugin file name in the configuration file to verify the names are one in the same..
        /// </summary>
        public static string S_MI_3178 {
            get {
                return ResourceManager.GetString("S_MI_3178", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Issue retrieving REST service capabilities.  The underlying connection helper threw an unhandled exception. {0}.{1}.  HTTP status code is: {2}.{3}.  Response header fields include:{4}.  Cache Policy is: {5}.  Response Uri is: {6}.  Response data stream size is: {7}.  Any response text is: {8}..
        /// </summary>
        public static string S_MI_3179 {
            get {
                return ResourceManager.GetString("S_MI_3179", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The table has a named index conflict with RDBMS &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_318 {
            get {
                return ResourceManager.GetString("S_MI_318", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not create the service capabilities dataset instance..
        /// </summary>
        public static string S_MI_3181 {
            get {
                return ResourceManager.GetString("S_MI_3181", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to parse response from the service. As a result service capabilities could not be determined..
        /// </summary>
        public static string S_MI_3183 {
            get {
                return ResourceManager.GetString("S_MI_3183", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Error occurred in the Open method..
        /// </summary>
        public static string S_MI_3184 {
            get {
                return ResourceManager.GetString("S_MI_3184", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Null address not permitted..
        /// </summary>
        public static string S_MI_3185 {
            get {
                return ResourceManager.GetString("S_MI_3185", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text No results from REST service for given address..
        /// </summary>
        public static string S_MI_3186 {
            get {
                return ResourceManager.GetString("S_MI_3186", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Row lock aborted. Updates to the Row were aborted due to a conflict..
        /// </summary>
        public static string S_MI_3187 {
            get {
                return ResourceManager.GetString("S_MI_3187", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text CreateCoordSys failed during dataset initialization..
        /// </summary>
        public static string S_MI_3188 {
            get {
                return ResourceManager.GetString("S_MI_3188", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to update the dataset definition..
        /// </summary>
        public static string S_MI_3189 {
            get {
                return ResourceManager.GetString("S_MI_3189", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Table is marked for deletion..
        /// </summary>
        public static string S_MI_319 {
            get {
                return ResourceManager.GetString("S_MI_319", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Invalid workspace base directory for ODBC, directory does not exist..
        /// </summary>
        public static string S_MI_3190 {
            get {
                return ResourceManager.GetString("S_MI_3190", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The service workspace could not be created..
        /// </summary>
        public static string S_MI_3191 {
            get {
                return ResourceManager.GetString("S_MI_3191", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Error from third party geocoder;  most likely the geocoder network service is unavailable. Original message: &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3192 {
            get {
                return ResourceManager.GetString("S_MI_3192", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unjoining of tables is not supported in service workspace..
        /// </summary>
        public static string S_MI_3193 {
            get {
                return ResourceManager.GetString("S_MI_3193", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot unsave a TAB table..
        /// </summary>
        public static string S_MI_3194 {
            get {
                return ResourceManager.GetString("S_MI_3194", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot unsave a query table..
        /// </summary>
        public static string S_MI_3195 {
            get {
                return ResourceManager.GetString("S_MI_3195", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text An unknown user friendly name was parsed by the service to workspace or tbh name, stopping..
        /// </summary>
        public static string S_MI_3196 {
            get {
                return ResourceManager.GetString("S_MI_3196", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The lookup table must be one of the service workspace registered tables, stopping..
        /// </summary>
        public static string S_MI_3197 {
            get {
                return ResourceManager.GetString("S_MI_3197", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Too many results from the service, sample results output..
        /// </summary>
        public static string S_MI_3198 {
            get {
                return ResourceManager.GetString("S_MI_3198", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The last snap normalization not updated correctly in the originating workspace..
        /// </summary>
        public static string S_MI_3199 {
            get {
                return ResourceManager.GetString("S_MI_3199", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text NORMAL , VIEW , NEW , PERSIST , SUBSET or MAGIC..
        /// </summary>
        public static string S_MI_320 {
            get {
                return ResourceManager.GetString("S_MI_320", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text NOT_FOUND , REDIRECT , CALLBACK or SAME_NAME..
        /// </summary>
        public static string S_MI_321 {
            get {
                return ResourceManager.GetString("S_MI_321", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service timed out talking to odbc driver..
        /// </summary>
        public static string S_MI_3210 {
            get {
                return ResourceManager.GetString("S_MI_3210", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The service returned a null response for http response..
        /// </summary>
        public static string S_MI_3211 {
            get {
                return ResourceManager.GetString("S_MI_3211", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The service timed out opening an ODBC connection; check database connection string..
        /// </summary>
        public static string S_MI_3212 {
            get {
                return ResourceManager.GetString("S_MI_3212", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text &apos;{0}&apos; unexpected {1}..
        /// </summary>
        public static string S_MI_3213 {
            get {
                return ResourceManager.GetString("S_MI_3213", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Dynamic Data Exchange (DDE) work space not supported in service execution mode..
        /// </summary>
        public static string S_MI_3214 {
            get {
                return ResourceManager.GetString("S_MI_3214", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text connection supplied (if any) is not a ODBC connection..
        /// </summary>
        public static string S_MI_3215 {
            get {
                return ResourceManager.GetString("S_MI_3215", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text connection supplied (if any) is not a Teltatro service connection..
        /// </summary>
        public static string S_MI_3216 {
            get {
                return ResourceManager.GetString("S_MI_3216", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Login error. Please check credentials..
        /// </summary>
        public static string S_MI_3217 {
            get {
                return ResourceManager.GetString("S_MI_3217", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Open table error, the service workspace table structure may have changed services. Check service definition and update tbh or workspace file, if necessary..
        /// </summary>
        public static string S_MI_3218 {
            get {
                return ResourceManager.GetString("S_MI_3218", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Table not found. Metadata for the connection  might be be out of date. Use the TeltaTro.Data.Connection.Refresh method to update metadata. If this still does not work check schema privileges. Depending upon your ODBC connection, you need either read or write privileges to the target schema or database..
        /// </summary>
        public static string S_MI_3219 {
            get {
                return ResourceManager.GetString("S_MI_3219", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text URL , TABLE_DESCRIPTION , ADDRESS_FORMAT , RESULT_SCHEMA , DATA_SOURCE_CAPABILITIES , FEATURE_CAPABILITIES , QUERY_DESCRIPTION , SERVICE_CAPABILITIES , POLYGON_GEOMETRY_DESC , COORD_SYS , CONN_HELPER_PLUGIN , PROXY_USER , PROXY_PWD or BOUNDING_RECT. ( and IS_CASE_SENSITIVE_NAMEIS optional ).
        /// </summary>
        public static string S_MI_322 {
            get {
                return ResourceManager.GetString("S_MI_322", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to initialize database (ODBC) connection. Service workspaces make use of direct connect for SQLBrowseConnect..
        /// </summary>
        public static string S_MI_3220 {
            get {
                return ResourceManager.GetString("S_MI_3220", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The url schema is of an unrecognized form..
        /// </summary>
        public static string S_MI_3221 {
            get {
                return ResourceManager.GetString("S_MI_3221", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unexpected error parsing the service URL..
        /// </summary>
        public static string S_MI_3222 {
            get {
                return ResourceManager.GetString("S_MI_3222", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The length of the spatial column must be non-zero..
        /// </summary>
        public static string S_MI_3223 {
            get {
                return ResourceManager.GetString("S_MI_3223", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Thematic theme not supported on this service..
        /// </summary>
        public static string S_MI_3224 {
            get {
                return ResourceManager.GetString("S_MI_3224", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Thematic theme not supported on strings..
        /// </summary>
        public static string S_MI_3225 {
            get {
                return ResourceManager.GetString("S_MI_3225", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Geo feature type is not available due to a bad conversion from ODBC return type..
        /// </summary>
        public static string S_MI_3226 {
            get {
                return ResourceManager.GetString("S_MI_3226", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Failed to parse SRID from BINARY_WKT_DESCRIPTION.
        /// </summary>
        public static string S_MI_3227 {
            get {
                return ResourceManager.GetString("S_MI_3227", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The number of decimals for this column exceeds the maximum. This column will be reset to text..
        /// </summary>
        public static string S_MI_3228 {
            get {
                return ResourceManager.GetString("S_MI_3228", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The width property for this column exceeds the maximum. This column will be reset to text..
        /// </summary>
        public static string S_MI_3229 {
            get {
                return ResourceManager.GetString("S_MI_3229", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text STRING , CHAR , INTEGER , DATETIME or FLOAT..
        /// </summary>
        public static string S_MI_323 {
            get {
                return ResourceManager.GetString("S_MI_323", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The column type for this column is currently not handled resetting it to a string type..
        /// </summary>
        public static string S_MI_3230 {
            get {
                return ResourceManager.GetString("S_MI_3230", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Error occurred during Parsing.
        /// </summary>
        public static string S_MI_3231 {
            get {
                return ResourceManager.GetString("S_MI_3231", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The URL parameter is malformed. Please see the documentation for the correct format..
        /// </summary>
        public static string S_MI_3232 {
            get {
                return ResourceManager.GetString("S_MI_3232", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text An unknown statement type was parsed by the service, stopping..
        /// </summary>
        public static string S_MI_3233 {
            get {
                return ResourceManager.GetString("S_MI_3233", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The driver you are using does not report column lengths and is supplying an unreasonably small value for a column width, deferring to geometry column for service column lengths..
        /// </summary>
        public static string S_MI_3234 {
            get {
                return ResourceManager.GetString("S_MI_3234", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text TeltaTro only accepts &quot;IN (&quot; to determine if a hot-linked column has stored values or expressions. An error of &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3235 {
            get {
                return ResourceManager.GetString("S_MI_3235", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Error parsing the stored attributes of hot-linked column. TeltaTro requires &quot;IN (&apos;value&apos;) or IN &apos;expression&apos;&quot; format. An error of &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3236 {
            get {
                return ResourceManager.GetString("S_MI_3236", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Thematic theme not supported on geometry column for services..
        /// </summary>
        public static string S_MI_3237 {
            get {
                return ResourceManager.GetString("S_MI_3237", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Nullable not updated, column name has whitespace, attempted to create query..
        /// </summary>
        public static string S_MI_3238 {
            get {
                return ResourceManager.GetString("S_MI_3238", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Inactive service workspace return type&apos;{0} case encountered the ODBC parser..
        /// </summary>
        public static string S_MI_3239 {
            get {
                return ResourceManager.GetString("S_MI_3239", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text CALLBACK , REDIRECT , NOT_FOUND , DOWNLOAD_CACHE , DOWNLOAD_ONLY , DOWNLOAD_ONLY_ASYNC , DOWNLOAD_ONLY_CAPTURE_IMAGE or MARS..
        /// </summary>
        public static string S_MI_324 {
            get {
                return ResourceManager.GetString("S_MI_324", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot create table. Table name conflicts with internal table names..
        /// </summary>
        public static string S_MI_3240 {
            get {
                return ResourceManager.GetString("S_MI_3240", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to construct operations with the column names provided..
        /// </summary>
        public static string S_MI_3241 {
            get {
                return ResourceManager.GetString("S_MI_3241", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Thematic numerical ranges not initialized properly..
        /// </summary>
        public static string S_MI_3242 {
            get {
                return ResourceManager.GetString("S_MI_3242", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Invalid thematic theme type..
        /// </summary>
        public static string S_MI_3243 {
            get {
                return ResourceManager.GetString("S_MI_3243", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unknown line geometry operation..
        /// </summary>
        public static string S_MI_3244 {
            get {
                return ResourceManager.GetString("S_MI_3244", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Columnname unacceptable..
        /// </summary>
        public static string S_MI_3245 {
            get {
                return ResourceManager.GetString("S_MI_3245", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Table name not unique, could not find a unique name to fit..
        /// </summary>
        public static string S_MI_3246 {
            get {
                return ResourceManager.GetString("S_MI_3246", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Encountered a malformed attribute in a geometry validity status code..
        /// </summary>
        public static string S_MI_3247 {
            get {
                return ResourceManager.GetString("S_MI_3247", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Requested table does not exist..
        /// </summary>
        public static string S_MI_3248 {
            get {
                return ResourceManager.GetString("S_MI_3248", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to locate valid geometry column in Service workspace..
        /// </summary>
        public static string S_MI_3249 {
            get {
                return ResourceManager.GetString("S_MI_3249", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text LINE , ROUNDED_LINE , POLYGON or TPOLYGON..
        /// </summary>
        public static string S_MI_325 {
            get {
                return ResourceManager.GetString("S_MI_325", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to locate geometry column in Service workspace..
        /// </summary>
        public static string S_MI_3250 {
            get {
                return ResourceManager.GetString("S_MI_3250", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Query failed..
        /// </summary>
        public static string S_MI_3251 {
            get {
                return ResourceManager.GetString("S_MI_3251", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service workspace does not support this operation..
        /// </summary>
        public static string S_MI_3252 {
            get {
                return ResourceManager.GetString("S_MI_3252", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text This server forbids the determination of this web URL&apos;s file size..
        /// </summary>
        public static string S_MI_3253 {
            get {
                return ResourceManager.GetString("S_MI_3253", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Failed trying to determine URL&apos;s file size..
        /// </summary>
        public static string S_MI_3254 {
            get {
                return ResourceManager.GetString("S_MI_3254", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Proxy username and password could not be set..
        /// </summary>
        public static string S_MI_3255 {
            get {
                return ResourceManager.GetString("S_MI_3255", resourceCulture);
            }
        }
        
        public static string S_MI_326 {
            get {
                return ResourceManager.GetString("S_MI_326", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to retrieve OpenSearch service capabilities.  TeltaTro Server v&apos;{0}&apos; does not return service capabilities for OpenSearch Services..
        /// </summary>
        public static string S_MI_3260 {
            get {
                return ResourceManager.GetString("S_MI_3260", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Baidu Maps are deprecated..
        /// </summary>
        public static string S_MI_3261 {
            get {
                return ResourceManager.GetString("S_MI_3261", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Baidu Maps are not currently supported..
        /// </summary>
        public static string S_MI_3262 {
            get {
                return ResourceManager.GetString("S_MI_3262", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service key must be the service database name..
        /// </summary>
        public static string S_MI_3263 {
            get {
                return ResourceManager.GetString("S_MI_3263", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Dataset envelope could not be determined..
        /// </summary>
        public static string S_MI_3264 {
            get {
                return ResourceManager.GetString("S_MI_3264", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text NONE , FALLBACK , ON_DEMAND or USER_DEFINED..
        /// </summary>
        public static string S_MI_3265 {
            get {
                return ResourceManager.GetString("S_MI_3265", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot determine workspace base directory, Open service workspace functionality only validates formatting at Open.  The driver will fail on bad connections during the CONNECT method..
        /// </summary>
        public static string S_MI_3266 {
            get {
                return ResourceManager.GetString("S_MI_3266", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text POINT , ARC or PLACE..
        /// </summary>
        public static string S_MI_3267 {
            get {
                return ResourceManager.GetString("S_MI_3267", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to interpret the OpenSearch atom feed response..
        /// </summary>
        public static string S_MI_3268 {
            get {
                return ResourceManager.GetString("S_MI_3268", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text FAILED , SUCCESSFUL , NO_EXPENSE_FOUND or NO_RESPONSE..
        /// </summary>
        public static string S_MI_3269 {
            get {
                return ResourceManager.GetString("S_MI_3269", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text LOCAL , SERVICE or HOST..
        /// </summary>
        public static string S_MI_327 {
            get {
                return ResourceManager.GetString("S_MI_327", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text No exposed service table..
        /// </summary>
        public static string S_MI_3270 {
            get {
                return ResourceManager.GetString("S_MI_3270", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not assign and static current unit, safely deferring to identity matrix..
        /// </summary>
        public static string S_MI_3271 {
            get {
                return ResourceManager.GetString("S_MI_3271", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not assign and static latitude, safely deferring to identity matrix..
        /// </summary>
        public static string S_MI_3272 {
            get {
                return ResourceManager.GetString("S_MI_3272", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not assign and static longitude, safely deferring to identity matrix..
        /// </summary>
        public static string S_MI_3273 {
            get {
                return ResourceManager.GetString("S_MI_3273", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Internet connection speed not set for tbh encounter, defaulting to unknown..
        /// </summary>
        public static string S_MI_3274 {
            get {
                return ResourceManager.GetString("S_MI_3274", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text OpenSearch v1.1 requests are not supported at this time..
        /// </summary>
        public static string S_MI_3275 {
            get {
                return ResourceManager.GetString("S_MI_3275", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Internet connection speed not set for service capabilities encounter, defaulting to middle..
        /// </summary>
        public static string S_MI_3276 {
            get {
                return ResourceManager.GetString("S_MI_3276", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Duplicate results from the service, sample results output..
        /// </summary>
        public static string S_MI_3277 {
            get {
                return ResourceManager.GetString("S_MI_3277", resourceCulture);
            }
        }
        
        public static string S_MI_3278 {
            get {
                return ResourceManager.GetString("S_MI_3278", resourceCulture);
            }
        }
        
        public static string S_MI_3279 {
            get {
                return ResourceManager.GetString("S_MI_3279", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text DUMMY , SUPER_LOCAL , SORT , SEARCH , LOOP_JOIN , GEOMETRY , OBJECT , OBJECT_HISTOGRAM , OBJECT_DIGITAL_ELEVATION_RENDER , OBJECT_DIGITAL_ELEVATION_MODEL , OBJECT_GVMS , OBJECT_GVMS_ANIMATION_TIME , OBJECT_GVMS_ANIMATION_NEXT_FRAME , OBJECT_GVMS_ANIMATION_PREV_FRAME , OBJECT_RANGE_MAPPING_TABLE , OBJECT_FEATURE_STYLES , IDENTITY , CHANGE_BROWSE , SQL_SORT , SQL_TABLE , SQL_SPACE , QUERY , QUERY_INDICES , QUERY_CREATE_INDEX , UNIQUE_INDEX , LAYER , JOIN , PREFERS_FILERANGE , ADVISES_DIRTY , ADVISES_SAVED_NEW , ADVISES_CLOSED , ADVISES_INVALIDATED , ADVISES_CHANGED , ADVISES_CHANGED_ERROR , ADVISES_WILLCHANGE_ERROR , LEGACY_LAYER , LEGACY_LAYER_LABEL , LEGACY_LAYER_MDAP , LEGACY_LAYER_MDA , LEGACY_LAYER_MDA_EXPORT or LEGACY_LAYER_MDA_ARCHIVE.
        /// </summary>
        public static string S_MI_328 {
            get {
                return ResourceManager.GetString("S_MI_328", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to construct response.  Null response in underlying driver http response..
        /// </summary>
        public static string S_MI_3280 {
            get {
                return ResourceManager.GetString("S_MI_3280", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Inactive DependentStyle case encountered in OpenSearch URL parser..
        /// </summary>
        public static string S_MI_3281 {
            get {
                return ResourceManager.GetString("S_MI_3281", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unknown response type..
        /// </summary>
        public static string S_MI_3282 {
            get {
                return ResourceManager.GetString("S_MI_3282", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not determine the  number of rows parameter..
        /// </summary>
        public static string S_MI_3283 {
            get {
                return ResourceManager.GetString("S_MI_3283", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The number of columns parameter could not be determined..
        /// </summary>
        public static string S_MI_3284 {
            get {
                return ResourceManager.GetString("S_MI_3284", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Number of parameters received does not match the number of tokens that need to be filled..
        /// </summary>
        public static string S_MI_3285 {
            get {
                return ResourceManager.GetString("S_MI_3285", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unsupported generated URL, make sure you are generating URL relative to _RESPONSE_, {} , _ENTRY_, {} . Returned token was &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3286 {
            get {
                return ResourceManager.GetString("S_MI_3286", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Values parsed during process but null at the end, could not construct dataset..
        /// </summary>
        public static string S_MI_3287 {
            get {
                return ResourceManager.GetString("S_MI_3287", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text OpenSearch Parameterized Url was not in the correct format, must be the query has to be named geographyQuery and/or startPlace and endPlace..
        /// </summary>
        public static string S_MI_3288 {
            get {
                return ResourceManager.GetString("S_MI_3288", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Error trying to parse Parameterized URL, missing closing brackets, opening and or closing brackets are null..
        /// </summary>
        public static string S_MI_3289 {
            get {
                return ResourceManager.GetString("S_MI_3289", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text INVALID , DIRTY , CURRENT , NEW , DELETED , REJECT , NEW_BUT_DELETED or REJECT_DIRTY.
        /// </summary>
        public static string S_MI_329 {
            get {
                return ResourceManager.GetString("S_MI_329", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Server version &apos;{0}&apos; does not support &apos;{1}&apos; and hence fallback capabilities will be used..
        /// </summary>
        public static string S_MI_3290 {
            get {
                return ResourceManager.GetString("S_MI_3290", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The server did not return a USER_MESSAGE_LIMIT or TOTAL_MESSAGE_LIMIT assuming unlimited user messages..
        /// </summary>
        public static string S_MI_3291 {
            get {
                return ResourceManager.GetString("S_MI_3291", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The server did not return a SINGLE_MESSAGE_LIMIT assuming unlimited user messages..
        /// </summary>
        public static string S_MI_3292 {
            get {
                return ResourceManager.GetString("S_MI_3292", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The server did not return a AGGREGATE_MESSAGE_LIMIT assuming unlimited user messages..
        /// </summary>
        public static string S_MI_3293 {
            get {
                return ResourceManager.GetString("S_MI_3293", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The server did not return a JOIN_MAXIMUM_MATCH_PERCENTAGE setting assuming unlimited matches..
        /// </summary>
        public static string S_MI_3294 {
            get {
                return ResourceManager.GetString("S_MI_3294", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The server did not return a JOIN_AGGREGATE_MATCH_PERCENTAGE setting assuming unlimited matches..
        /// </summary>
        public static string S_MI_3295 {
            get {
                return ResourceManager.GetString("S_MI_3295", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text MI_SchemaType is not defined in the TeltaTro redefined (extended) namespace, can not create columns..
        /// </summary>
        public static string S_MI_3296 {
            get {
                return ResourceManager.GetString("S_MI_3296", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text COPY_SELF , COPY_ROW or COPY_TABLE.
        /// </summary>
        public static string S_MI_3297 {
            get {
                return ResourceManager.GetString("S_MI_3297", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Attempted to interrupt an inactive query..
        /// </summary>
        public static string S_MI_3298 {
            get {
                return ResourceManager.GetString("S_MI_3298", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join condition was not in the expected format which is &apos;SEARCH:LEFTTABLE&apos; or &apos;SEARCH:RIGHTTABLE&apos;. The given value was &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3299 {
            get {
                return ResourceManager.GetString("S_MI_3299", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text SYNCHRONOUS , NONE , ASYNCHRONOUS , ASYNC_DETACHED , ASYNC_DETACHED_SILENT or ASYNC_DETACHED_THREADED.
        /// </summary>
        public static string S_MI_330 {
            get {
                return ResourceManager.GetString("S_MI_330", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Process failed while attempting to parse the join condition, join condition was &apos;{0}&apos;..
        /// </summary>
        public static string S_MI_3300 {
            get {
                return ResourceManager.GetString("S_MI_3300", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join condition search right can only be done on right table..
        /// </summary>
        public static string S_MI_3301 {
            get {
                return ResourceManager.GetString("S_MI_3301", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Failed to parse the geometry; geometry might be 2.5 and the driver fails at this..
        /// </summary>
        public static string S_MI_3302 {
            get {
                return ResourceManager.GetString("S_MI_3302", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Coordinate system creation failed for geometry column. Invalid coordinate system parsed from the service..
        /// </summary>
        public static string S_MI_3303 {
            get {
                return ResourceManager.GetString("S_MI_3303", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text A geometry intersection join failed because of attempted operation on a non-object column. This error leaves the underlying join unstable and you should discard the result set..
        /// </summary>
        public static string S_MI_3304 {
            get {
                return ResourceManager.GetString("S_MI_3304", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The ODBC return type of date time is unexpected, resetting it to a string type..
        /// </summary>
        public static string S_MI_3305 {
            get {
                return ResourceManager.GetString("S_MI_3305", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Character did not have a length..
        /// </summary>
        public static string S_MI_3306 {
            get {
                return ResourceManager.GetString("S_MI_3306", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Decimal had no length..
        /// </summary>
        public static string S_MI_3307 {
            get {
                return ResourceManager.GetString("S_MI_3307", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Database does not support geometry column..
        /// </summary>
        public static string S_MI_3308 {
            get {
                return ResourceManager.GetString("S_MI_3308", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Native Request failed..
        /// </summary>
        public static string S_MI_3309 {
            get {
                return ResourceManager.GetString("S_MI_3309", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text YES or NO..
        /// </summary>
        public static string S_MI_331 {
            get {
                return ResourceManager.GetString("S_MI_331", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join at maximum percentage..
        /// </summary>
        public static string S_MI_3310 {
            get {
                return ResourceManager.GetString("S_MI_3310", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join at maximum aggregate percentage..
        /// </summary>
        public static string S_MI_3311 {
            get {
                return ResourceManager.GetString("S_MI_3311", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join message maximum reached..
        /// </summary>
        public static string S_MI_3312 {
            get {
                return ResourceManager.GetString("S_MI_3312", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join message maximum reached NULL user..
        /// </summary>
        public static string S_MI_3313 {
            get {
                return ResourceManager.GetString("S_MI_3313", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join message maximum reached NULL aggregate..
        /// </summary>
        public static string S_MI_3314 {
            get {
                return ResourceManager.GetString("S_MI_3314", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not construct the joined geometry column. Assuming no geometry column..
        /// </summary>
        public static string S_MI_3315 {
            get {
                return ResourceManager.GetString("S_MI_3315", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Inserts before table into live services not supported..
        /// </summary>
        public static string S_MI_3316 {
            get {
                return ResourceManager.GetString("S_MI_3316", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Inserts after table into live services not supported..
        /// </summary>
        public static string S_MI_3317 {
            get {
                return ResourceManager.GetString("S_MI_3317", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unknown misc parsed from service..
        /// </summary>
        public static string S_MI_3318 {
            get {
                return ResourceManager.GetString("S_MI_3318", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text User message limit unspecified, using service supplied default..
        /// </summary>
        public static string S_MI_3319 {
            get {
                return ResourceManager.GetString("S_MI_3319", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Symbol bar indicator is unknown..
        /// </summary>
        public static string S_MI_332 {
            get {
                return ResourceManager.GetString("S_MI_332", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Total message limit unspecified, using service supplied default..
        /// </summary>
        public static string S_MI_3320 {
            get {
                return ResourceManager.GetString("S_MI_3320", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Single message limit unspecified, using package supplied default..
        /// </summary>
        public static string S_MI_3321 {
            get {
                return ResourceManager.GetString("S_MI_3321", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Aggregate message limit unspecified, using package supplied default..
        /// </summary>
        public static string S_MI_3322 {
            get {
                return ResourceManager.GetString("S_MI_3322", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Operation was not performed because doing so would breach the user message limit..
        /// </summary>
        public static string S_MI_3323 {
            get {
                return ResourceManager.GetString("S_MI_3323", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Operation was not performed because doing so would breach the message personality limit..
        /// </summary>
        public static string S_MI_3324 {
            get {
                return ResourceManager.GetString("S_MI_3324", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Operation was not performed because doing so would breach the total number of messages supported limit..
        /// </summary>
        public static string S_MI_3325 {
            get {
                return ResourceManager.GetString("S_MI_3325", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join maximum match percentage set to zero, could not set the value correctly, should be greater than 0..
        /// </summary>
        public static string S_MI_3326 {
            get {
                return ResourceManager.GetString("S_MI_3326", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Join aggregate maximum match percentage set to zero, could not set the value correctly, should be greater than 0..
        /// </summary>
        public static string S_MI_3327 {
            get {
                return ResourceManager.GetString("S_MI_3327", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Server did not return any results. If you are trying to call a slow process; or if you have many tables open througth a proxy that has many simlutaneous connection limitations you might need to set wfs or http  timeout late..
        /// </summary>
        public static string S_MI_3328 {
            get {
                return ResourceManager.GetString("S_MI_3328", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The asynchronous notification interval for the object pool was set to zero, could not assign variable..
        /// </summary>
        public static string S_MI_3329 {
            get {
                return ResourceManager.GetString("S_MI_3329", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text STATIC or DYNAMIC..
        /// </summary>
        public static string S_MI_333 {
            get {
                return ResourceManager.GetString("S_MI_333", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The asynchronous selection interval for the object pool was set to zero, could not assign variable..
        /// </summary>
        public static string S_MI_3330 {
            get {
                return ResourceManager.GetString("S_MI_3330", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The asynchronous request priority for the object pool was set to zero, could not assign variable..
        /// </summary>
        public static string S_MI_3331 {
            get {
                return ResourceManager.GetString("S_MI_3331", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The asynchronous update notification priority for the object pool was set to zero, could not assign variable..
        /// </summary>
        public static string S_MI_3332 {
            get {
                return ResourceManager.GetString("S_MI_3332", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The asynchronous selection notification priority for the object pool was set to zero, could not assign variable..
        /// </summary>
        public static string S_MI_3333 {
            get {
                return ResourceManager.GetString("S_MI_3333", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Poll type parsed, constant was null. Used for relaxing the constant delay between successive polls of the asynchronous server..
        /// </summary>
        public static string S_MI_3334 {
            get {
                return ResourceManager.GetString("S_MI_3334", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Poll type parsed, increment was null. Used for gradually relaxing the delay between successive polls of the asynchronous server..
        /// </summary>
        public static string S_MI_3335 {
            get {
                return ResourceManager.GetString("S_MI_3335", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Attempt to interrupt query that is not runnning failed, return value was 0..
        /// </summary>
        public static string S_MI_3336 {
            get {
                return ResourceManager.GetString("S_MI_3336", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service uses unsupported coordinate system registration method for geometry IGN FILE..
        /// </summary>
        public static string S_MI_3337 {
            get {
                return ResourceManager.GetString("S_MI_3337", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Service uses unsupported coordinate system registration method for geometry IGN FILE not supported..
        /// </summary>
        public static string S_MI_3338 {
            get {
                return ResourceManager.GetString("S_MI_3338", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Offset constant null..
        /// </summary>
        public static string S_MI_3339 {
            get {
                return ResourceManager.GetString("S_MI_3339", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text CONNECTED , CONNECTING , DISCONNECTED , FETCH_COMPLETE , FETCH_FAILED , FETCHING , IDLE , REQUEST_FAILED , REQUEST_SUCCEEDED , REQUESTING , SEARCH_COMPLETED , SEARCH_FAILED , SEARCHING or WFS..
        /// </summary>
        public static string S_MI_334 {
            get {
                return ResourceManager.GetString("S_MI_334", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Offset constant was not zero..
        /// </summary>
        public static string S_MI_3340 {
            get {
                return ResourceManager.GetString("S_MI_3340", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Valid bounds were not returned by the server..
        /// </summary>
        public static string S_MI_3341 {
            get {
                return ResourceManager.GetString("S_MI_3341", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The ODBC returned an integer with detailed float flag set to yes. Because of this we can not detemine the length of the returned column; the value has been defered to the geometry column length..
        /// </summary>
        public static string S_MI_3342 {
            get {
                return ResourceManager.GetString("S_MI_3342", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The ODBC returned an integer with detailed float flag set to yes. Because of this we can not detemine the width of the returned column; the value has been defered to have no decimals..
        /// </summary>
        public static string S_MI_3343 {
            get {
                return ResourceManager.GetString("S_MI_3343", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Use tab table for reading CSV data..
        /// </summary>
        public static string S_MI_3344 {
            get {
                return ResourceManager.GetString("S_MI_3344", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Database update failed..
        /// </summary>
        public static string S_MI_3345 {
            get {
                return ResourceManager.GetString("S_MI_3345", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to refresh table info..
        /// </summary>
        public static string S_MI_3346 {
            get {
                return ResourceManager.GetString("S_MI_3346", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text This table already has information associated with it and it can not be replaced..
        /// </summary>
        public static string S_MI_3347 {
            get {
                return ResourceManager.GetString("S_MI_3347", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Cannot clone a TeltaTro native query..
        /// </summary>
        public static string S_MI_3348 {
            get {
                return ResourceManager.GetString("S_MI_3348", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The specified table is not a join table..
        /// </summary>
        public static string S_MI_3349 {
            get {
                return ResourceManager.GetString("S_MI_3349", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text TRUE or FALSE..
        /// </summary>
        public static string S_MI_335 {
            get {
                return ResourceManager.GetString("S_MI_335", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text This type of join is not supported with service workspaces..
        /// </summary>
        public static string S_MI_3350 {
            get {
                return ResourceManager.GetString("S_MI_3350", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not acquire lock on table..
        /// </summary>
        public static string S_MI_3351 {
            get {
                return ResourceManager.GetString("S_MI_3351", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Some bases were not readable by the portable network graphic library. The ability to read these file types was likely omitted at compile time and the use of PNGLite is a prerequisite for reading standard portable network graphics..
        /// </summary>
        public static string S_MI_3352 {
            get {
                return ResourceManager.GetString("S_MI_3352", resourceCulture);
            }
        }
        
        public static string S_MI_3353 {
            get {
                return ResourceManager.GetString("S_MI_3353", resourceCulture);
            }
        }
        
        public static string S_MI_3354 {
            get {
                return ResourceManager.GetString("S_MI_3354", resourceCulture);
            }
        }
        
        public static string S_MI_3355 {
            get {
                return ResourceManager.GetString("S_MI_3355", resourceCulture);
            }
        }
        
        public static string S_MI_3356 {
            get {
                return ResourceManager.GetString("S_MI_3356", resourceCulture);
            }
        }
        
        public static string S_MI_3357 {
            get {
                return ResourceManager.GetString("S_MI_3357", resourceCulture);
            }
        }
        
        public static string S_MI_3358 {
            get {
                return ResourceManager.GetString("S_MI_3358", resourceCulture);
            }
        }
        
        public static string S_MI_3359 {
            get {
                return ResourceManager.GetString("S_MI_3359", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text CHAR , STRING , FLOAT , INT , INTEGER , VARCHAR , DATETIME , DATE , TIME , CHARACTER , LONGVARCHAR , DOUBLE , TIMESTAMP , DECIMAL , SMALLINT , INTEGER , REAL , LONGVARCHAR , BINARY , VARBINARY , LONGVARBINARY , BIGINT , TINYINT or BIT..
        /// </summary>
        public static string S_MI_336 {
            get {
                return ResourceManager.GetString("S_MI_336", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not load the tbx for a member archive; the members archive may not be applicable. Error was: {0}..
        /// </summary>
        public static string S_MI_3360 {
            get {
                return ResourceManager.GetString("S_MI_3360", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Expecting a tbl archive, supplied a tares document which was not a tbl archive..
        /// </summary>
        public static string S_MI_3361 {
            get {
                return ResourceManager.GetString("S_MI_3361", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text TAB , NATIVE , ODBC , CSV , SERVICE , SERVICE_JSON , SERVICE_REST , SERVICE_ATOM_JSON , OPEN_SEARCH or ARCHIVE_MEMBER_JSON.
        /// </summary>
        public static string S_MI_3362 {
            get {
                return ResourceManager.GetString("S_MI_3362", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Bounds was 0..
        /// </summary>
        public static string S_MI_3363 {
            get {
                return ResourceManager.GetString("S_MI_3363", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Bounds was 1..
        /// </summary>
        public static string S_MI_3364 {
            get {
                return ResourceManager.GetString("S_MI_3364", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Bounds was 2..
        /// </summary>
        public static string S_MI_3365 {
            get {
                return ResourceManager.GetString("S_MI_3365", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Bounds was 3..
        /// </summary>
        public static string S_MI_3366 {
            get {
                return ResourceManager.GetString("S_MI_3366", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Root doc was null; expected root document name is {0}..
        /// </summary>
        public static string S_MI_3367 {
            get {
                return ResourceManager.GetString("S_MI_3367", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not load tbx document due to premature end of stream..
        /// </summary>
        public static string S_MI_3368 {
            get {
                return ResourceManager.GetString("S_MI_3368", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text OAuth service  the user is trying to query requires authentication. Before use call the connection connection static environment method AddResource with a parameter wrapper that specifies the appropriate OAuth authentication resource. For more information on this methods see the TeltaTro.Connections.RegisterResourceLocator method..
        /// </summary>
        public static string S_MI_3369 {
            get {
                return ResourceManager.GetString("S_MI_3369", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text KNOWN service user account error encountered.  This could be a client or server error, such as account not enabled to service registration needed..
        /// </summary>
        public static string S_MI_337 {
            get {
                return ResourceManager.GetString("S_MI_337", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The geometry collection is empty..
        /// </summary>
        public static string S_MI_3370 {
            get {
                return ResourceManager.GetString("S_MI_3370", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text The geofence database destination connection is not for a service workspace and will not be considered..
        /// </summary>
        public static string S_MI_3371 {
            get {
                return ResourceManager.GetString("S_MI_3371", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text selectSet is an unknown value..
        /// </summary>
        public static string S_MI_3372 {
            get {
                return ResourceManager.GetString("S_MI_3372", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unable to connect to service..
        /// </summary>
        public static string S_MI_3373 {
            get {
                return ResourceManager.GetString("S_MI_3373", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text CreateCoordSys failed during service connection..
        /// </summary>
        public static string S_MI_3374 {
            get {
                return ResourceManager.GetString("S_MI_3374", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not parse float for service workspace..
        /// </summary>
        public static string S_MI_3375 {
            get {
                return ResourceManager.GetString("S_MI_3375", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Object is null during read from binary buffer..
        /// </summary>
        public static string S_MI_3376 {
            get {
                return ResourceManager.GetString("S_MI_3376", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Could not parse double for service workspace..
        /// </summary>
        public static string S_MI_3377 {
            get {
                return ResourceManager.GetString("S_MI_3377", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text PtTable operator or property {0} not supported on this service..
        /// </summary>
        public static string S_MI_3378 {
            get {
                return ResourceManager.GetString("S_MI_3378", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Point set operation broken in this version of the TeltaTro Data Access software..
        /// </summary>
        public static string S_MI_3379 {
            get {
                return ResourceManager.GetString("S_MI_3379", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text MIFTABLE line two should contain no more than 1 space (default delimiter). The file contains extra spaces in the  table information statement and may be corrupted. Fix the file or update the open command..
        /// </summary>
        public static string S_MI_338 {
            get {
                return ResourceManager.GetString("S_MI_338", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Assert reached while parsing a geofence..
        /// </summary>
        public static string S_MI_3380 {
            get {
                return ResourceManager.GetString("S_MI_3380", resourceCulture);
            }
        }
        
        public static string S_MI_3381 {
            get {
                return ResourceManager.GetString("S_MI_3381", resourceCulture);
            }
        }
        
        public static string S_MI_3382 {
            get {
                return ResourceManager.GetString("S_MI_3382", resourceCulture);
            }
        }
        
        public static string S_MI_3383 {
            get {
                return ResourceManager.GetString("S_MI_3383", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text DE_EFFECTIVE_PREFERENCE or DE_EFFECTIVE_NORMALIZATION..
        /// </summary>
        public static string S_MI_3384 {
            get {
                return ResourceManager.GetString("S_MI_3384", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text updateFlags is an unknown value..
        /// </summary>
        public static string S_MI_3385 {
            get {
                return ResourceManager.GetString("S_MI_3385", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Transaction put the database in a dirty state, rolling back..
        /// </summary>
        public static string S_MI_3386 {
            get {
                return ResourceManager.GetString("S_MI_3386", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unknown datasource capability parsed..
        /// </summary>
        public static string S_MI_3387 {
            get {
                return ResourceManager.GetString("S_MI_3387", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Unknown async model; both not model and polling but service keeps asking to call into not model and polling..
        /// </summary>
        public static string S_MI_3388 {
            get {
                return ResourceManager.GetString("S_MI_3388", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text no server support for TeltaTro errors ,mapping process failed..
        /// </summary>
        public static string S_MI_3389 {
            get {
                return ResourceManager.GetString("S_MI_3389", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Strings may not be marked as a primary column..
        /// </summary>
        public static string S_MI_339 {
            get {
                return ResourceManager.GetString("S_MI_339", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Multi-dimensional geometries are not currently supported..
        /// </summary>
        public static string S_MI_3390 {
            get {
                return ResourceManager.GetString("S_MI_3390", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text A problem was encountered parsing the geometry union column bounds. WKB format 2 is presumed for parsing..
        /// </summary>
        public static string S_MI_3391 {
            get {
                return ResourceManager.GetString("S_MI_3391", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Problem encountered trying to conert geometry column into native WKB format 2 from byte stream..
        /// </summary>
        public static string S_MI_3392 {
            get {
                return ResourceManager.GetString("S_MI_3392", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Problem encountered trying to conert geometry column into native WKB format 2 from byte stream..
        /// </summary>
        public static string S_MI_3393 {
            get {
                return ResourceManager.GetString("S_MI_3393", resourceCulture);
            }
        }
        
        public static string S_MI_3394 {
            get {
                return ResourceManager.GetString("S_MI_3394", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Geometry column was not null for a GeoJson clone service table; this is not possible..
        /// </summary>
        public static string S_MI_3395 {
            get {
                return ResourceManager.GetString("S_MI_3395", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Geometry column was null for a TAB clone archive; this is not possible..
        /// </summary>
        public static string S_MI_3396 {
            get {
                return ResourceManager.GetString("S_MI_3396", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Returns the text Archive does not contain a tbl resource..
        /// </summary>
        public static string S_MI_3397 {
            get {
                return ResourceManager.GetString("S_MI_3397", resourceCulture);
            }
        }
    }
}
