namespace TeltaTro.StyleResources.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TeltaTro.StyleResources.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string FCN_ABS_DESC {
            get {
                return ResourceManager.GetString("FCN_ABS_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ABS_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ABS_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ACOS_DESC {
            get {
                return ResourceManager.GetString("FCN_ACOS_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ACOS_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ACOS_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ADORNMENTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_ADORNMENTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_AGE_DESC {
            get {
                return ResourceManager.GetString("FCN_AGE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AGE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AGE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATEBUFFER_DESC {
            get {
                return ResourceManager.GetString("FCN_AGGREGATEBUFFER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATEBUFFER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_AGGREGATEBUFFER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATEBUFFER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AGGREGATEBUFFER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATECOMBINE_DESC {
            get {
                return ResourceManager.GetString("FCN_AGGREGATECOMBINE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATECOMBINE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_AGGREGATECOMBINE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATECOMBINE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AGGREGATECOMBINE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATECONVEXHULL_DESC {
            get {
                return ResourceManager.GetString("FCN_AGGREGATECONVEXHULL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATECONVEXHULL_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_AGGREGATECONVEXHULL_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATECONVEXHULL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AGGREGATECONVEXHULL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATEMBR_DESC {
            get {
                return ResourceManager.GetString("FCN_AGGREGATEMBR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATEMBR_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_AGGREGATEMBR_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_AGGREGATEMBR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AGGREGATEMBR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_APPLICATIONDIRECTORY_DESC {
            get {
                return ResourceManager.GetString("FCN_APPLICATIONDIRECTORY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_APPLICATIONNAME_DESC {
            get {
                return ResourceManager.GetString("FCN_APPLICATIONNAME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AREA_DESC {
            get {
                return ResourceManager.GetString("FCN_AREA_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AREA_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_AREA_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_AREA_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AREA_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_AREAOVERLAP_DESC {
            get {
                return ResourceManager.GetString("FCN_AREAOVERLAP_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AREAOVERLAP_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AREAOVERLAP_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ASC_DESC {
            get {
                return ResourceManager.GetString("FCN_ASC_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ASC_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ASC_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ASIN_DESC {
            get {
                return ResourceManager.GetString("FCN_ASIN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ASIN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ASIN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ATAN_DESC {
            get {
                return ResourceManager.GetString("FCN_ATAN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ATAN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ATAN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ATAN2_DESC {
            get {
                return ResourceManager.GetString("FCN_ATAN2_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ATAN2_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ATAN2_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ATN_DESC {
            get {
                return ResourceManager.GetString("FCN_ATN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ATN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ATN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_AVG_DESC {
            get {
                return ResourceManager.GetString("FCN_AVG_DESC", resourceCulture);
            }
        }
        
        public static string FCN_AVG_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_AVG_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_AVG_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_AVG_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_BARCHARTTHEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_BARCHARTTHEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_BARCHARTTHEMEITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_BARCHARTTHEMEITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_BROWSERINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_BROWSERINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_BUFFER_DESC {
            get {
                return ResourceManager.GetString("FCN_BUFFER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_BUFFER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_BUFFER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_BUFFER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_BUFFER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_BUTTONPADINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_BUTTONPADINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANAREA_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANAREA_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANAREA_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANAREA_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANAREA_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANAREA_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANBUFFER_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANBUFFER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANBUFFER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANBUFFER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANBUFFER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANBUFFER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANDISTANCE_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANDISTANCE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANDISTANCE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANDISTANCE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANDISTANCE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANDISTANCE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOBJECTDISTANCE_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOBJECTDISTANCE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOBJECTDISTANCE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOBJECTDISTANCE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOBJECTDISTANCE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOBJECTDISTANCE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOBJECTLEN_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOBJECTLEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOBJECTLEN_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOBJECTLEN_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOBJECTLEN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOBJECTLEN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOFFSET_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOFFSET_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOFFSET_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOFFSET_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOFFSET_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOFFSET_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOFFSETXY_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOFFSETXY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOFFSETXY_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOFFSETXY_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANOFFSETXY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANOFFSETXY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANPERIMETER_DESC {
            get {
                return ResourceManager.GetString("FCN_CARTESIANPERIMETER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANPERIMETER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CARTESIANPERIMETER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CARTESIANPERIMETER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CARTESIANPERIMETER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CENTROID_DESC {
            get {
                return ResourceManager.GetString("FCN_CENTROID_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CENTROID_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CENTROID_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CENTROID_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CENTROID_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CENTROIDX_DESC {
            get {
                return ResourceManager.GetString("FCN_CENTROIDX_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CENTROIDX_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CENTROIDX_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CENTROIDX_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CENTROIDX_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CENTROIDY_DESC {
            get {
                return ResourceManager.GetString("FCN_CENTROIDY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CENTROIDY_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CENTROIDY_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CENTROIDY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CENTROIDY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CHARVAL_DESC {
            get {
                return ResourceManager.GetString("FCN_CHARVAL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CHARVAL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CHARVAL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CHR_DESC {
            get {
                return ResourceManager.GetString("FCN_CHR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CHR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CHR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CHRU_DESC {
            get {
                return ResourceManager.GetString("FCN_CHRU_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CHRU_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CHRU_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COLUMNINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_COLUMNINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_COLUMNINFO_DESC {
            get {
                return ResourceManager.GetString("FCN_COLUMNINFO_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COLUMNINFO_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COLUMNINFO_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COMBINE_DESC {
            get {
                return ResourceManager.GetString("FCN_COMBINE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COMBINE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COMBINE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COMMANDINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_COMMANDINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_COND_DESC {
            get {
                return ResourceManager.GetString("FCN_COND_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CONTROLPOINTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_CONTROLPOINTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_CONVEXHULL_DESC {
            get {
                return ResourceManager.GetString("FCN_CONVEXHULL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CONVEXHULL_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CONVEXHULL_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CONVEXHULL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CONVEXHULL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSNAME_DESC {
            get {
                return ResourceManager.GetString("FCN_COORDSYSNAME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSNAME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COORDSYSNAME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSSTRINGTOEPSG_DESC {
            get {
                return ResourceManager.GetString("FCN_COORDSYSSTRINGTOEPSG_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSSTRINGTOEPSG_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COORDSYSSTRINGTOEPSG_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSSTRINGTOPRJ_DESC {
            get {
                return ResourceManager.GetString("FCN_COORDSYSSTRINGTOPRJ_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSSTRINGTOPRJ_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COORDSYSSTRINGTOPRJ_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSSTRINGTOWKT_DESC {
            get {
                return ResourceManager.GetString("FCN_COORDSYSSTRINGTOWKT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COORDSYSSTRINGTOWKT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COORDSYSSTRINGTOWKT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COS_DESC {
            get {
                return ResourceManager.GetString("FCN_COS_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COS_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COS_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_COUNT_DESC {
            get {
                return ResourceManager.GetString("FCN_COUNT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_COUNT_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_COUNT_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_COUNT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_COUNT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CREATECIRCLE_DESC {
            get {
                return ResourceManager.GetString("FCN_CREATECIRCLE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CREATECIRCLE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CREATECIRCLE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CREATECIRCLE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CREATECIRCLE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CREATELINE_DESC {
            get {
                return ResourceManager.GetString("FCN_CREATELINE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CREATELINE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CREATELINE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CREATELINE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CREATELINE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CREATEPOINT_DESC {
            get {
                return ResourceManager.GetString("FCN_CREATEPOINT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CREATEPOINT_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CREATEPOINT_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CREATEPOINT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CREATEPOINT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CREATETEXT_DESC {
            get {
                return ResourceManager.GetString("FCN_CREATETEXT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CREATETEXT_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_CREATETEXT_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_CREATETEXT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CREATETEXT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CURDATE_DESC {
            get {
                return ResourceManager.GetString("FCN_CURDATE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURDATETIME_DESC {
            get {
                return ResourceManager.GetString("FCN_CURDATETIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTAGE_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTAGE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTAGE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_CURRENTAGE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTBORDERPEN_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTBORDERPEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTBRUSH_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTBRUSH_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTFONT_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTFONT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTLINEPEN_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTLINEPEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTPEN_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTPEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURRENTSYMBOL_DESC {
            get {
                return ResourceManager.GetString("FCN_CURRENTSYMBOL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_CURTIME_DESC {
            get {
                return ResourceManager.GetString("FCN_CURTIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DATEADD_DESC {
            get {
                return ResourceManager.GetString("FCN_DATEADD_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DATEADD_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_DATEADD_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_DATESNAP_DESC {
            get {
                return ResourceManager.GetString("FCN_DATESNAP_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DATESNAP_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_DATESNAP_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_DATETIMEADD_DESC {
            get {
                return ResourceManager.GetString("FCN_DATETIMEADD_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DATETIMEADD_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_DATETIMEADD_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_DATEWINDOW_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_DATEWINDOW_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_DAY_DESC {
            get {
                return ResourceManager.GetString("FCN_DAY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DAY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_DAY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_DEFORMATNUMBER_DESC {
            get {
                return ResourceManager.GetString("FCN_DEFORMATNUMBER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DEFORMATNUMBER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_DEFORMATNUMBER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_DEFORMATNUMBER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_DEFORMATNUMBER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_DISTANCE_DESC {
            get {
                return ResourceManager.GetString("FCN_DISTANCE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_DISTANCE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_DISTANCE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_DISTANCE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_DISTANCE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_DOTDENSITYTHEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_DOTDENSITYTHEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_EPSGTOCOORDSYSSTRING_DESC {
            get {
                return ResourceManager.GetString("FCN_EPSGTOCOORDSYSSTRING_DESC", resourceCulture);
            }
        }
        
        public static string FCN_EPSGTOCOORDSYSSTRING_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_EPSGTOCOORDSYSSTRING_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_EPSGTOCOORDSYSSTRING_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_EPSGTOCOORDSYSSTRING_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ERASE_DESC {
            get {
                return ResourceManager.GetString("FCN_ERASE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ERASE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ERASE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_EXEC_DESC {
            get {
                return ResourceManager.GetString("FCN_EXEC_DESC", resourceCulture);
            }
        }
        
        public static string FCN_EXEC_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_EXEC_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_EXEC_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_EXEC_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_EXP_DESC {
            get {
                return ResourceManager.GetString("FCN_EXP_DESC", resourceCulture);
            }
        }
        
        public static string FCN_EXP_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_EXP_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_EXTRACTNODES_DESC {
            get {
                return ResourceManager.GetString("FCN_EXTRACTNODES_DESC", resourceCulture);
            }
        }
        
        public static string FCN_EXTRACTNODES_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_EXTRACTNODES_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_EXTRACTNODES_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_EXTRACTNODES_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_FILEATTR_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_FILEATTR_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_FIX_DESC {
            get {
                return ResourceManager.GetString("FCN_FIX_DESC", resourceCulture);
            }
        }
        
        public static string FCN_FIX_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_FIX_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_FORMAT_DESC {
            get {
                return ResourceManager.GetString("FCN_FORMAT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_FORMAT_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_FORMAT_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_FORMAT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_FORMAT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_FORMATDATE_DESC {
            get {
                return ResourceManager.GetString("FCN_FORMATDATE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_FORMATDATE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_FORMATDATE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_FORMATNUMBER_DESC {
            get {
                return ResourceManager.GetString("FCN_FORMATNUMBER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_FORMATNUMBER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_FORMATNUMBER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_FORMATTIME_DESC {
            get {
                return ResourceManager.GetString("FCN_FORMATTIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_FORMATTIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_FORMATTIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_GEOCODEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GEOCODEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GETCURRENTPATH_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GETCURRENTPATH_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GETDATE_DESC {
            get {
                return ResourceManager.GetString("FCN_GETDATE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_GETDATE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_GETDATE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_GETFOLDERPATH_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GETFOLDERPATH_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GETPREFERENCE_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GETPREFERENCE_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GETPREFERENCEPATH_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GETPREFERENCEPATH_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GETTIME_DESC {
            get {
                return ResourceManager.GetString("FCN_GETTIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_GETTIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_GETTIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_GRADUATEDTHEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GRADUATEDTHEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GRIDTABLEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GRIDTABLEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_GROUPLAYERINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_GROUPLAYERINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_HOTLINKINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_HOTLINKINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_HOUR_DESC {
            get {
                return ResourceManager.GetString("FCN_HOUR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_HOUR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_HOUR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_IIF_DESC {
            get {
                return ResourceManager.GetString("FCN_IIF_DESC", resourceCulture);
            }
        }
        
        public static string FCN_IIF_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_IIF_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_IIF_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_IIF_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_INDIVIDUALTHEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_INDIVIDUALTHEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_INDIVIDUALTHEMEITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_INDIVIDUALTHEMEITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_INPUT_DESC {
            get {
                return ResourceManager.GetString("FCN_INPUT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_INPUT_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_INPUT_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_INPUT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_INPUT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_INSTR_DESC {
            get {
                return ResourceManager.GetString("FCN_INSTR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_INSTR_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_INSTR_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_INSTR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_INSTR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_INT_DESC {
            get {
                return ResourceManager.GetString("FCN_INT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_INT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_INT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_INTERSECTNODES_DESC {
            get {
                return ResourceManager.GetString("FCN_INTERSECTNODES_DESC", resourceCulture);
            }
        }
        
        public static string FCN_INTERSECTNODES_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_INTERSECTNODES_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ISNULL_DESC {
            get {
                return ResourceManager.GetString("FCN_ISNULL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ISOGRAMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_ISOGRAMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LABELINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LABELINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LABELOVERRIDEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LABELOVERRIDEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYERCONTROLINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYERCONTROLINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYERCONTROLSELECTIONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYERCONTROLSELECTIONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYERINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYERINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYERLISTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYERLISTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYOUTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYOUTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYOUTITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYOUTITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LAYOUTPAGEITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LAYOUTPAGEITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LCASE_DESC {
            get {
                return ResourceManager.GetString("FCN_LCASE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_LCASE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_LCASE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_LEFT_DESC {
            get {
                return ResourceManager.GetString("FCN_LEFT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_LEFT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_LEFT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_LEGENDFRAMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LEGENDFRAMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LEGENDINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LEGENDINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LEGENDSTYLEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LEGENDSTYLEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LEGENDTEXTFRAMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LEGENDTEXTFRAMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LEN_DESC {
            get {
                return ResourceManager.GetString("FCN_LEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_LEN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_LEN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_LIBRARYSERVICEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LIBRARYSERVICEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LIKE_DESC {
            get {
                return ResourceManager.GetString("FCN_LIKE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_LIKE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_LIKE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_LIKE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_LIKE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_LOCATEFILE_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_LOCATEFILE_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_LOG_DESC {
            get {
                return ResourceManager.GetString("FCN_LOG_DESC", resourceCulture);
            }
        }
        
        public static string FCN_LOG_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_LOG_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_LTRIM_DESC {
            get {
                return ResourceManager.GetString("FCN_LTRIM_DESC", resourceCulture);
            }
        }
        
        public static string FCN_LTRIM_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_LTRIM_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKEBRUSH_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKEBRUSH_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKEBRUSH_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_MAKEBRUSH_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_MAKEBRUSH_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKEBRUSH_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKECUSTOMSYMBOL_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKECUSTOMSYMBOL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKECUSTOMSYMBOL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKECUSTOMSYMBOL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKEDATETIME_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKEDATETIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKEDATETIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKEDATETIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKEFONT_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKEFONT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKEFONT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKEFONT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKEFONTSYMBOL_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKEFONTSYMBOL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKEFONTSYMBOL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKEFONTSYMBOL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKEPEN_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKEPEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKEPEN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKEPEN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAKESYMBOL_DESC {
            get {
                return ResourceManager.GetString("FCN_MAKESYMBOL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAKESYMBOL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAKESYMBOL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAP3DINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_MAP3DINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_MAPPERINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_MAPPERINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_MAX_DESC {
            get {
                return ResourceManager.GetString("FCN_MAX_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAX_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_MAX_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_MAX_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAX_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MAXIMUM_DESC {
            get {
                return ResourceManager.GetString("FCN_MAXIMUM_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MAXIMUM_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MAXIMUM_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MBR_DESC {
            get {
                return ResourceManager.GetString("FCN_MBR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MBR_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_MBR_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_MBR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MBR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MENUITEMINFOBYID_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_MENUITEMINFOBYID_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_MID_DESC {
            get {
                return ResourceManager.GetString("FCN_MID_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MID_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_MID_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_MID_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MID_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MIDBYTE_DESC {
            get {
                return ResourceManager.GetString("FCN_MIDBYTE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MIDBYTE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_MIDBYTE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_MIDBYTE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MIDBYTE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MIN_DESC {
            get {
                return ResourceManager.GetString("FCN_MIN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MIN_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_MIN_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_MIN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MIN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MINIMUM_DESC {
            get {
                return ResourceManager.GetString("FCN_MINIMUM_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MINIMUM_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MINIMUM_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MINUTE_DESC {
            get {
                return ResourceManager.GetString("FCN_MINUTE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MINUTE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MINUTE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_MONTH_DESC {
            get {
                return ResourceManager.GetString("FCN_MONTH_DESC", resourceCulture);
            }
        }
        
        public static string FCN_MONTH_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_MONTH_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_NUMBERTODATE_DESC {
            get {
                return ResourceManager.GetString("FCN_NUMBERTODATE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_NUMBERTODATE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_NUMBERTODATE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_NUMBERTODATETIME_DESC {
            get {
                return ResourceManager.GetString("FCN_NUMBERTODATETIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_NUMBERTODATETIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_NUMBERTODATETIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_NUMBERTOTIME_DESC {
            get {
                return ResourceManager.GetString("FCN_NUMBERTOTIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_NUMBERTOTIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_NUMBERTOTIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_NUMCOLS_DESC {
            get {
                return ResourceManager.GetString("FCN_NUMCOLS_DESC", resourceCulture);
            }
        }
        
        public static string FCN_NUMCOLS_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_NUMCOLS_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTDISTANCE_DESC {
            get {
                return ResourceManager.GetString("FCN_OBJECTDISTANCE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTDISTANCE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_OBJECTDISTANCE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTDISTANCE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OBJECTDISTANCE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTGEOGRAPHY_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_OBJECTGEOGRAPHY_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTGEOGRAPHY_DESC {
            get {
                return ResourceManager.GetString("FCN_OBJECTGEOGRAPHY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTGEOGRAPHY_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_OBJECTGEOGRAPHY_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTGEOGRAPHY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OBJECTGEOGRAPHY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_OBJECTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTINFO_DESC {
            get {
                return ResourceManager.GetString("FCN_OBJECTINFO_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTINFO_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_OBJECTINFO_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTINFO_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OBJECTINFO_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTLEN_DESC {
            get {
                return ResourceManager.GetString("FCN_OBJECTLEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTLEN_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_OBJECTLEN_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_OBJECTLEN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OBJECTLEN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OFFSET_DESC {
            get {
                return ResourceManager.GetString("FCN_OFFSET_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OFFSET_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_OFFSET_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_OFFSET_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OFFSET_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OFFSETXY_DESC {
            get {
                return ResourceManager.GetString("FCN_OFFSETXY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OFFSETXY_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_OFFSETXY_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_OFFSETXY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OFFSETXY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_OVERLAP_DESC {
            get {
                return ResourceManager.GetString("FCN_OVERLAP_DESC", resourceCulture);
            }
        }
        
        public static string FCN_OVERLAP_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_OVERLAP_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_PERIMETER_DESC {
            get {
                return ResourceManager.GetString("FCN_PERIMETER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_PERIMETER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_PERIMETER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_PERIMETER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_PERIMETER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_PIECHARTTHEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_PIECHARTTHEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_PIECHARTTHEMEITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_PIECHARTTHEMEITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_PRISMTELTATRO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_PRISMTELTATRO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_PROPER_DESC {
            get {
                return ResourceManager.GetString("FCN_PROPER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_PROPER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_PROPER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_PROPORTIONOVERLAP_DESC {
            get {
                return ResourceManager.GetString("FCN_PROPORTIONOVERLAP_DESC", resourceCulture);
            }
        }
        
        public static string FCN_PROPORTIONOVERLAP_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_PROPORTIONOVERLAP_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RANGETHEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_RANGETHEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_RANGETHEMEITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_RANGETHEMEITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_RASTERTABLEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_RASTERTABLEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_REGEXMATCH_DESC {
            get {
                return ResourceManager.GetString("FCN_REGEXMATCH_DESC", resourceCulture);
            }
        }
        
        public static string FCN_REGEXMATCH_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_REGEXMATCH_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_REGEXREPLACE_DESC {
            get {
                return ResourceManager.GetString("FCN_REGEXREPLACE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_REGEXREPLACE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_REGEXREPLACE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_REGEXSEARCH_DESC {
            get {
                return ResourceManager.GetString("FCN_REGEXSEARCH_DESC", resourceCulture);
            }
        }
        
        public static string FCN_REGEXSEARCH_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_REGEXSEARCH_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_REGIONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_REGIONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_REGIONINFO_DESC {
            get {
                return ResourceManager.GetString("FCN_REGIONINFO_DESC", resourceCulture);
            }
        }
        
        public static string FCN_REGIONINFO_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_REGIONINFO_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_REGIONINFO_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_REGIONINFO_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RGB_DESC {
            get {
                return ResourceManager.GetString("FCN_RGB_DESC", resourceCulture);
            }
        }
        
        public static string FCN_RGB_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_RGB_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_RGB_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_RGB_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_RIBBONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONINFO_DESC {
            get {
                return ResourceManager.GetString("FCN_RIBBONINFO_DESC", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONINFO_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_RIBBONINFO_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONINFO_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_RIBBONINFO_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_RIBBONITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONITEMINFO_DESC {
            get {
                return ResourceManager.GetString("FCN_RIBBONITEMINFO_DESC", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONITEMINFO_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_RIBBONITEMINFO_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_RIBBONITEMINFO_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_RIBBONITEMINFO_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RIGHT_DESC {
            get {
                return ResourceManager.GetString("FCN_RIGHT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_RIGHT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_RIGHT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RND_DESC {
            get {
                return ResourceManager.GetString("FCN_RND_DESC", resourceCulture);
            }
        }
        
        public static string FCN_RND_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_RND_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_ROUND_DESC {
            get {
                return ResourceManager.GetString("FCN_ROUND_DESC", resourceCulture);
            }
        }
        
        public static string FCN_ROUND_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_ROUND_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_RTRIM_DESC {
            get {
                return ResourceManager.GetString("FCN_RTRIM_DESC", resourceCulture);
            }
        }
        
        public static string FCN_RTRIM_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_RTRIM_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SCRIPTCONTEXT_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SCRIPTCONTEXT_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SCRIPTCONTEXT_DESC {
            get {
                return ResourceManager.GetString("FCN_SCRIPTCONTEXT_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SCRIPTCONTEXT_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SCRIPTCONTEXT_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SEARCHINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SEARCHINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SECOND_DESC {
            get {
                return ResourceManager.GetString("FCN_SECOND_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SECOND_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SECOND_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SELECTIONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SELECTIONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SERVER_COLUMNINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SERVER_COLUMNINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SERVER_CONNECTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SERVER_CONNECTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SERVER_DRIVERINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SERVER_DRIVERINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SESSIONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SESSIONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SGN_DESC {
            get {
                return ResourceManager.GetString("FCN_SGN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SGN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SGN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SIN_DESC {
            get {
                return ResourceManager.GetString("FCN_SIN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SIN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SIN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPACE_DESC {
            get {
                return ResourceManager.GetString("FCN_SPACE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPACE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPACE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALAREA_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALAREA_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALAREA_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALAREA_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALAREA_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALAREA_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALDISTANCE_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALDISTANCE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALDISTANCE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALDISTANCE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALDISTANCE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALDISTANCE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOBJECTDISTANCE_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOBJECTDISTANCE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOBJECTDISTANCE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOBJECTDISTANCE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOBJECTDISTANCE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOBJECTDISTANCE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOBJECTLEN_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOBJECTLEN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOBJECTLEN_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOBJECTLEN_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOBJECTLEN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOBJECTLEN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOFFSET_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOFFSET_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOFFSET_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOFFSET_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOFFSET_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOFFSET_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOFFSETXY_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOFFSETXY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOFFSETXY_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOFFSETXY_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALOFFSETXY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALOFFSETXY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALPERIMETER_DESC {
            get {
                return ResourceManager.GetString("FCN_SPHERICALPERIMETER_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALPERIMETER_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SPHERICALPERIMETER_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SPHERICALPERIMETER_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SPHERICALPERIMETER_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SQR_DESC {
            get {
                return ResourceManager.GetString("FCN_SQR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SQR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SQR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STR_DESC {
            get {
                return ResourceManager.GetString("FCN_STR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STR_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_STR_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_STRING_DESC {
            get {
                return ResourceManager.GetString("FCN_STRING_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRING_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRING_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STRINGBYTELENGTH_DESC {
            get {
                return ResourceManager.GetString("FCN_STRINGBYTELENGTH_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRINGBYTELENGTH_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRINGBYTELENGTH_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STRINGCOMPARE_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_STRINGCOMPARE_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_STRINGCOMPARE_DESC {
            get {
                return ResourceManager.GetString("FCN_STRINGCOMPARE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRINGCOMPARE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRINGCOMPARE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STRINGCOMPAREINTL_DESC {
            get {
                return ResourceManager.GetString("FCN_STRINGCOMPAREINTL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRINGCOMPAREINTL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRINGCOMPAREINTL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STRINGTODATE_DESC {
            get {
                return ResourceManager.GetString("FCN_STRINGTODATE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRINGTODATE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRINGTODATE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STRINGTODATETIME_DESC {
            get {
                return ResourceManager.GetString("FCN_STRINGTODATETIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRINGTODATETIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRINGTODATETIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STRINGTOTIME_DESC {
            get {
                return ResourceManager.GetString("FCN_STRINGTOTIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_STRINGTOTIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_STRINGTOTIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_STYLEATTR_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_STYLEATTR_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_STYLEOVERRIDEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_STYLEOVERRIDEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_SUM_DESC {
            get {
                return ResourceManager.GetString("FCN_SUM_DESC", resourceCulture);
            }
        }
        
        public static string FCN_SUM_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_SUM_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_SUM_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_SUM_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_SYSTEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_SYSTEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_TABLEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_TABLEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_TABLELISTINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_TABLELISTINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_TABLELISTSELECTIONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_TABLELISTSELECTIONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_TABLESCHEMAINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_TABLESCHEMAINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_TAN_DESC {
            get {
                return ResourceManager.GetString("FCN_TAN_DESC", resourceCulture);
            }
        }
        
        public static string FCN_TAN_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_TAN_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_TEXTSIZE_DESC {
            get {
                return ResourceManager.GetString("FCN_TEXTSIZE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_TEXTSIZE_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_TEXTSIZE_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_TEXTSIZE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_TEXTSIZE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_THEMEEXPRESSIONINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_THEMEEXPRESSIONINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_THEMEINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_THEMEINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_THEMEITEMINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_THEMEITEMINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_TIME_DESC {
            get {
                return ResourceManager.GetString("FCN_TIME_DESC", resourceCulture);
            }
        }
        
        public static string FCN_TIME_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_TIME_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_TIMEADD_DESC {
            get {
                return ResourceManager.GetString("FCN_TIMEADD_DESC", resourceCulture);
            }
        }
        
        public static string FCN_TIMEADD_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_TIMEADD_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_TIMESNAP_DESC {
            get {
                return ResourceManager.GetString("FCN_TIMESNAP_DESC", resourceCulture);
            }
        }
        
        public static string FCN_TIMESNAP_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_TIMESNAP_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_UCASE_DESC {
            get {
                return ResourceManager.GetString("FCN_UCASE_DESC", resourceCulture);
            }
        }
        
        public static string FCN_UCASE_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_UCASE_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_UNDOINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_UNDOINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_VAL_DESC {
            get {
                return ResourceManager.GetString("FCN_VAL_DESC", resourceCulture);
            }
        }
        
        public static string FCN_VAL_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_VAL_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_WEEKDAY_DESC {
            get {
                return ResourceManager.GetString("FCN_WEEKDAY_DESC", resourceCulture);
            }
        }
        
        public static string FCN_WEEKDAY_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_WEEKDAY_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_WINDOWINFO_DEFINE_FILTER {
            get {
                return ResourceManager.GetString("FCN_WINDOWINFO_DEFINE_FILTER", resourceCulture);
            }
        }
        
        public static string FCN_WTAVG_DESC {
            get {
                return ResourceManager.GetString("FCN_WTAVG_DESC", resourceCulture);
            }
        }
        
        public static string FCN_WTAVG_PARAM_DEF {
            get {
                return ResourceManager.GetString("FCN_WTAVG_PARAM_DEF", resourceCulture);
            }
        }
        
        public static string FCN_WTAVG_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_WTAVG_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FCN_YEAR_DESC {
            get {
                return ResourceManager.GetString("FCN_YEAR_DESC", resourceCulture);
            }
        }
        
        public static string FCN_YEAR_PARAM_TYPE {
            get {
                return ResourceManager.GetString("FCN_YEAR_PARAM_TYPE", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_d_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_d_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_d_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_d_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_D1_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_D1_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_D1_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_D1_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_f_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_f_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_f_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_f_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_F1_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_F1_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_F1_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_F1_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_g_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_g_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_g_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_g_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_G1_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_G1_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_G1_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_G1_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_m_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_m_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_m_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_m_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_o_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_o_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_o_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_o_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_r_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_r_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_r_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_r_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_s_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_s_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_s_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_s_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_t_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_t_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_t_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_t_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_T1_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_T1_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_T1_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_T1_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_u_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_u_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_u_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_u_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_U1_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_U1_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_U1_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_U1_Example", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_y_Desc {
            get {
                return ResourceManager.GetString("FormatSpecifier_y_Desc", resourceCulture);
            }
        }
        
        public static string FormatSpecifier_y_Example {
            get {
                return ResourceManager.GetString("FormatSpecifier_y_Example", resourceCulture);
            }
        }
        
        public static string IC_0 {
            get {
                return ResourceManager.GetString("IC_0", resourceCulture);
            }
        }
        
        public static string IC_1 {
            get {
                return ResourceManager.GetString("IC_1", resourceCulture);
            }
        }
        
        public static string IC_10 {
            get {
                return ResourceManager.GetString("IC_10", resourceCulture);
            }
        }
        
        public static string IC_11 {
            get {
                return ResourceManager.GetString("IC_11", resourceCulture);
            }
        }
        
        public static string IC_12 {
            get {
                return ResourceManager.GetString("IC_12", resourceCulture);
            }
        }
        
        public static string IC_13 {
            get {
                return ResourceManager.GetString("IC_13", resourceCulture);
            }
        }
        
        public static string IC_14 {
            get {
                return ResourceManager.GetString("IC_14", resourceCulture);
            }
        }
        
        public static string IC_16 {
            get {
                return ResourceManager.GetString("IC_16", resourceCulture);
            }
        }
        
        public static string IC_17 {
            get {
                return ResourceManager.GetString("IC_17", resourceCulture);
            }
        }
        
        public static string IC_175 {
            get {
                return ResourceManager.GetString("IC_175", resourceCulture);
            }
        }
        
        public static string IC_176 {
            get {
                return ResourceManager.GetString("IC_176", resourceCulture);
            }
        }
        
        public static string IC_177 {
            get {
                return ResourceManager.GetString("IC_177", resourceCulture);
            }
        }
        
        public static string IC_178 {
            get {
                return ResourceManager.GetString("IC_178", resourceCulture);
            }
        }
        
        public static string IC_179 {
            get {
                return ResourceManager.GetString("IC_179", resourceCulture);
            }
        }
        
        public static string IC_18 {
            get {
                return ResourceManager.GetString("IC_18", resourceCulture);
            }
        }
        
        public static string IC_180 {
            get {
                return ResourceManager.GetString("IC_180", resourceCulture);
            }
        }
        
        public static string IC_181 {
            get {
                return ResourceManager.GetString("IC_181", resourceCulture);
            }
        }
        
        public static string IC_182 {
            get {
                return ResourceManager.GetString("IC_182", resourceCulture);
            }
        }
        
        public static string IC_183 {
            get {
                return ResourceManager.GetString("IC_183", resourceCulture);
            }
        }
        
        public static string IC_184 {
            get {
                return ResourceManager.GetString("IC_184", resourceCulture);
            }
        }
        
        public static string IC_185 {
            get {
                return ResourceManager.GetString("IC_185", resourceCulture);
            }
        }
        
        public static string IC_186 {
            get {
                return ResourceManager.GetString("IC_186", resourceCulture);
            }
        }
        
        public static string IC_187 {
            get {
                return ResourceManager.GetString("IC_187", resourceCulture);
            }
        }
        
        public static string IC_188 {
            get {
                return ResourceManager.GetString("IC_188", resourceCulture);
            }
        }
        
        public static string IC_19 {
            get {
                return ResourceManager.GetString("IC_19", resourceCulture);
            }
        }
        
        public static string IC_2 {
            get {
                return ResourceManager.GetString("IC_2", resourceCulture);
            }
        }
        
        public static string IC_20 {
            get {
                return ResourceManager.GetString("IC_20", resourceCulture);
            }
        }
        
        public static string IC_21 {
            get {
                return ResourceManager.GetString("IC_21", resourceCulture);
            }
        }
        
        public static string IC_22 {
            get {
                return ResourceManager.GetString("IC_22", resourceCulture);
            }
        }
        
        public static string IC_23 {
            get {
                return ResourceManager.GetString("IC_23", resourceCulture);
            }
        }
        
        public static string IC_24 {
            get {
                return ResourceManager.GetString("IC_24", resourceCulture);
            }
        }
        
        public static string IC_25 {
            get {
                return ResourceManager.GetString("IC_25", resourceCulture);
            }
        }
        
        public static string IC_26 {
            get {
                return ResourceManager.GetString("IC_26", resourceCulture);
            }
        }
        
        public static string IC_27 {
            get {
                return ResourceManager.GetString("IC_27", resourceCulture);
            }
        }
        
        public static string IC_28 {
            get {
                return ResourceManager.GetString("IC_28", resourceCulture);
            }
        }
        
        public static string IC_29 {
            get {
                return ResourceManager.GetString("IC_29", resourceCulture);
            }
        }
        
        public static string IC_3 {
            get {
                return ResourceManager.GetString("IC_3", resourceCulture);
            }
        }
        
        public static string IC_30 {
            get {
                return ResourceManager.GetString("IC_30", resourceCulture);
            }
        }
        
        public static string IC_31 {
            get {
                return ResourceManager.GetString("IC_31", resourceCulture);
            }
        }
        
        public static string IC_32 {
            get {
                return ResourceManager.GetString("IC_32", resourceCulture);
            }
        }
        
        public static string IC_321 {
            get {
                return ResourceManager.GetString("IC_321", resourceCulture);
            }
        }
        
        public static string IC_322 {
            get {
                return ResourceManager.GetString("IC_322", resourceCulture);
            }
        }
        
        public static string IC_323 {
            get {
                return ResourceManager.GetString("IC_323", resourceCulture);
            }
        }
        
        public static string IC_324 {
            get {
                return ResourceManager.GetString("IC_324", resourceCulture);
            }
        }
        
        public static string IC_325 {
            get {
                return ResourceManager.GetString("IC_325", resourceCulture);
            }
        }
        
        public static string IC_33 {
            get {
                return ResourceManager.GetString("IC_33", resourceCulture);
            }
        }
        
        public static string IC_332 {
            get {
                return ResourceManager.GetString("IC_332", resourceCulture);
            }
        }
        
        public static string IC_333 {
            get {
                return ResourceManager.GetString("IC_333", resourceCulture);
            }
        }
        
        public static string IC_334 {
            get {
                return ResourceManager.GetString("IC_334", resourceCulture);
            }
        }
        
        public static string IC_335 {
            get {
                return ResourceManager.GetString("IC_335", resourceCulture);
            }
        }
        
        public static string IC_336 {
            get {
                return ResourceManager.GetString("IC_336", resourceCulture);
            }
        }
        
        public static string IC_337 {
            get {
                return ResourceManager.GetString("IC_337", resourceCulture);
            }
        }
        
        public static string IC_338 {
            get {
                return ResourceManager.GetString("IC_338", resourceCulture);
            }
        }
        
        public static string IC_339 {
            get {
                return ResourceManager.GetString("IC_339", resourceCulture);
            }
        }
        
        public static string IC_34 {
            get {
                return ResourceManager.GetString("IC_34", resourceCulture);
            }
        }
        
        public static string IC_340 {
            get {
                return ResourceManager.GetString("IC_340", resourceCulture);
            }
        }
        
        public static string IC_341 {
            get {
                return ResourceManager.GetString("IC_341", resourceCulture);
            }
        }
        
        public static string IC_342 {
            get {
                return ResourceManager.GetString("IC_342", resourceCulture);
            }
        }
        
        public static string IC_343 {
            get {
                return ResourceManager.GetString("IC_343", resourceCulture);
            }
        }
        
        public static string IC_344 {
            get {
                return ResourceManager.GetString("IC_344", resourceCulture);
            }
        }
        
        public static string IC_345 {
            get {
                return ResourceManager.GetString("IC_345", resourceCulture);
            }
        }
        
        public static string IC_346 {
            get {
                return ResourceManager.GetString("IC_346", resourceCulture);
            }
        }
        
        public static string IC_347 {
            get {
                return ResourceManager.GetString("IC_347", resourceCulture);
            }
        }
        
        public static string IC_348 {
            get {
                return ResourceManager.GetString("IC_348", resourceCulture);
            }
        }
        
        public static string IC_349 {
            get {
                return ResourceManager.GetString("IC_349", resourceCulture);
            }
        }
        
        public static string IC_35 {
            get {
                return ResourceManager.GetString("IC_35", resourceCulture);
            }
        }
        
        public static string IC_350 {
            get {
                return ResourceManager.GetString("IC_350", resourceCulture);
            }
        }
        
        public static string IC_351 {
            get {
                return ResourceManager.GetString("IC_351", resourceCulture);
            }
        }
        
        public static string IC_352 {
            get {
                return ResourceManager.GetString("IC_352", resourceCulture);
            }
        }
        
        public static string IC_353 {
            get {
                return ResourceManager.GetString("IC_353", resourceCulture);
            }
        }
        
        public static string IC_354 {
            get {
                return ResourceManager.GetString("IC_354", resourceCulture);
            }
        }
        
        public static string IC_355 {
            get {
                return ResourceManager.GetString("IC_355", resourceCulture);
            }
        }
        
        public static string IC_356 {
            get {
                return ResourceManager.GetString("IC_356", resourceCulture);
            }
        }
        
        public static string IC_357 {
            get {
                return ResourceManager.GetString("IC_357", resourceCulture);
            }
        }
        
        public static string IC_358 {
            get {
                return ResourceManager.GetString("IC_358", resourceCulture);
            }
        }
        
        public static string IC_359 {
            get {
                return ResourceManager.GetString("IC_359", resourceCulture);
            }
        }
        
        public static string IC_36 {
            get {
                return ResourceManager.GetString("IC_36", resourceCulture);
            }
        }
        
        public static string IC_360 {
            get {
                return ResourceManager.GetString("IC_360", resourceCulture);
            }
        }
        
        public static string IC_361 {
            get {
                return ResourceManager.GetString("IC_361", resourceCulture);
            }
        }
        
        public static string IC_362 {
            get {
                return ResourceManager.GetString("IC_362", resourceCulture);
            }
        }
        
        public static string IC_363 {
            get {
                return ResourceManager.GetString("IC_363", resourceCulture);
            }
        }
        
        public static string IC_364 {
            get {
                return ResourceManager.GetString("IC_364", resourceCulture);
            }
        }
        
        public static string IC_365 {
            get {
                return ResourceManager.GetString("IC_365", resourceCulture);
            }
        }
        
        public static string IC_366 {
            get {
                return ResourceManager.GetString("IC_366", resourceCulture);
            }
        }
        
        public static string IC_367 {
            get {
                return ResourceManager.GetString("IC_367", resourceCulture);
            }
        }
        
        public static string IC_368 {
            get {
                return ResourceManager.GetString("IC_368", resourceCulture);
            }
        }
        
        public static string IC_37 {
            get {
                return ResourceManager.GetString("IC_37", resourceCulture);
            }
        }
        
        public static string IC_38 {
            get {
                return ResourceManager.GetString("IC_38", resourceCulture);
            }
        }
        
        public static string IC_39 {
            get {
                return ResourceManager.GetString("IC_39", resourceCulture);
            }
        }
        
        public static string IC_4 {
            get {
                return ResourceManager.GetString("IC_4", resourceCulture);
            }
        }
        
        public static string IC_40 {
            get {
                return ResourceManager.GetString("IC_40", resourceCulture);
            }
        }
        
        public static string IC_41 {
            get {
                return ResourceManager.GetString("IC_41", resourceCulture);
            }
        }
        
        public static string IC_42 {
            get {
                return ResourceManager.GetString("IC_42", resourceCulture);
            }
        }
        
        public static string IC_43 {
            get {
                return ResourceManager.GetString("IC_43", resourceCulture);
            }
        }
        
        public static string IC_44 {
            get {
                return ResourceManager.GetString("IC_44", resourceCulture);
            }
        }
        
        public static string IC_45 {
            get {
                return ResourceManager.GetString("IC_45", resourceCulture);
            }
        }
        
        public static string IC_46 {
            get {
                return ResourceManager.GetString("IC_46", resourceCulture);
            }
        }
        
        public static string IC_5 {
            get {
                return ResourceManager.GetString("IC_5", resourceCulture);
            }
        }
        
        public static string IC_6 {
            get {
                return ResourceManager.GetString("IC_6", resourceCulture);
            }
        }
        
        public static string IC_7 {
            get {
                return ResourceManager.GetString("IC_7", resourceCulture);
            }
        }
        
        public static string IC_8 {
            get {
                return ResourceManager.GetString("IC_8", resourceCulture);
            }
        }
        
        public static string IC_9 {
            get {
                return ResourceManager.GetString("IC_9", resourceCulture);
            }
        }
        
        public static string ToolTip_Rows {
            get {
                return ResourceManager.GetString("ToolTip_Rows", resourceCulture);
            }
        }
        
        public static string UndoButton_Label_Redo {
            get {
                return ResourceManager.GetString("UndoButton_Label_Redo", resourceCulture);
            }
        }
        
        public static string UndoButton_Label_Undo {
            get {
                return ResourceManager.GetString("UndoButton_Label_Undo", resourceCulture);
            }
        }
    }
}
