namespace TeltaTro.StringResources.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Q&amp;uery String.
        /// </summary>
        public static string S_MI_DLG_35039 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index out of range.
        /// </summary>
        public static string S_MI_DLG_35040 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The query must reference at least one table.  Please use the Tables tab to reference tables to query..
        /// </summary>
        public static string S_MI_DLG_35041 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The solution does not reference any tables or invoke any queries.  To reference a table in the solution, click on the Tables tab and select one or more (using the Control key to do multiple selection) available tables in the list box.  To add a query, type an SQL style query in the above text area..
        /// </summary>
        public static string S_MI_DLG_35042 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Tables.
        /// </summary>
        public static string S_MI_DLG_35043 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro tables (*.TAB).
        /// </summary>
        public static string S_MI_DLG_35044 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comma delimited files (*.CSV).
        /// </summary>
        public static string S_MI_DLG_35045 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plain text files (*.TXT).
        /// </summary>
        public static string S_MI_DLG_35046 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35046", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel 92-95 workbooks (*.XLS).
        /// </summary>
        public static string S_MI_DLG_35047 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35047", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel 97-2003 workbooks (*.XLS).
        /// </summary>
        public static string S_MI_DLG_35048 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35048", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel 2007-2010-2013 Workbooks (*.XLSX).
        /// </summary>
        public static string S_MI_DLG_35049 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35049", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meta tables (*.MTA).
        /// </summary>
        public static string S_MI_DLG_35050 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft Access Databases (*.MDB).
        /// </summary>
        public static string S_MI_DLG_35051 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35051", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All files (*.*).
        /// </summary>
        public static string S_MI_DLG_35052 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35052", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AVL Services (*.*).
        /// </summary>
        public static string S_MI_DLG_35053 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35053", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string S_MI_DLG_35054 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35054", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection String.
        /// </summary>
        public static string S_MI_DLG_35055 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35055", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection String.
        /// </summary>
        public static string S_MI_DLG_35056 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35056", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provider.
        /// </summary>
        public static string S_MI_DLG_35057 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OdbcConnection.
        /// </summary>
        public static string S_MI_DLG_35058 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35058", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DSN that we defined in the ODBC manager See SFODBC.
        /// </summary>
        public static string S_MI_DLG_35059 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35059", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paradox File.
        /// </summary>
        public static string S_MI_DLG_35060 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foxpro database file.
        /// </summary>
        public static string S_MI_DLG_35061 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35061", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MSDASQL connection.
        /// </summary>
        public static string S_MI_DLG_35062 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35062", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel 97-2003 For Windows Data Connection.
        /// </summary>
        public static string S_MI_DLG_35063 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35063", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access 97 For Windows Data Connection.
        /// </summary>
        public static string S_MI_DLG_35064 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35064", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access 2000+ For Windows Data Connection.
        /// </summary>
        public static string S_MI_DLG_35065 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35065", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL Server For Windows Data Connection.
        /// </summary>
        public static string S_MI_DLG_35066 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35066", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text File For Windows Data Connection.
        /// </summary>
        public static string S_MI_DLG_35067 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35067", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ODBC Data Connection.
        /// </summary>
        public static string S_MI_DLG_35068 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35068", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel 2007/2010/2013 For Windows Data Connection.
        /// </summary>
        public static string S_MI_DLG_35069 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35069", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove parcel table.
        /// </summary>
        public static string S_MI_DLG_35070 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove creates a parcel table.
        /// </summary>
        public static string S_MI_DLG_35071 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35071", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove table.
        /// </summary>
        public static string S_MI_DLG_35072 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35072", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove creates a non parcel derived grove table.
        /// </summary>
        public static string S_MI_DLG_35073 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35073", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utilities.
        /// </summary>
        public static string S_MI_DLG_35074 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35074", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: Maximum run time is 255 hours..
        /// </summary>
        public static string S_MI_DLG_35075 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35075", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Listen to the service for .
        /// </summary>
        public static string S_MI_DLG_35076 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35076", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At For more information, select .
        /// </summary>
        public static string S_MI_DLG_35077 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35077", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: TeltaTro Logging Service Encountered an error..
        /// </summary>
        public static string S_MI_DLG_35078 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35078", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Error with Advantage Local Server-OPEN.
        /// </summary>
        public static string S_MI_DLG_35079 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35079", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Error with Advantage Local Server-XLAT.
        /// </summary>
        public static string S_MI_DLG_35080 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Error with Advantage Local Server-COMMIT.
        /// </summary>
        public static string S_MI_DLG_35081 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35081", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Advantage Local Server Encountered an error-READ.
        /// </summary>
        public static string S_MI_DLG_35082 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35082", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INFORMATION: User stopped service.
        /// </summary>
        public static string S_MI_DLG_35083 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35083", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INFORMATION: Log file is close to the  for MBytes..
        /// </summary>
        public static string S_MI_DLG_35084 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35084", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INFORMATION: Error could not yet access Advantage Local Server.
        /// </summary>
        public static string S_MI_DLG_35085 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35085", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INFORMATION: Current user time on mm/dd/yyyy at hh:mm.
        /// </summary>
        public static string S_MI_DLG_35086 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35086", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait for log service to wake from sleep mode..
        /// </summary>
        public static string S_MI_DLG_35087 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35087", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SheetName.
        /// </summary>
        public static string S_MI_DLG_35088 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35088", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SheetName.
        /// </summary>
        public static string S_MI_DLG_35089 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35089", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of the ActualSheet.
        /// </summary>
        public static string S_MI_DLG_35090 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NUMERIC.
        /// </summary>
        public static string S_MI_DLG_35091 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35091", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CHARACTER.
        /// </summary>
        public static string S_MI_DLG_35092 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35092", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8 digit date value..
        /// </summary>
        public static string S_MI_DLG_35093 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35093", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.0.
        /// </summary>
        public static string S_MI_DLG_35094 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35094", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.00.
        /// </summary>
        public static string S_MI_DLG_35095 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35095", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.000.
        /// </summary>
        public static string S_MI_DLG_35096 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35096", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.0000.
        /// </summary>
        public static string S_MI_DLG_35097 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35097", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search and Select.
        /// </summary>
        public static string S_MI_DLG_35098 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35098", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search and Select Cancelled.
        /// </summary>
        public static string S_MI_DLG_35099 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35099", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Table information Not Available&gt;.
        /// </summary>
        public static string S_MI_DLG_35100 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Designer.
        /// </summary>
        public static string S_MI_DLG_35101 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem in the TeltaTro Solution.  Two objects were detected with the same name. The conflicting name is.
        /// </summary>
        public static string S_MI_DLG_35102 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A .
        /// </summary>
        public static string S_MI_DLG_35103 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By default, the TeltaTro Designer rebuilds all. To rebuild any , clear their checkboxes before  rebuilding.
        /// </summary>
        public static string S_MI_DLG_35104 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building .
        /// </summary>
        public static string S_MI_DLG_35105 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create .
        /// </summary>
        public static string S_MI_DLG_35106 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string S_MI_DLG_35107 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove table.
        /// </summary>
        public static string S_MI_DLG_35108 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Query.
        /// </summary>
        public static string S_MI_DLG_35109 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer.
        /// </summary>
        public static string S_MI_DLG_35110 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Map.
        /// </summary>
        public static string S_MI_DLG_35111 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map.
        /// </summary>
        public static string S_MI_DLG_35112 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        public static string S_MI_DLG_35113 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geoset.
        /// </summary>
        public static string S_MI_DLG_35114 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style.
        /// </summary>
        public static string S_MI_DLG_35115 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thematic.
        /// </summary>
        public static string S_MI_DLG_35116 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL run.
        /// </summary>
        public static string S_MI_DLG_35117 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database.
        /// </summary>
        public static string S_MI_DLG_35118 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IServer.
        /// </summary>
        public static string S_MI_DLG_35119 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35119", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legend Frame.
        /// </summary>
        public static string S_MI_DLG_35120 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DBCS file .
        /// </summary>
        public static string S_MI_DLG_35121 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35121", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Java applet .
        /// </summary>
        public static string S_MI_DLG_35122 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35122", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MobileMap Configuration.
        /// </summary>
        public static string S_MI_DLG_35123 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35123", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replication.
        /// </summary>
        public static string S_MI_DLG_35124 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35124", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notebook.
        /// </summary>
        public static string S_MI_DLG_35125 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internet Connection.
        /// </summary>
        public static string S_MI_DLG_35126 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Am FM LW Setup.
        /// </summary>
        public static string S_MI_DLG_35127 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Frequencies.
        /// </summary>
        public static string S_MI_DLG_35128 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  lbaForms.
        /// </summary>
        public static string S_MI_DLG_35129 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Radar.
        /// </summary>
        public static string S_MI_DLG_35130 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Radio Setup.
        /// </summary>
        public static string S_MI_DLG_35131 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Trans Control.
        /// </summary>
        public static string S_MI_DLG_35132 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35132", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Transaction Config.
        /// </summary>
        public static string S_MI_DLG_35133 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35133", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Radio Transceiver.
        /// </summary>
        public static string S_MI_DLG_35134 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35134", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bar.
        /// </summary>
        public static string S_MI_DLG_35135 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35135", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buffer.
        /// </summary>
        public static string S_MI_DLG_35136 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35136", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Centroid.
        /// </summary>
        public static string S_MI_DLG_35137 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35137", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Points.
        /// </summary>
        public static string S_MI_DLG_35138 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35138", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combine Objects.
        /// </summary>
        public static string S_MI_DLG_35139 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35139", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge.
        /// </summary>
        public static string S_MI_DLG_35140 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35140", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disaggregate.
        /// </summary>
        public static string S_MI_DLG_35141 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35141", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range Rings.
        /// </summary>
        public static string S_MI_DLG_35142 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35142", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spatial Join.
        /// </summary>
        public static string S_MI_DLG_35143 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35143", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        public static string S_MI_DLG_35144 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35144", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smooth.
        /// </summary>
        public static string S_MI_DLG_35145 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35145", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tables update.
        /// </summary>
        public static string S_MI_DLG_35146 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35146", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Table Dots.
        /// </summary>
        public static string S_MI_DLG_35147 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35147", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collection.
        /// </summary>
        public static string S_MI_DLG_35148 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35148", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Nodes.
        /// </summary>
        public static string S_MI_DLG_35149 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35149", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Segmentation.
        /// </summary>
        public static string S_MI_DLG_35150 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Br Correct X  Y.
        /// </summary>
        public static string S_MI_DLG_35151 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find Description.
        /// </summary>
        public static string S_MI_DLG_35152 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35152", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empath.
        /// </summary>
        public static string S_MI_DLG_35153 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35153", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invert.
        /// </summary>
        public static string S_MI_DLG_35154 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35154", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resample.
        /// </summary>
        public static string S_MI_DLG_35155 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35155", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remap Raster.
        /// </summary>
        public static string S_MI_DLG_35156 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35156", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find Nearest.
        /// </summary>
        public static string S_MI_DLG_35157 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35157", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Clean.
        /// </summary>
        public static string S_MI_DLG_35158 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35158", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert to Blank.
        /// </summary>
        public static string S_MI_DLG_35159 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35159", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stored Solution.
        /// </summary>
        public static string S_MI_DLG_35160 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35160", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove tools.
        /// </summary>
        public static string S_MI_DLG_35161 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35161", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        public static string S_MI_DLG_35162 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35162", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Filter.
        /// </summary>
        public static string S_MI_DLG_35163 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35163", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL_SELECT.
        /// </summary>
        public static string S_MI_DLG_35164 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35164", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary Window.
        /// </summary>
        public static string S_MI_DLG_35165 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35165", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping Instructions.
        /// </summary>
        public static string S_MI_DLG_35166 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35166", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application Solution.
        /// </summary>
        public static string S_MI_DLG_35167 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35167", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Order.
        /// </summary>
        public static string S_MI_DLG_35168 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35168", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Publisher Order.
        /// </summary>
        public static string S_MI_DLG_35169 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35169", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Toolbar Sets.
        /// </summary>
        public static string S_MI_DLG_35170 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35170", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WebMap Pages.
        /// </summary>
        public static string S_MI_DLG_35171 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35171", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UniversalData .
        /// </summary>
        public static string S_MI_DLG_35172 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35172", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Professional DOTNET Function not implemented.
        /// </summary>
        public static string S_MI_DLG_35173 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35173", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click OK to continue.
        /// </summary>
        public static string S_MI_DLG_35174 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35174", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To place data on the map or manipulate data.
        /// </summary>
        public static string S_MI_DLG_35175 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35175", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To place data on the map or manipulate data, a new table must first be created..
        /// </summary>
        public static string S_MI_DLG_35176 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35176", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advantage Local Server is not available Please install Advantage Local Server-or enter a different Pervasive Database Service name-Would you like to exit this application internet?.
        /// </summary>
        public static string S_MI_DLG_35177 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35177", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch Oper.
        /// </summary>
        public static string S_MI_DLG_35178 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35178", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error record is being skipped.
        /// </summary>
        public static string S_MI_DLG_35179 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35179", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Occurred.
        /// </summary>
        public static string S_MI_DLG_35180 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35180", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no unfinished tasks remaining in the queue..
        /// </summary>
        public static string S_MI_DLG_35181 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35181", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Unfinished Tasks Have Been Removed.
        /// </summary>
        public static string S_MI_DLG_35182 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35182", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows 30 and 95 bitmaps (*.BMP).
        /// </summary>
        public static string S_MI_DLG_35183 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35183", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawing Metafiles (*.WMF).
        /// </summary>
        public static string S_MI_DLG_35184 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35184", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitmap Metafile Records (*.MWF).
        /// </summary>
        public static string S_MI_DLG_35185 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35185", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TIFF (*.TIF).
        /// </summary>
        public static string S_MI_DLG_35186 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35186", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAVE.
        /// </summary>
        public static string S_MI_DLG_35187 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35187", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map not saved.
        /// </summary>
        public static string S_MI_DLG_35188 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35188", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FIND.
        /// </summary>
        public static string S_MI_DLG_35189 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35189", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address Copied to Your Clipboard.
        /// </summary>
        public static string S_MI_DLG_35190 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35190", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locator disabled..
        /// </summary>
        public static string S_MI_DLG_35191 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35191", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INFO.
        /// </summary>
        public static string S_MI_DLG_35192 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35192", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enhance Me.
        /// </summary>
        public static string S_MI_DLG_35193 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35193", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        public static string S_MI_DLG_35194 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35194", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Professional Geoset Manager.
        /// </summary>
        public static string S_MI_DLG_35195 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35195", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Layer.
        /// </summary>
        public static string S_MI_DLG_35196 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35196", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove demographics.
        /// </summary>
        public static string S_MI_DLG_35197 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35197", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove properties.
        /// </summary>
        public static string S_MI_DLG_35198 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35198", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grove segmented.
        /// </summary>
        public static string S_MI_DLG_35199 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35199", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows CE Dat Connection.
        /// </summary>
        public static string S_MI_DLG_35200 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is a temporary license in use on this machine which is due to expire on.
        /// </summary>
        public static string S_MI_DLG_35201 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For more information, select .
        /// </summary>
        public static string S_MI_DLG_35202 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Webmapping URL.
        /// </summary>
        public static string S_MI_DLG_35203 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro MapX.
        /// </summary>
        public static string S_MI_DLG_35204 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro MapXtreme.
        /// </summary>
        public static string S_MI_DLG_35205 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro WebMap.
        /// </summary>
        public static string S_MI_DLG_35206 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 11.
        /// </summary>
        public static string S_MI_DLG_35207 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Malaysia and Singapore: East Malaysia..
        /// </summary>
        public static string S_MI_DLG_35208 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Computed Column.
        /// </summary>
        public static string S_MI_DLG_35209 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35209", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro.
        /// </summary>
        public static string S_MI_DLG_35210 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified file was not found. Please check the LocalPath that is set in the System Preferences.
        /// </summary>
        public static string S_MI_DLG_35211 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified Raster image file was not found. Please use the Attach Raster Image dialog to locate the file..
        /// </summary>
        public static string S_MI_DLG_35212 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use .
        /// </summary>
        public static string S_MI_DLG_35213 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: TeltaTro Advantage Data Server Encountered an error..
        /// </summary>
        public static string S_MI_DLG_35214 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Error with Advantage Local Server-OPEN.
        /// </summary>
        public static string S_MI_DLG_35215 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Error with Advantage Local Server-XLAT.
        /// </summary>
        public static string S_MI_DLG_35216 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35216", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: TeltaTro Advantage Server Encountered an error.
        /// </summary>
        public static string S_MI_DLG_35217 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35217", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partner Setup.
        /// </summary>
        public static string S_MI_DLG_35218 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Russian date .
        /// </summary>
        public static string S_MI_DLG_35219 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partner CFG File.
        /// </summary>
        public static string S_MI_DLG_35220 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  SMS Setup.
        /// </summary>
        public static string S_MI_DLG_35221 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35221", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERROR: Advantage Local Server Encountered an error-READ.
        /// </summary>
        public static string S_MI_DLG_35222 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35222", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to      Startup Service Information: Could not contact the Pervasive database service.
        /// </summary>
        public static string S_MI_DLG_35223 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Professional menu CommandInfo not supported in DOTNET.
        /// </summary>
        public static string S_MI_DLG_35224 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35224", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exporting Batch error file.
        /// </summary>
        public static string S_MI_DLG_35225 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35225", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to access the Address Match service provider in the registry..
        /// </summary>
        public static string S_MI_DLG_35226 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to access the location that is stored in the registry..
        /// </summary>
        public static string S_MI_DLG_35227 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro MapX class creation.
        /// </summary>
        public static string S_MI_DLG_35228 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem in the TeltaTro Workspace..
        /// </summary>
        public static string S_MI_DLG_35253 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A project is how you use the TeltaTro Designer to create individual pro.
        /// </summary>
        public static string S_MI_DLG_35254 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Once completed and open in the TeltaTro Professional, the project will utilize the background image.
        /// </summary>
        public static string S_MI_DLG_35255 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to get Window position.
        /// </summary>
        public static string S_MI_DLG_35256 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table .
        /// </summary>
        public static string S_MI_DLG_35257 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35257", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro Designer does not support the ., click Details for specifics on this table. After creating the map or when you are finished with the Designer, click Continue to generate the files. At this point it is recommended that you run SPB_For_TeltaTro_11_5.
        /// </summary>
        public static string S_MI_DLG_35258 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35258", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This can be easily achieved by booting TeltaTro Professional into 16 bit.
        /// </summary>
        public static string S_MI_DLG_35259 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35259", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Raster Dialog.
        /// </summary>
        public static string S_MI_DLG_35260 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a value between 20 and 2500.
        /// </summary>
        public static string S_MI_DLG_35261 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35261", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Resolution.
        /// </summary>
        public static string S_MI_DLG_35262 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid zoom scale.
        /// </summary>
        public static string S_MI_DLG_35263 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Zoom Scale.
        /// </summary>
        public static string S_MI_DLG_35264 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35264", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Size.
        /// </summary>
        public static string S_MI_DLG_35265 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35265", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid transparency color in hexadecimal format: 0xFF0000 (Red), 0x00FF00 (Green), or 0x0000FF (Blue)..
        /// </summary>
        public static string S_MI_DLG_35266 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35266", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Transparency Color.
        /// </summary>
        public static string S_MI_DLG_35267 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35267", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server to open connection to cannot be reached..
        /// </summary>
        public static string S_MI_DLG_35268 {
            get {
                return ResourceManager.GetString("S_MI_DLG_35268", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        public static string S_MI_DLG_40000 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter valid values for both Easting and Northing..
        /// </summary>
        public static string S_MI_DLG_40001 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeltaTro MapX Sample Viewer.
        /// </summary>
        public static string S_MI_DLG_40002 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This sample requires a map container in order to function..
        /// </summary>
        public static string S_MI_DLG_40003 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please open a workspace first..
        /// </summary>
        public static string S_MI_DLG_40004 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a TeltaTro PRO supported data directory and restart the Express Viewer..
        /// </summary>
        public static string S_MI_DLG_40005 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Parcel Layer found.
        /// </summary>
        public static string S_MI_DLG_40006 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter valid values for Longitude and Latitude..
        /// </summary>
        public static string S_MI_DLG_40007 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Make Sure Preferences - Advanced - File Format. Locale is Set to English(US) when accesing dotnet components.
        /// </summary>
        public static string S_MI_DLG_40008 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40008", resourceCulture);
            }
        }
    }
}
