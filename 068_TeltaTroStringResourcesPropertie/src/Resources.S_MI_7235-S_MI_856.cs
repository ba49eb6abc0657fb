namespace TeltaTro.StringResources.Properties {
    using System;
    
    
    public partial class Resources {

        /// <summary>
        /// Properties in this class are ordered by their key as text, not by number, so S_MI_7266
        /// comes before S_MI_727 and S_MI_724 sits between S_MI_7239 and S_MI_7240. A new entry
        /// belongs at its place in that text order.
        /// </summary>
        public static string S_MI_7235 {
            get {
                // The key passed here is a plain string and must match the resource name exactly.
                // Renaming the property does not rename the resource, and renaming only one of the
                // two breaks the lookup. ResourceManager.GetString returns null when no resource
                // set for the culture or its fallbacks has the key, so callers receive null, not
                // an exception, for a missing entry.
                return ResourceManager.GetString("S_MI_7235", resourceCulture);
            }
        }

        public static string S_MI_7236 {
            get {
                return ResourceManager.GetString("S_MI_7236", resourceCulture);
            }
        }

        public static string S_MI_7237 {
            get {
                return ResourceManager.GetString("S_MI_7237", resourceCulture);
            }
        }

        public static string S_MI_7238 {
            get {
                return ResourceManager.GetString("S_MI_7238", resourceCulture);
            }
        }

        public static string S_MI_7239 {
            get {
                return ResourceManager.GetString("S_MI_7239", resourceCulture);
            }
        }

        /// <summary>
        /// S_MI_724 is a separate key from S_MI_7240 to S_MI_7249. The shared prefix means nothing
        /// to the lookup, which compares the whole key.
        /// </summary>
        public static string S_MI_724 {
            get {
                return ResourceManager.GetString("S_MI_724", resourceCulture);
            }
        }

        public static string S_MI_7240 {
            get {
                return ResourceManager.GetString("S_MI_7240", resourceCulture);
            }
        }

        public static string S_MI_7241 {
            get {
                return ResourceManager.GetString("S_MI_7241", resourceCulture);
            }
        }

        public static string S_MI_7242 {
            get {
                return ResourceManager.GetString("S_MI_7242", resourceCulture);
            }
        }

        public static string S_MI_7243 {
            get {
                return ResourceManager.GetString("S_MI_7243", resourceCulture);
            }
        }

        public static string S_MI_7244 {
            get {
                return ResourceManager.GetString("S_MI_7244", resourceCulture);
            }
        }

        public static string S_MI_7245 {
            get {
                return ResourceManager.GetString("S_MI_7245", resourceCulture);
            }
        }

        public static string S_MI_7246 {
            get {
                return ResourceManager.GetString("S_MI_7246", resourceCulture);
            }
        }

        public static string S_MI_7247 {
            get {
                return ResourceManager.GetString("S_MI_7247", resourceCulture);
            }
        }

        public static string S_MI_7248 {
            get {
                return ResourceManager.GetString("S_MI_7248", resourceCulture);
            }
        }

        public static string S_MI_7249 {
            get {
                return ResourceManager.GetString("S_MI_7249", resourceCulture);
            }
        }

        public static string S_MI_725 {
            get {
                return ResourceManager.GetString("S_MI_725", resourceCulture);
            }
        }

        public static string S_MI_7250 {
            get {
                return ResourceManager.GetString("S_MI_7250", resourceCulture);
            }
        }

        public static string S_MI_7251 {
            get {
                return ResourceManager.GetString("S_MI_7251", resourceCulture);
            }
        }

        public static string S_MI_7252 {
            get {
                return ResourceManager.GetString("S_MI_7252", resourceCulture);
            }
        }

        public static string S_MI_7253 {
            get {
                return ResourceManager.GetString("S_MI_7253", resourceCulture);
            }
        }

        public static string S_MI_7254 {
            get {
                return ResourceManager.GetString("S_MI_7254", resourceCulture);
            }
        }

        public static string S_MI_7255 {
            get {
                return ResourceManager.GetString("S_MI_7255", resourceCulture);
            }
        }

        public static string S_MI_7256 {
            get {
                return ResourceManager.GetString("S_MI_7256", resourceCulture);
            }
        }

        public static string S_MI_7257 {
            get {
                return ResourceManager.GetString("S_MI_7257", resourceCulture);
            }
        }

        public static string S_MI_7258 {
            get {
                return ResourceManager.GetString("S_MI_7258", resourceCulture);
            }
        }

        public static string S_MI_7259 {
            get {
                return ResourceManager.GetString("S_MI_7259", resourceCulture);
            }
        }

        public static string S_MI_726 {
            get {
                return ResourceManager.GetString("S_MI_726", resourceCulture);
            }
        }

        public static string S_MI_7260 {
            get {
                return ResourceManager.GetString("S_MI_7260", resourceCulture);
            }
        }

        public static string S_MI_7261 {
            get {
                return ResourceManager.GetString("S_MI_7261", resourceCulture);
            }
        }

        public static string S_MI_7262 {
            get {
                return ResourceManager.GetString("S_MI_7262", resourceCulture);
            }
        }

        public static string S_MI_7263 {
            get {
                return ResourceManager.GetString("S_MI_7263", resourceCulture);
            }
        }

        public static string S_MI_7264 {
            get {
                return ResourceManager.GetString("S_MI_7264", resourceCulture);
            }
        }

        public static string S_MI_7265 {
            get {
                return ResourceManager.GetString("S_MI_7265", resourceCulture);
            }
        }

        public static string S_MI_7266 {
            get {
                return ResourceManager.GetString("S_MI_7266", resourceCulture);
            }
        }

        public static string S_MI_727 {
            get {
                return ResourceManager.GetString("S_MI_727", resourceCulture);
            }
        }

        public static string S_MI_728 {
            get {
                return ResourceManager.GetString("S_MI_728", resourceCulture);
            }
        }

        public static string S_MI_729 {
            get {
                return ResourceManager.GetString("S_MI_729", resourceCulture);
            }
        }

        public static string S_MI_730 {
            get {
                return ResourceManager.GetString("S_MI_730", resourceCulture);
            }
        }

        /// <summary>
        /// The keys jump from S_MI_7266 to S_MI_7300 and from S_MI_7306 to S_MI_7325. The lookup
        /// only needs exact keys, so the numbers do not have to be contiguous.
        /// </summary>
        public static string S_MI_7300 {
            get {
                return ResourceManager.GetString("S_MI_7300", resourceCulture);
            }
        }

        public static string S_MI_7301 {
            get {
                return ResourceManager.GetString("S_MI_7301", resourceCulture);
            }
        }

        public static string S_MI_7302 {
            get {
                return ResourceManager.GetString("S_MI_7302", resourceCulture);
            }
        }

        public static string S_MI_7303 {
            get {
                return ResourceManager.GetString("S_MI_7303", resourceCulture);
            }
        }

        public static string S_MI_7304 {
            get {
                return ResourceManager.GetString("S_MI_7304", resourceCulture);
            }
        }

        public static string S_MI_7305 {
            get {
                return ResourceManager.GetString("S_MI_7305", resourceCulture);
            }
        }

        public static string S_MI_7306 {
            get {
                return ResourceManager.GetString("S_MI_7306", resourceCulture);
            }
        }

        public static string S_MI_731 {
            get {
                return ResourceManager.GetString("S_MI_731", resourceCulture);
            }
        }

        public static string S_MI_732 {
            get {
                return ResourceManager.GetString("S_MI_732", resourceCulture);
            }
        }

        public static string S_MI_7325 {
            get {
                return ResourceManager.GetString("S_MI_7325", resourceCulture);
            }
        }

        public static string S_MI_7326 {
            get {
                return ResourceManager.GetString("S_MI_7326", resourceCulture);
            }
        }

        public static string S_MI_733 {
            get {
                return ResourceManager.GetString("S_MI_733", resourceCulture);
            }
        }

        public static string S_MI_734 {
            get {
                return ResourceManager.GetString("S_MI_734", resourceCulture);
            }
        }

        public static string S_MI_735 {
            get {
                return ResourceManager.GetString("S_MI_735", resourceCulture);
            }
        }

        public static string S_MI_736 {
            get {
                return ResourceManager.GetString("S_MI_736", resourceCulture);
            }
        }

        public static string S_MI_737 {
            get {
                return ResourceManager.GetString("S_MI_737", resourceCulture);
            }
        }

        public static string S_MI_738 {
            get {
                return ResourceManager.GetString("S_MI_738", resourceCulture);
            }
        }

        public static string S_MI_739 {
            get {
                return ResourceManager.GetString("S_MI_739", resourceCulture);
            }
        }

        public static string S_MI_740 {
            get {
                return ResourceManager.GetString("S_MI_740", resourceCulture);
            }
        }

        public static string S_MI_741 {
            get {
                return ResourceManager.GetString("S_MI_741", resourceCulture);
            }
        }

        public static string S_MI_742 {
            get {
                return ResourceManager.GetString("S_MI_742", resourceCulture);
            }
        }

        public static string S_MI_743 {
            get {
                return ResourceManager.GetString("S_MI_743", resourceCulture);
            }
        }

        public static string S_MI_744 {
            get {
                return ResourceManager.GetString("S_MI_744", resourceCulture);
            }
        }

        public static string S_MI_745 {
            get {
                return ResourceManager.GetString("S_MI_745", resourceCulture);
            }
        }

        public static string S_MI_746 {
            get {
                return ResourceManager.GetString("S_MI_746", resourceCulture);
            }
        }

        public static string S_MI_747 {
            get {
                return ResourceManager.GetString("S_MI_747", resourceCulture);
            }
        }

        public static string S_MI_748 {
            get {
                return ResourceManager.GetString("S_MI_748", resourceCulture);
            }
        }

        public static string S_MI_749 {
            get {
                return ResourceManager.GetString("S_MI_749", resourceCulture);
            }
        }

        public static string S_MI_750 {
            get {
                return ResourceManager.GetString("S_MI_750", resourceCulture);
            }
        }

        public static string S_MI_751 {
            get {
                return ResourceManager.GetString("S_MI_751", resourceCulture);
            }
        }

        public static string S_MI_752 {
            get {
                return ResourceManager.GetString("S_MI_752", resourceCulture);
            }
        }

        public static string S_MI_753 {
            get {
                return ResourceManager.GetString("S_MI_753", resourceCulture);
            }
        }

        public static string S_MI_754 {
            get {
                return ResourceManager.GetString("S_MI_754", resourceCulture);
            }
        }

        public static string S_MI_755 {
            get {
                return ResourceManager.GetString("S_MI_755", resourceCulture);
            }
        }

        public static string S_MI_756 {
            get {
                return ResourceManager.GetString("S_MI_756", resourceCulture);
            }
        }

        public static string S_MI_757 {
            get {
                return ResourceManager.GetString("S_MI_757", resourceCulture);
            }
        }

        public static string S_MI_758 {
            get {
                return ResourceManager.GetString("S_MI_758", resourceCulture);
            }
        }

        public static string S_MI_759 {
            get {
                return ResourceManager.GetString("S_MI_759", resourceCulture);
            }
        }

        public static string S_MI_760 {
            get {
                return ResourceManager.GetString("S_MI_760", resourceCulture);
            }
        }

        public static string S_MI_761 {
            get {
                return ResourceManager.GetString("S_MI_761", resourceCulture);
            }
        }

        public static string S_MI_7619 {
            get {
                return ResourceManager.GetString("S_MI_7619", resourceCulture);
            }
        }

        public static string S_MI_762 {
            get {
                return ResourceManager.GetString("S_MI_762", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove Map Item.
        /// </summary>
        public static string S_MI_7620 {
            get {
                return ResourceManager.GetString("S_MI_7620", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change Map Item.
        /// </summary>
        public static string S_MI_7621 {
            get {
                return ResourceManager.GetString("S_MI_7621", resourceCulture);
            }
        }

        public static string S_MI_763 {
            get {
                return ResourceManager.GetString("S_MI_763", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have no open map.  Please open a map or create a new one before adding a map item..
        /// </summary>
        public static string S_MI_7630 {
            // Several "no open map" prompts differ only in the item named (map item here, then
            // Picture Column, legend column, label). Each is its own key, so a caller must pick
            // the one matching its action.
            get {
                return ResourceManager.GetString("S_MI_7630", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Data for {0} could not be modified..
        /// </summary>
        public static string S_MI_7631 {
            // The text holds a {0} placeholder, so it is meant for string.Format with at least one
            // argument. Formatting it with no arguments throws FormatException. A translation that
            // drops or renumbers the placeholder changes what is shown.
            get {
                return ResourceManager.GetString("S_MI_7631", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to select an alternate area object, because the alternate area does not have a spatial extent..
        /// </summary>
        public static string S_MI_7632 {
            get {
                return ResourceManager.GetString("S_MI_7632", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to select the &apos;Show area&apos; button; no primary area objects selected..
        /// </summary>
        public static string S_MI_7633 {
            // In the XML comment, &apos; stands for a plain apostrophe. The returned text contains
            // the ' character, not the entity.
            get {
                return ResourceManager.GetString("S_MI_7633", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not update the following tables.  The active Gazetteer is based on read-only tables..
        /// </summary>
        public static string S_MI_7634 {
            get {
                return ResourceManager.GetString("S_MI_7634", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening {0}.
        /// </summary>
        public static string S_MI_764 {
            get {
                return ResourceManager.GetString("S_MI_764", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} already in use in Current Workspace. Proceed anyway?.
        /// </summary>
        public static string S_MI_765 {
            // Formatted with one argument. The returned text ends in a question, so callers show
            // it as a yes/no prompt.
            get {
                return ResourceManager.GetString("S_MI_765", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing Barchart Thematic Layers Tool.
        /// </summary>
        public static string S_MI_766 {
            get {
                return ResourceManager.GetString("S_MI_766", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid File, missing Surfer header..
        /// </summary>
        public static string S_MI_767 {
            get {
                return ResourceManager.GetString("S_MI_767", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid File, number of grid points inconsistent with header specifications..
        /// </summary>
        public static string S_MI_768 {
            get {
                return ResourceManager.GetString("S_MI_768", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reading {0}.
        /// </summary>
        public static string S_MI_769 {
            get {
                return ResourceManager.GetString("S_MI_769", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Primary Areas by Attribute.
        /// </summary>
        public static string S_MI_7729 {
            get {
                return ResourceManager.GetString("S_MI_7729", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Working.
        /// </summary>
        public static string S_MI_770 {
            get {
                return ResourceManager.GetString("S_MI_770", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An unknown error occurred. The error message is: {0}.
        /// </summary>
        public static string S_MI_7730 {
            get {
                return ResourceManager.GetString("S_MI_7730", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No table has been selected.  Please choose a table..
        /// </summary>
        public static string S_MI_771 {
            get {
                return ResourceManager.GetString("S_MI_771", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Looking up {0}.
        /// </summary>
        public static string S_MI_772 {
            get {
                return ResourceManager.GetString("S_MI_772", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not enough memory to create list..
        /// </summary>
        public static string S_MI_773 {
            get {
                return ResourceManager.GetString("S_MI_773", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} Tools.
        /// </summary>
        public static string S_MI_774 {
            get {
                return ResourceManager.GetString("S_MI_774", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conversion Error. Incompatible data type..
        /// </summary>
        public static string S_MI_775 {
            get {
                return ResourceManager.GetString("S_MI_775", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have no open map.  Please open a map or create a new one before adding a Picture Column.
        /// </summary>
        public static string S_MI_776 {
            get {
                return ResourceManager.GetString("S_MI_776", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;None&gt;.
        /// </summary>
        public static string S_MI_777 {
            // The comment shows &lt;None&gt;, which is the XML escape of <None>. The returned text
            // contains the angle brackets themselves.
            get {
                return ResourceManager.GetString("S_MI_777", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The entered table name or named view is invalid, please enter a valid name..
        /// </summary>
        public static string S_MI_778 {
            get {
                return ResourceManager.GetString("S_MI_778", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} method could not be found in displaymaps.cs custom action.
        /// </summary>
        public static string S_MI_779 {
            // The text names a source file and a {0} method. The words are only message content;
            // the lookup does not check that the file or method exists.
            get {
                return ResourceManager.GetString("S_MI_779", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No driver available to format Picture Column.
        /// </summary>
        public static string S_MI_780 {
            get {
                return ResourceManager.GetString("S_MI_780", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; Driver is missing..
        /// </summary>
        public static string S_MI_781 {
            get {
                return ResourceManager.GetString("S_MI_781", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column Format object is invalid..
        /// </summary>
        public static string S_MI_782 {
            get {
                return ResourceManager.GetString("S_MI_782", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drivers Object not initialized..
        /// </summary>
        public static string S_MI_783 {
            get {
                return ResourceManager.GetString("S_MI_783", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} tool state is not properly initialized..
        /// </summary>
        public static string S_MI_784 {
            get {
                return ResourceManager.GetString("S_MI_784", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;{0}&gt; is not a Valid Path..
        /// </summary>
        public static string S_MI_785 {
            // Returns a text with {0} inside angle brackets. The brackets are literal characters,
            // so string.Format fills only {0}.
            get {
                return ResourceManager.GetString("S_MI_785", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not enough memory to start the tool..
        /// </summary>
        public static string S_MI_786 {
            get {
                return ResourceManager.GetString("S_MI_786", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have no open map.  Please open a map or create a new one before adding a legend column..
        /// </summary>
        public static string S_MI_787 {
            get {
                return ResourceManager.GetString("S_MI_787", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose {0} layer (window/frame) to add to layout.
        /// </summary>
        public static string S_MI_788 {
            get {
                return ResourceManager.GetString("S_MI_788", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Map Window is NULL..
        /// </summary>
        public static string S_MI_789 {
            get {
                return ResourceManager.GetString("S_MI_789", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attach a Column.
        /// </summary>
        public static string S_MI_790 {
            get {
                return ResourceManager.GetString("S_MI_790", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string S_MI_791 {
            get {
                return ResourceManager.GetString("S_MI_791", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Label Line.
        /// </summary>
        public static string S_MI_792 {
            get {
                return ResourceManager.GetString("S_MI_792", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not load the Screen Probe DLL.
        /// </summary>
        public static string S_MI_793 {
            get {
                return ResourceManager.GetString("S_MI_793", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set as Adornment.
        /// </summary>
        public static string S_MI_794 {
            get {
                return ResourceManager.GetString("S_MI_794", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set as non-Adornment.
        /// </summary>
        public static string S_MI_795 {
            get {
                return ResourceManager.GetString("S_MI_795", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import External Data.
        /// </summary>
        public static string S_MI_796 {
            get {
                return ResourceManager.GetString("S_MI_796", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An error has occurred importing data.
        /// </summary>
        public static string S_MI_797 {
            get {
                return ResourceManager.GetString("S_MI_797", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retaining file &apos;{0}&apos; because it contains rows that could not be imported..
        /// </summary>
        public static string S_MI_798 {
            get {
                return ResourceManager.GetString("S_MI_798", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing of &apos;{0}&apos; file has begun..
        /// </summary>
        public static string S_MI_799 {
            get {
                return ResourceManager.GetString("S_MI_799", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Data.
        /// </summary>
        public static string S_MI_800 {
            get {
                return ResourceManager.GetString("S_MI_800", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .bmp format.
        /// </summary>
        public static string S_MI_8000 {
            get {
                return ResourceManager.GetString("S_MI_8000", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .bil format.
        /// </summary>
        public static string S_MI_8001 {
            get {
                return ResourceManager.GetString("S_MI_8001", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .ecw format.
        /// </summary>
        public static string S_MI_8002 {
            get {
                return ResourceManager.GetString("S_MI_8002", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .jp2 format.
        /// </summary>
        public static string S_MI_8003 {
            get {
                return ResourceManager.GetString("S_MI_8003", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .ntf format.
        /// </summary>
        public static string S_MI_8004 {
            get {
                return ResourceManager.GetString("S_MI_8004", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .osm.pbf format.
        /// </summary>
        public static string S_MI_8005 {
            get {
                return ResourceManager.GetString("S_MI_8005", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .osm.pbf format failed.
        /// </summary>
        public static string S_MI_8006 {
            get {
                return ResourceManager.GetString("S_MI_8006", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .pdf format.
        /// </summary>
        public static string S_MI_8007 {
            get {
                return ResourceManager.GetString("S_MI_8007", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .pdf format failed.
        /// </summary>
        public static string S_MI_8008 {
            get {
                return ResourceManager.GetString("S_MI_8008", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .png format.
        /// </summary>
        public static string S_MI_8009 {
            get {
                return ResourceManager.GetString("S_MI_8009", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data processes.
        /// </summary>
        public static string S_MI_801 {
            get {
                return ResourceManager.GetString("S_MI_801", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .tif format.
        /// </summary>
        public static string S_MI_8010 {
            get {
                return ResourceManager.GetString("S_MI_8010", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .zmpk format.
        /// </summary>
        public static string S_MI_8011 {
            get {
                return ResourceManager.GetString("S_MI_8011", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .zmpk format failed.
        /// </summary>
        public static string S_MI_8012 {
            get {
                return ResourceManager.GetString("S_MI_8012", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos;
        ///in .jpg, .gif, .webp formats
        ///requires Internet connection.
        /// </summary>
        public static string S_MI_8013 {
            // The text spans three lines, so the returned string contains line breaks. Callers
            // laying it out in a single-line control will see it wrapped or cut at those breaks.
            get {
                return ResourceManager.GetString("S_MI_8013", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create region.
        /// </summary>
        public static string S_MI_802 {
            get {
                return ResourceManager.GetString("S_MI_802", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Set Default Symbol.
        /// </summary>
        public static string S_MI_803 {
            get {
                return ResourceManager.GetString("S_MI_803", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Amending INDEX Table.
        /// </summary>
        public static string S_MI_804 {
            get {
                return ResourceManager.GetString("S_MI_804", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No table selected.
        /// </summary>
        public static string S_MI_805 {
            get {
                return ResourceManager.GetString("S_MI_805", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drivers required for thematic mapping.
        /// </summary>
        public static string S_MI_806 {
            get {
                return ResourceManager.GetString("S_MI_806", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to that table does not have selectable objects.
        /// </summary>
        public static string S_MI_807 {
            get {
                return ResourceManager.GetString("S_MI_807", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Region.
        /// </summary>
        public static string S_MI_808 {
            get {
                return ResourceManager.GetString("S_MI_808", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have no open map.  Please open a map or create a new one before adding a label..
        /// </summary>
        public static string S_MI_809 {
            get {
                return ResourceManager.GetString("S_MI_809", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Thematic Layer.
        /// </summary>
        public static string S_MI_810 {
            get {
                return ResourceManager.GetString("S_MI_810", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Vector.
        /// </summary>
        public static string S_MI_8100 {
            get {
                return ResourceManager.GetString("S_MI_8100", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Grid.
        /// </summary>
        public static string S_MI_8101 {
            get {
                return ResourceManager.GetString("S_MI_8101", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OpenStreetMap.
        /// </summary>
        public static string S_MI_8102 {
            // S_MI_8102 and S_MI_8504 hold the same text under different keys. A translation can
            // change one without the other, so callers should use the key tied to their own
            // screen.
            get {
                return ResourceManager.GetString("S_MI_8102", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WMS.
        /// </summary>
        public static string S_MI_8103 {
            get {
                return ResourceManager.GetString("S_MI_8103", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WMTS.
        /// </summary>
        public static string S_MI_8104 {
            get {
                return ResourceManager.GetString("S_MI_8104", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Route planner.
        /// </summary>
        public static string S_MI_811 {
            get {
                return ResourceManager.GetString("S_MI_811", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos;.
        /// </summary>
        public static string S_MI_8110 {
            get {
                return ResourceManager.GetString("S_MI_8110", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; failed.
        /// </summary>
        public static string S_MI_8111 {
            get {
                return ResourceManager.GetString("S_MI_8111", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .gpkg format.
        /// </summary>
        public static string S_MI_8112 {
            get {
                return ResourceManager.GetString("S_MI_8112", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .csv format.
        /// </summary>
        public static string S_MI_8113 {
            get {
                return ResourceManager.GetString("S_MI_8113", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .gpx format.
        /// </summary>
        public static string S_MI_8114 {
            get {
                return ResourceManager.GetString("S_MI_8114", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; in .geojson format.
        /// </summary>
        public static string S_MI_8115 {
            get {
                return ResourceManager.GetString("S_MI_8115", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Important: The Earth Datum (EarthLocationDatum) of this table does not match that of the dataset you are trying to import.  TeltaTro will attempt to convert from one datum into the other.
        ///
        ///If you do not want to convert from one datum to another, you can import the data by passing in the Earth Datum value from the source dataset..
        /// </summary>
        public static string S_MI_812 {
            // This long text contains a blank line between its two paragraphs. Any replacement or
            // translation should keep both parts, because the second tells the user how to avoid
            // the conversion the first one announces.
            get {
                return ResourceManager.GetString("S_MI_812", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Geocode Addresses.
        /// </summary>
        public static string S_MI_813 {
            get {
                return ResourceManager.GetString("S_MI_813", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a table first..
        /// </summary>
        public static string S_MI_814 {
            get {
                return ResourceManager.GetString("S_MI_814", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No valid field name found, choose a valid field..
        /// </summary>
        public static string S_MI_815 {
            get {
                return ResourceManager.GetString("S_MI_815", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Geocoding is not available in this release of TeltaTro..
        /// </summary>
        public static string S_MI_816 {
            get {
                return ResourceManager.GetString("S_MI_816", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clear label line.
        /// </summary>
        public static string S_MI_817 {
            get {
                return ResourceManager.GetString("S_MI_817", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the geocoding field.
        /// </summary>
        public static string S_MI_818 {
            get {
                return ResourceManager.GetString("S_MI_818", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Label Format.
        /// </summary>
        public static string S_MI_819 {
            get {
                return ResourceManager.GetString("S_MI_819", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove PolyLine Object.
        /// </summary>
        public static string S_MI_8199 {
            get {
                return ResourceManager.GetString("S_MI_8199", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File contains data from {0}, but the current coordinate system is {1}. Reproject the table into the current coordinate system!.
        /// </summary>
        public static string S_MI_820 {
            // Takes two arguments: {0} is the source named in the file and {1} is the current one.
            // Swapping them in string.Format reverses the meaning of the message.
            get {
                return ResourceManager.GetString("S_MI_820", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} Command is not applicable in Layout Mode..
        /// </summary>
        public static string S_MI_821 {
            get {
                return ResourceManager.GetString("S_MI_821", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} Command is not applicable in Map Mode..
        /// </summary>
        public static string S_MI_822 {
            get {
                return ResourceManager.GetString("S_MI_822", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add X and Y Columns.
        /// </summary>
        public static string S_MI_8220 {
            get {
                return ResourceManager.GetString("S_MI_8220", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the X Field and Y Field that specifies the location of each Point..
        /// </summary>
        public static string S_MI_8221 {
            get {
                return ResourceManager.GetString("S_MI_8221", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The points in the chosen fields are invalid..
        /// </summary>
        public static string S_MI_8222 {
            get {
                return ResourceManager.GetString("S_MI_8222", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modify selected objects&apos; style/symbol.
        /// </summary>
        public static string S_MI_823 {
            get {
                return ResourceManager.GetString("S_MI_823", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Text Object.
        /// </summary>
        public static string S_MI_824 {
            get {
                return ResourceManager.GetString("S_MI_824", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Data from ODBC Layer.
        /// </summary>
        public static string S_MI_825 {
            get {
                return ResourceManager.GetString("S_MI_825", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing Data From ODBC Server.
        /// </summary>
        public static string S_MI_8250 {
            get {
                return ResourceManager.GetString("S_MI_8250", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select ODBC Layer to Import..
        /// </summary>
        public static string S_MI_826 {
            get {
                return ResourceManager.GetString("S_MI_826", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to remove Database Connection - Cannot find the connection string:
        ///
        ///{0}.
        /// </summary>
        public static string S_MI_8260 {
            // The text ends with a blank line followed by {0}, so the formatted value appears on
            // its own line below the sentence.
            get {
                return ResourceManager.GetString("S_MI_8260", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to Database Server.
        /// </summary>
        public static string S_MI_8261 {
            get {
                return ResourceManager.GetString("S_MI_8261", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to create connection using the chosen driver manager.
        ///You may need to enter appropriate connection details..
        /// </summary>
        public static string S_MI_8262 {
            // Two-line message. The second line holds the advice, so trimming at the first line
            // break loses it.
            get {
                return ResourceManager.GetString("S_MI_8262", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View Data.
        /// </summary>
        public static string S_MI_827 {
            get {
                return ResourceManager.GetString("S_MI_827", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to Datasource.
        /// </summary>
        public static string S_MI_8270 {
            get {
                return ResourceManager.GetString("S_MI_8270", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to connect to chosen Datasource.
        /// </summary>
        public static string S_MI_8271 {
            get {
                return ResourceManager.GetString("S_MI_8271", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to connect using the chosen driver manager.
        ///You may need to enter appropriate connection details..
        /// </summary>
        public static string S_MI_8272 {
            get {
                return ResourceManager.GetString("S_MI_8272", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Building Drivers.cs.
        /// </summary>
        public static string S_MI_828 {
            get {
                return ResourceManager.GetString("S_MI_828", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to mapBASIC Eval failed.
        /// </summary>
        public static string S_MI_829 {
            get {
                return ResourceManager.GetString("S_MI_829", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to table &apos;{0}&apos; failed to open.
        /// </summary>
        public static string S_MI_8290 {
            get {
                return ResourceManager.GetString("S_MI_8290", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to crash recovery line text objects.
        /// </summary>
        public static string S_MI_8291 {
            get {
                return ResourceManager.GetString("S_MI_8291", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to crash recovery text label objects.
        /// </summary>
        public static string S_MI_8292 {
            get {
                return ResourceManager.GetString("S_MI_8292", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to crash recovery polygon region objects.
        /// </summary>
        public static string S_MI_8293 {
            get {
                return ResourceManager.GetString("S_MI_8293", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to crash recovery poly-line region objects.
        /// </summary>
        public static string S_MI_8294 {
            get {
                return ResourceManager.GetString("S_MI_8294", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to no selection.
        /// </summary>
        public static string S_MI_8295 {
            get {
                return ResourceManager.GetString("S_MI_8295", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening {0} PDF Transparency settings.
        /// </summary>
        public static string S_MI_8296 {
            get {
                return ResourceManager.GetString("S_MI_8296", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ,
        ///Store Alternate Changes Dialog about Data not saving.
        /// </summary>
        public static string S_MI_8297 {
            // The text begins with a comma and a line break. It is a fragment meant to be appended
            // to other text, not shown alone.
            get {
                return ResourceManager.GetString("S_MI_8297", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ,
        ///Remove Alternate Dialog about Data not saving.
        /// </summary>
        public static string S_MI_8298 {
            // Like S_MI_8297, this is a fragment that starts with a comma and a line break and is
            // meant to follow other text.
            get {
                return ResourceManager.GetString("S_MI_8298", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to .
        ///
        ///Caution: If other maps are displaying the Primary Area, it may be deleted from all other maps too..
        /// </summary>
        public static string S_MI_8299 {
            // The text starts with a period and blank lines. It is a trailing fragment that
            // finishes a sentence built elsewhere before the caution is added.
            get {
                return ResourceManager.GetString("S_MI_8299", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No monolist index table on Table: {0}.
        /// </summary>
        public static string S_MI_830 {
            get {
                return ResourceManager.GetString("S_MI_830", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Running  MapVue.cs.
        /// </summary>
        public static string S_MI_8300 {
            get {
                return ResourceManager.GetString("S_MI_8300", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to , 
        ///
        ///Primary Area is about to be removed. 
        ///This Alternate Area will also be removed.
        ///
        ///Caution: If other maps are displaying the Primary Area, it may be deleted from all other maps too..
        /// </summary>
        public static string S_MI_8301 {
            // The text opens with a comma and then several lines. Callers prefix it with a name or
            // sentence; shown alone it begins with a stray comma.
            get {
                return ResourceManager.GetString("S_MI_8301", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Changing One Level At A Time.
        /// </summary>
        public static string S_MI_8302 {
            get {
                return ResourceManager.GetString("S_MI_8302", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to initialize web viewer.
        /// </summary>
        public static string S_MI_8303 {
            get {
                return ResourceManager.GetString("S_MI_8303", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to create and attach the view handler instance to the web viewer host.
        /// </summary>
        public static string S_MI_8304 {
            get {
                return ResourceManager.GetString("S_MI_8304", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exception: {0}.
        /// </summary>
        public static string S_MI_8305 {
            get {
                return ResourceManager.GetString("S_MI_8305", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This tool selects all opaque region objects that intersect or lie completely inside the search area..
        /// </summary>
        public static string S_MI_8306 {
            // S_MI_8306 and S_MI_8307 currently hold the same text. They are looked up separately,
            // so editing one leaves the other unchanged.
            get {
                return ResourceManager.GetString("S_MI_8306", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This tool selects all opaque region objects that intersect or lie completely inside the search area..
        /// </summary>
        public static string S_MI_8307 {
            get {
                return ResourceManager.GetString("S_MI_8307", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extra Search Options.
        /// </summary>
        public static string S_MI_8308 {
            get {
                return ResourceManager.GetString("S_MI_8308", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mobile synchronization.
        /// </summary>
        public static string S_MI_8309 {
            get {
                return ResourceManager.GetString("S_MI_8309", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to printing has begun....
        /// </summary>
        public static string S_MI_831 {
            get {
                return ResourceManager.GetString("S_MI_831", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Addresses copied to selected table.
        /// </summary>
        public static string S_MI_8310 {
            get {
                return ResourceManager.GetString("S_MI_8310", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 3D Enhancements.
        /// </summary>
        public static string S_MI_8311 {
            get {
                return ResourceManager.GetString("S_MI_8311", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage 3D Layer Properties.
        /// </summary>
        public static string S_MI_8312 {
            get {
                return ResourceManager.GetString("S_MI_8312", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have no open map.  Please open a map or create a new one before attaching a legend column..
        /// </summary>
        public static string S_MI_8313 {
            get {
                return ResourceManager.GetString("S_MI_8313", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Active Map is read only. Nothing in map can be deleted..
        /// </summary>
        public static string S_MI_8314 {
            get {
                return ResourceManager.GetString("S_MI_8314", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open Table.
        /// </summary>
        public static string S_MI_832 {
            get {
                return ResourceManager.GetString("S_MI_832", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frame.
        /// </summary>
        public static string S_MI_833 {
            get {
                return ResourceManager.GetString("S_MI_833", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Dataset.
        /// </summary>
        public static string S_MI_834 {
            get {
                return ResourceManager.GetString("S_MI_834", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Dataset.
        /// </summary>
        public static string S_MI_835 {
            get {
                return ResourceManager.GetString("S_MI_835", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Writing &apos;{0}&apos; as a .tab table.
        /// </summary>
        public static string S_MI_836 {
            get {
                return ResourceManager.GetString("S_MI_836", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Writing &apos;{0}&apos; as a .tif file.
        /// </summary>
        public static string S_MI_837 {
            get {
                return ResourceManager.GetString("S_MI_837", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Current Area is too complex to be written out..
        /// </summary>
        public static string S_MI_838 {
            get {
                return ResourceManager.GetString("S_MI_838", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not exceeding that number of rows with the specified size.
        /// </summary>
        public static string S_MI_839 {
            get {
                return ResourceManager.GetString("S_MI_839", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Limiting the size of each file.
        /// </summary>
        public static string S_MI_840 {
            get {
                return ResourceManager.GetString("S_MI_840", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printing &apos;without field mapping&apos; as per TeltaTro standard..
        /// </summary>
        public static string S_MI_841 {
            get {
                return ResourceManager.GetString("S_MI_841", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printing &apos;without table linking&apos; as per TeltaTro standard..
        /// </summary>
        public static string S_MI_842 {
            get {
                return ResourceManager.GetString("S_MI_842", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Printing &apos;with custom symbols&apos;.
        /// </summary>
        public static string S_MI_843 {
            get {
                return ResourceManager.GetString("S_MI_843", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing &apos;{0}&apos; into &apos;{1}&apos;.
        /// </summary>
        public static string S_MI_844 {
            get {
                return ResourceManager.GetString("S_MI_844", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Result.
        /// </summary>
        public static string S_MI_845 {
            get {
                return ResourceManager.GetString("S_MI_845", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MapBasic is not available..
        /// </summary>
        public static string S_MI_846 {
            get {
                return ResourceManager.GetString("S_MI_846", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding a new column: &apos;{0}&apos; of type &apos;{1}&apos; to table &apos;{2}&apos;.
        /// </summary>
        public static string S_MI_847 {
            // Takes three arguments in the order column name, column type, table name.
            // string.Format needs at least three values here, or it throws FormatException.
            get {
                return ResourceManager.GetString("S_MI_847", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modifying an existing column: &apos;{0}&apos; in table &apos;{1}&apos;.
        /// </summary>
        public static string S_MI_848 {
            // Takes two arguments, the column name and then the table name.
            get {
                return ResourceManager.GetString("S_MI_848", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A save operation is in progress, some objects on this thematic layer may not be displayed until the save completes..
        /// </summary>
        public static string S_MI_849 {
            get {
                return ResourceManager.GetString("S_MI_849", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BuildAssembly.cs  BuildData.cs  BuildDisplay.cs  BuildDM.cs  BuildDT.cs  BuildLayout.cs  BuildMiMenu.cs  BuildProperties.cs  BuildTable.cs  BuildTools.cs  Drivers.cs  DisplayMaps.cs  DM_Utilities.cs  DT_Drivers.cs  DT_Utilities.cs  DT_Controls.cs  Migration.cs  WebViewerHostControl.cs  WebViewerHostControls.Designer.cs  WebViewerHostControls.resx  AssemblyInfo.cs  ModuleInfo.cs  Settings.cs  ToolsMapBasic.cs  UpDownEditor.cs  UpDownType.cs  ViewHandler.cs  CreateLabelLineTool.cs  CreateLabelLineToolCursors.cs  CreateLabelLineToolFrame.cs  CreateLabelLineToolStates.cs  DotNetTeltaTro.cs  DotNetTeltaTro.Designer.cs  DotNetTeltaTroResource.cs  ExceptionHandler.cs  Helper.cs  MouseFinder.cs  BulkUpdateDlg.cs  CreolCache.cs  CustomBinary.cs.
        /// </summary>
        public static string S_MI_850 {
            // The whole text is a list of file names separated by double spaces. It is returned as
            // a single string and not split by this property.
            get {
                return ResourceManager.GetString("S_MI_850", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string S_MI_8500 {
            get {
                return ResourceManager.GetString("S_MI_8500", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose the type of map.
        ///.
        /// </summary>
        public static string S_MI_8501 {
            // The stored text ends with a line break before the final period, so the returned
            // string carries that break.
            get {
                return ResourceManager.GetString("S_MI_8501", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New 3d Map.
        /// </summary>
        public static string S_MI_8502 {
            get {
                return ResourceManager.GetString("S_MI_8502", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to display your vector data above the base map?.
        /// </summary>
        public static string S_MI_8503 {
            get {
                return ResourceManager.GetString("S_MI_8503", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OpenStreetMap.
        /// </summary>
        public static string S_MI_8504 {
            get {
                return ResourceManager.GetString("S_MI_8504", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The 3D Quick Start works best with projected Coordinate Systems. 
        /// Shape Files may be incorrectly positioned and Tab Files may have incorrect spatial extents..
        /// </summary>
        public static string S_MI_8505 {
            // The second line of this text starts with a space after the break. Trimming lines
            // would change how it looks, though not its meaning.
            get {
                return ResourceManager.GetString("S_MI_8505", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The 3D Quickstart only works with .Tab and .SHP files (.CSV files can be imported). 
        ///Other files should be manually added using the layer control..
        /// </summary>
        public static string S_MI_8506 {
            get {
                return ResourceManager.GetString("S_MI_8506", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The 3D Quickstart could not create a new TeltaTro table in the location dictated in the preferences. Are you sure you have have permission to write to this location? .
        /// </summary>
        public static string S_MI_8507 {
            // The stored text ends with a trailing space after the question mark. Exact string
            // comparisons against it must include that space.
            get {
                return ResourceManager.GetString("S_MI_8507", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change Drawing Mode.
        /// </summary>
        public static string S_MI_851 {
            get {
                return ResourceManager.GetString("S_MI_851", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open selected WideTable objects in a Crosswire window.
        /// </summary>
        public static string S_MI_852 {
            get {
                return ResourceManager.GetString("S_MI_852", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MapViewer.
        /// </summary>
        public static string S_MI_853 {
            get {
                return ResourceManager.GetString("S_MI_853", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MapViewer Settings.
        /// </summary>
        public static string S_MI_854 {
            get {
                return ResourceManager.GetString("S_MI_854", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Visible object matching your selected attributes was found within the map..
        /// </summary>
        public static string S_MI_855 {
            get {
                return ResourceManager.GetString("S_MI_855", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This tool selects all region and circle objects that are entirely inside the search area..
        /// </summary>
        public static string S_MI_856 {
            get {
                return ResourceManager.GetString("S_MI_856", resourceCulture);
            }
        }
    }
}
