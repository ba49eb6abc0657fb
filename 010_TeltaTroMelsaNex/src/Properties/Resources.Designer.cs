namespace galnebex.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("galnebex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string PaperUnit_Centimeter_Display_Value {
            get {
                return ResourceManager.GetString("PaperUnit_Centimeter_Display_Value", resourceCulture);
            }
        }

        internal static string PaperUnit_Inch_Display_value {
            get {
                return ResourceManager.GetString("PaperUnit_Inch_Display_value", resourceCulture);
            }
        }

        internal static string PaperUnit_Millimeter_Display_Value {
            get {
                return ResourceManager.GetString("PaperUnit_Millimeter_Display_Value", resourceCulture);
            }
        }

        internal static string PaperUnit_Pica_Display_Value {
            get {
                return ResourceManager.GetString("PaperUnit_Pica_Display_Value", resourceCulture);
            }
        }

        internal static string PaperUnit_Point_Display_Value {
            get {
                return ResourceManager.GetString("PaperUnit_Point_Display_Value", resourceCulture);
            }
        }

        internal static string Warning_Min_Max {
            get {
                return ResourceManager.GetString("Warning_Min_Max", resourceCulture);
            }
        }

        internal static string Warning_Positive {
            get {
                return ResourceManager.GetString("Warning_Positive", resourceCulture);
            }
        }

        internal static string Warning_Smaller_Positive {
            get {
                return ResourceManager.GetString("Warning_Smaller_Positive", resourceCulture);
            }
        }
    }
}
