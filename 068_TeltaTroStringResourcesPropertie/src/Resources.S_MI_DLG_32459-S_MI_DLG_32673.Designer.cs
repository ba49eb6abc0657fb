namespace TeltaTro.StringResources.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Illegal resampling window. Value must be equal or greater than 1.
        /// </summary>
        public static string S_MI_DLG_32459 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32459", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column name must not begin with a space.
        /// </summary>
        public static string S_MI_DLG_32460 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32460", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column name must not contain a space.
        /// </summary>
        public static string S_MI_DLG_32461 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32461", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column %1: %2 was not specified as join columns or in the columns to map list.  Update whereClause or columns.
        /// </summary>
        public static string S_MI_DLG_32462 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32462", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column %1: %2 was not specified as join columns or selected in the columns to map list or whereClause.  Update whereClause or columns.
        /// </summary>
        public static string S_MI_DLG_32463 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32463", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Join columns are required, please provide a left column and a right column.
        /// </summary>
        public static string S_MI_DLG_32464 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32464", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You need to select the columns to join from the Departaments and Employees before you can go to the previous page.
        /// </summary>
        public static string S_MI_DLG_32465 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32465", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There must be at least one column pair defined in order to proceed to the next pages.
        /// </summary>
        public static string S_MI_DLG_32466 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32466", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to In order to perform one of these operations you must select a row.
        /// </summary>
        public static string S_MI_DLG_32467 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32467", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A map must be active.
        /// </summary>
        public static string S_MI_DLG_32468 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32468", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The table does not contain any valid objects that can be loaded into the selected grid.
        /// </summary>
        public static string S_MI_DLG_32469 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32469", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You need to select the columns to join from the Departaments table before you can go to the next page.
        /// </summary>
        public static string S_MI_DLG_32470 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32470", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There are no common columns between the Departaments and Employees tables.
        /// </summary>
        public static string S_MI_DLG_32471 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32471", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot Import.  There are no valid columns for importer.
        /// </summary>
        public static string S_MI_DLG_32472 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32472", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File Names section contains a reference to an undefined partial file in Paths or Names repository.
        /// </summary>
        public static string S_MI_DLG_32473 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32473", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Departaments and Employees tables have no common data, and due to this join between them will not be made. Select OK to import only the existing Departaments table.
        /// </summary>
        public static string S_MI_DLG_32474 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32474", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameter %1 is not defined.
        /// </summary>
        public static string S_MI_DLG_32475 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32475", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameter name must not be the same as parameter &quot;%1&quot;.
        /// </summary>
        public static string S_MI_DLG_32476 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32476", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The LONG type is not suported.
        /// </summary>
        public static string S_MI_DLG_32477 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32477", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Available Parameters.
        /// </summary>
        public static string S_MI_DLG_32478 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32478", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Filter Parameters.
        /// </summary>
        public static string S_MI_DLG_32479 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32479", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid characters &apos;!&apos;, &apos;&lt;&apos;, &apos;&gt;&apos;, &apos;[&apos; &apos;]&apos; or &apos;=&apos; are not allowed in the parameter name.
        /// </summary>
        public static string S_MI_DLG_32480 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32480", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Valid Columns.
        /// </summary>
        public static string S_MI_DLG_32481 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32481", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There is not enough disk space to execute the operation. Please free some disk space and try again.
        /// </summary>
        public static string S_MI_DLG_32482 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32482", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot use this column for x / y.
        /// </summary>
        public static string S_MI_DLG_32483 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32483", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected column must be of type integer to be able to create an ID column.
        /// </summary>
        public static string S_MI_DLG_32484 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32484", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot use this column for text label.
        /// </summary>
        public static string S_MI_DLG_32485 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32485", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column name is not valid.
        /// </summary>
        public static string S_MI_DLG_32486 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32486", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column name cannot be left blank.
        /// </summary>
        public static string S_MI_DLG_32487 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32487", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Table name cannot be left blank.
        /// </summary>
        public static string S_MI_DLG_32488 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32488", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot browse until this information has been supplied.
        /// </summary>
        public static string S_MI_DLG_32489 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32489", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced Filter.
        /// </summary>
        public static string S_MI_DLG_32490 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32490", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameterized Filter.
        /// </summary>
        public static string S_MI_DLG_32491 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32491", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Map %1 is not in the current path.
        /// </summary>
        public static string S_MI_DLG_32492 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32492", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Workspace Files (*.MWS)|*.MWS|All Files (*.*)|*.*.
        /// </summary>
        public static string S_MI_DLG_32493 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32493", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Table Files (*.TAB)|*.TAB.
        /// </summary>
        public static string S_MI_DLG_32494 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32494", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dictionary Files (*.dct)|*.dct|All Files (*.*)|*.*.
        /// </summary>
        public static string S_MI_DLG_32495 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32495", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bitmap Files (*.bmp)|*.bmp|GIF files (*.gif)|*.gif|Tiff Files (*.tif)|*.tif|All files|*.*.
        /// </summary>
        public static string S_MI_DLG_32496 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32496", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conditional Labeling For %1.
        /// </summary>
        public static string S_MI_DLG_32497 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32497", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Conditional Label.
        /// </summary>
        public static string S_MI_DLG_32498 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32498", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modify Conditional Label.
        /// </summary>
        public static string S_MI_DLG_32499 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32499", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thematic Legends.
        /// </summary>
        public static string S_MI_DLG_32500 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32500", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Display Order.
        /// </summary>
        public static string S_MI_DLG_32501 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32501", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Standard Legends.
        /// </summary>
        public static string S_MI_DLG_32502 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32502", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You need to select a table before you can go to the next page.
        /// </summary>
        public static string S_MI_DLG_32503 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32503", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Thematic Map.
        /// </summary>
        public static string S_MI_DLG_32504 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32504", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Theme Column.
        /// </summary>
        public static string S_MI_DLG_32505 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32505", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Browse Table.
        /// </summary>
        public static string S_MI_DLG_32506 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32506", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Table Structure.
        /// </summary>
        public static string S_MI_DLG_32507 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32507", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Cartogram Map.
        /// </summary>
        public static string S_MI_DLG_32508 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32508", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Size Column.
        /// </summary>
        public static string S_MI_DLG_32509 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32509", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this Conditional Label?.
        /// </summary>
        public static string S_MI_DLG_32510 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32510", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a source table first.
        /// </summary>
        public static string S_MI_DLG_32511 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32511", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invendible.
        /// </summary>
        public static string S_MI_DLG_32512 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32512", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must build a travelnetwork before you can calculate the cost matrix.
        /// </summary>
        public static string S_MI_DLG_32513 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32513", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must define a node column first.
        /// </summary>
        public static string S_MI_DLG_32514 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32514", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The node column is not valid for the used build type.
        /// </summary>
        public static string S_MI_DLG_32515 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32515", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The query does not have any node columns.
        /// </summary>
        public static string S_MI_DLG_32516 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32516", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must build or load a travel network before you can create a trade area.
        /// </summary>
        public static string S_MI_DLG_32517 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32517", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Travel Times.
        /// </summary>
        public static string S_MI_DLG_32518 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32518", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trade Area.
        /// </summary>
        public static string S_MI_DLG_32519 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32519", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Legend.
        /// </summary>
        public static string S_MI_DLG_32520 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32520", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Category Column.
        /// </summary>
        public static string S_MI_DLG_32521 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32521", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a stacker.
        /// </summary>
        public static string S_MI_DLG_32522 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32522", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Layer Information.
        /// </summary>
        public static string S_MI_DLG_32523 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32523", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alert.
        /// </summary>
        public static string S_MI_DLG_32524 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32524", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Context Menu.
        /// </summary>
        public static string S_MI_DLG_32525 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32525", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Command Menu.
        /// </summary>
        public static string S_MI_DLG_32526 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32526", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (.bdf)|*.bdf.
        /// </summary>
        public static string S_MI_DLG_32527 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32527", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schema Columns (*.schemacolumns)|*.schemacolumns.
        /// </summary>
        public static string S_MI_DLG_32528 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32528", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to tab file||TeltaTro tab file|*.TAB|CSV File|*.csv|Shape File|*.shp|Schema Columns|*.schemacolumns|".
        /// </summary>
        public static string S_MI_DLG_32529 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32529", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gigage.
        /// </summary>
        public static string S_MI_DLG_32530 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32530", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Layer %1.
        /// </summary>
        public static string S_MI_DLG_32531 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32531", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Options.
        /// </summary>
        public static string S_MI_DLG_32532 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32532", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select a column for the export.
        /// </summary>
        public static string S_MI_DLG_32533 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32533", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Query Results.
        /// </summary>
        public static string S_MI_DLG_32534 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32534", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select a column for the export.
        /// </summary>
        public static string S_MI_DLG_32535 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32535", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Join.
        /// </summary>
        public static string S_MI_DLG_32536 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32536", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sql Result.
        /// </summary>
        public static string S_MI_DLG_32537 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32537", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Departaments table has no valid data and due to this no geometries can be displayed in the Select map. Select OK to import only the Employees table.
        /// </summary>
        public static string S_MI_DLG_32538 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32538", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The data from the Departaments table seems to be located outside of the Select map bounds.
        /// </summary>
        public static string S_MI_DLG_32539 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32539", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot import layers.  There are no valid spatial data sources.
        /// </summary>
        public static string S_MI_DLG_32540 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32540", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accumulated.
        /// </summary>
        public static string S_MI_DLG_32541 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32541", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot import column: %1. The specified output type will result in data truncation.
        /// </summary>
        public static string S_MI_DLG_32542 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32542", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grouped By Symbol.
        /// </summary>
        public static string S_MI_DLG_32543 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32543", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schema.
        /// </summary>
        public static string S_MI_DLG_32544 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32544", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transparent.
        /// </summary>
        public static string S_MI_DLG_32545 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32545", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote.
        /// </summary>
        public static string S_MI_DLG_32546 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32546", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Weighted.
        /// </summary>
        public static string S_MI_DLG_32547 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32547", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot create a spatially correct output file.
        /// </summary>
        public static string S_MI_DLG_32548 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32548", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom ID: %1 is a mandatory column for the merge operation. Correct the problem and try again.
        /// </summary>
        public static string S_MI_DLG_32549 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32549", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Columns can not be identically named in an intersection operation. Rename the column and try again.
        /// </summary>
        public static string S_MI_DLG_32550 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32550", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accumulate In.
        /// </summary>
        public static string S_MI_DLG_32551 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32551", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Layers.
        /// </summary>
        public static string S_MI_DLG_32552 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32552", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Into.
        /// </summary>
        public static string S_MI_DLG_32553 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32553", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Layer Control.
        /// </summary>
        public static string S_MI_DLG_32554 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32554", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Colors Values.
        /// </summary>
        public static string S_MI_DLG_32555 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32555", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Format Symbol.
        /// </summary>
        public static string S_MI_DLG_32556 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32556", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid Styles.
        /// </summary>
        public static string S_MI_DLG_32557 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32557", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multi.
        /// </summary>
        public static string S_MI_DLG_32558 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32558", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Partial.
        /// </summary>
        public static string S_MI_DLG_32559 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32559", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Options.
        /// </summary>
        public static string S_MI_DLG_32560 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32560", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Smooth Line.
        /// </summary>
        public static string S_MI_DLG_32561 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32561", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Map %1.
        /// </summary>
        public static string S_MI_DLG_32562 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32562", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        public static string S_MI_DLG_32563 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32563", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The src grid file is not available.  Check the dct file for the location.
        /// </summary>
        public static string S_MI_DLG_32564 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32564", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Style Override.
        /// </summary>
        public static string S_MI_DLG_32565 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32565", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Association.
        /// </summary>
        public static string S_MI_DLG_32566 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32566", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mosaic Grids.
        /// </summary>
        public static string S_MI_DLG_32567 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32567", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TAB File||TeltaTro Tab (*.tab)|*.tab|Workspace File|*.mws|All Files|*.*.
        /// </summary>
        public static string S_MI_DLG_32568 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32568", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key Column.
        /// </summary>
        public static string S_MI_DLG_32569 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32569", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference To Schema.
        /// </summary>
        public static string S_MI_DLG_32570 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32570", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Bitmap.
        /// </summary>
        public static string S_MI_DLG_32571 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32571", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Essential Layers and Themes.
        /// </summary>
        public static string S_MI_DLG_32572 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32572", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Essential Layers.
        /// </summary>
        public static string S_MI_DLG_32573 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32573", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string S_MI_DLG_32574 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32574", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Grid.
        /// </summary>
        public static string S_MI_DLG_32575 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32575", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a source table first.
        /// </summary>
        public static string S_MI_DLG_32576 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32576", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The source grib file is not available.
        /// </summary>
        public static string S_MI_DLG_32577 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32577", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Diagram Configuration.
        /// </summary>
        public static string S_MI_DLG_32578 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32578", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grid layers cannot be exported in workspaces without DEM loading.
        /// </summary>
        public static string S_MI_DLG_32579 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32579", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot load table because it is read only.
        /// </summary>
        public static string S_MI_DLG_32580 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32580", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The connection was closed by the back end.
        /// </summary>
        public static string S_MI_DLG_32581 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32581", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Column.
        /// </summary>
        public static string S_MI_DLG_32582 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32582", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Weighting Columns.
        /// </summary>
        public static string S_MI_DLG_32583 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32583", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Arc.
        /// </summary>
        public static string S_MI_DLG_32584 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32584", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File Path-Name for aggregated or overlapping files.
        /// </summary>
        public static string S_MI_DLG_32585 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32585", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must refresh the data source in order to edit the SQL Expression.
        /// </summary>
        public static string S_MI_DLG_32586 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32586", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unsupported expression.
        /// </summary>
        public static string S_MI_DLG_32587 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32587", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aggregate Options.
        /// </summary>
        public static string S_MI_DLG_32588 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32588", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Diagram.
        /// </summary>
        public static string S_MI_DLG_32589 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32589", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local Table.
        /// </summary>
        public static string S_MI_DLG_32590 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32590", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shortest Path.
        /// </summary>
        public static string S_MI_DLG_32591 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32591", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disjunctive.
        /// </summary>
        public static string S_MI_DLG_32592 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32592", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conjunctive.
        /// </summary>
        public static string S_MI_DLG_32593 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32593", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Discharge Diagram.
        /// </summary>
        public static string S_MI_DLG_32594 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32594", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding a Sql Layer is not allowed. Columns of type SPATIALCOLUMNTYPE_BINARY are not supported.
        /// </summary>
        public static string S_MI_DLG_32595 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32595", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding a Sql Layer is not allowed to add because of column &quot;%1&quot; is aliased.
        /// </summary>
        public static string S_MI_DLG_32596 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32596", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ending Point.
        /// </summary>
        public static string S_MI_DLG_32597 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32597", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Grouped By Range.
        /// </summary>
        public static string S_MI_DLG_32598 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32598", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a browser.
        /// </summary>
        public static string S_MI_DLG_32599 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32599", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boundary Files (*.mif, *.shp)|*.mif;*.shp|Compressed Boundary Files (*.mid, *.mld, *.nbo, *.dat)|*.mid;*.mld;*.nbo;*.dat|TeltaTro Interchange File|*.mif,|ESRI Shape File|*.shp|Compressed Boundary File 1|*.mid|Compressed Boundary File 2|*.mld|Compressed Boundary File 3|*.nbo|Compressed Boundary File 4|*.dat.
        /// </summary>
        public static string S_MI_DLG_32600 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32600", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The chosen camera does not point to anything.  Please go to the Object or Surface tab and choose an item for this camera to point to.
        /// </summary>
        public static string S_MI_DLG_32601 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32601", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sort Order.
        /// </summary>
        public static string S_MI_DLG_32602 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32602", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create SFR.
        /// </summary>
        public static string S_MI_DLG_32603 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32603", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Can not open a standard combiner with a different number of selections active.
        /// </summary>
        public static string S_MI_DLG_32604 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32604", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resample.
        /// </summary>
        public static string S_MI_DLG_32605 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32605", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a destination table first.
        /// </summary>
        public static string S_MI_DLG_32606 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32606", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rate City Now!.
        /// </summary>
        public static string S_MI_DLG_32607 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32607", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source for import is blank. Please position cursor or specify source name.
        /// </summary>
        public static string S_MI_DLG_32608 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32608", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retail Center.
        /// </summary>
        public static string S_MI_DLG_32609 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32609", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hospital.
        /// </summary>
        public static string S_MI_DLG_32610 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32610", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string S_MI_DLG_32611 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32611", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a point, line, or region object to find nodes containing the source object.
        /// </summary>
        public static string S_MI_DLG_32612 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32612", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unexpected error occurred.
        /// </summary>
        public static string S_MI_DLG_32613 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32613", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string S_MI_DLG_32614 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32614", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One or more selected destination locations are not read-only. Please make them read-only.
        /// </summary>
        public static string S_MI_DLG_32615 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32615", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Destinations must be read-only. This can be configured in Geoprivacy Settings..
        /// </summary>
        public static string S_MI_DLG_32616 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32616", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The attach source table must be a read-only table.  Please specify a flat file..
        /// </summary>
        public static string S_MI_DLG_32617 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32617", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GeoPrivacy Sets the Required True for All Tables.  Do you want to continue?.
        /// </summary>
        public static string S_MI_DLG_32618 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32618", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to System Default.
        /// </summary>
        public static string S_MI_DLG_32619 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32619", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Well-Known Projection System (*.prj)|*.prj|Projection Parameter Files (*.prm)|*.prm|All Files (*.*)|*.*.
        /// </summary>
        public static string S_MI_DLG_32620 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32620", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dictionary list is being generated.  Please wait..
        /// </summary>
        public static string S_MI_DLG_32621 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32621", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Table.
        /// </summary>
        public static string S_MI_DLG_32622 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32622", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Source Image File.
        /// </summary>
        public static string S_MI_DLG_32623 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32623", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Structure for SQL Query Results.
        /// </summary>
        public static string S_MI_DLG_32624 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32624", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thematic Property.
        /// </summary>
        public static string S_MI_DLG_32625 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32625", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Other Data Source (*.tab)|*.tab|ODBC Source|special|Direct Connection Spatial|*.dcg|Oracle 8i Database|*.o80|SQL Server 7.0 Database|*.sq7|Oracle 8i OCI Database|*.o8i|SQL Server 2000 Database|*.s2k|Spatial Database Engine Direct Connection|*.ali|IBM DB2 Database|*.db2|OLE-DB Source|special|TeltaTro SpatialWare Connection|*.sdo|Substation Substation Table|special|Tutorial Tables|special|All Tables|*.tab|Microsoft Office 97 Access (*.mdb)|*.mdb|dBASE (*.dbf)|*.dbf|Microsoft Excel 97 (*.xls)|*.xls|Microsoft Office 97 Access (*.mdb)|*.mdb|Microsoft Office 97 Access (*.mdb)|*.mdb|Microsoft Office 97 Access (*.mdb)|*.mdb|Microsoft Office 97 Access (*.mdb)|*.mdb|Microsoft Excel 97 (*.xls)|*.xls|Microsoft Access (*.mdb)|*.mdb|Microsoft Excel (*.xls)|*.xls|Lotus 1-2-3 (*.wk1)|*.wk1|Microsoft Access 2.0 (*.mdb)|*.mdb|Delimited (*.txt)|*.txt|DIF (*.dif)|*.dif|Microsoft Office 97 Access (MDB)|*.mdb|Microsoft Access 95 (mdb)|*.mdb|TeltaTro Spatial Columns (*.tab)|*.tab|Microsoft Excel 95 (xls)|*.xls|Microsoft Excel 97 (xls)|*.xls|Missing Coordinates (*.xls)|*.xls|Invalid TeltaTro ID (*.xls)|*.xls|TeltaTro XML Connection (*.xml)|*.xml|Tab Delimited (*.txt)|*.txt|Tab Delimited (*.csv)|*.csv|dBase (*.dbf)|*.dbf|Microsoft Access 2007/2010 (*.accdb)|*.accdb|Microsoft Access 2007/2010 (*.accdb)|*.accdb|Microsoft Access 2007/2010 (*.accdb)|*.accdb|Microsoft Access 2007/2010 (*.accdb)|*.accdb|Microsoft Office 2007/2010 Access(*.accdb)|*.accdb|Microsoft Office 2007/2010 Access(*.accdb)|*.accdb|Microsoft Office 2007/2010 Access(*.accdb)|*.accdb|Microsoft Office 2007/2010 Access(*.accdb)|*.accdb|Microsoft Excel 2007/2010 (xlsx)|*.xlsx|Microsoft Excel 2007/2010 (xlsx)|*.xlsx|Microsoft Excel 2007/2010 (xlsx)|*.xlsx|Microsoft Excel 2007/2010 (xlsx)|*.xlsx|Microsoft Excel 2007/2010 (xlsx)|*.xlsx|Microsoft Excel 2007/2010 (xlsm)|*.xlsm|Microsoft Excel 2007/2010 (xlsm)|*.xlsm|Microsoft Excel 2007/2010 (xlsm)|*.xlsm|Microsoft Excel 2007/2010 (xlsm)|*.xlsm|Microsoft Excel 2007/2010 (xlsm)|*.xlsm|Microsoft SharePoint (sharepoint)|*.sharepoint|TeltaTro Geoopackage(TeltaTro Geopackage)|*.gpkg.
        /// </summary>
        public static string S_MI_DLG_32626 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32626", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Legend.
        /// </summary>
        public static string S_MI_DLG_32627 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32627", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There are no common columns between the Departaments and employees tables.
        /// </summary>
        public static string S_MI_DLG_32628 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32628", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Symbol.
        /// </summary>
        public static string S_MI_DLG_32629 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32629", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Style Selections.
        /// </summary>
        public static string S_MI_DLG_32630 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32630", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thematic.
        /// </summary>
        public static string S_MI_DLG_32631 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32631", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Directory is read only please create a new directory and specify it in MapperMapProjectsBindingSource.current.location.
        /// </summary>
        public static string S_MI_DLG_32632 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32632", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schema Files (*.mschema)|*.mschema|All files|*.*.
        /// </summary>
        public static string S_MI_DLG_32633 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32633", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Column %1: %2 must be of the same data type.
        /// </summary>
        public static string S_MI_DLG_32634 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32634", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You need to select the columns to join from the Left and Right tables before you can go to the next page.
        /// </summary>
        public static string S_MI_DLG_32635 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32635", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There is no coordsys for Layer %1.
        /// </summary>
        public static string S_MI_DLG_32636 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32636", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameter name may only contain alphanumeric, &apos;_&apos; and &apos;-&apos; characters.
        /// </summary>
        public static string S_MI_DLG_32637 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32637", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DeFault value list must contain at least one item.
        /// </summary>
        public static string S_MI_DLG_32638 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32638", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Value examples:
        ///
        ///                    10
        ///                    ,10
        ///                    10,
        ///                    ,,,,,,,,,,,,,10
        ///                    Red,15,&quot;Green&quot;.
        /// </summary>
        public static string S_MI_DLG_32639 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32639", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DeFault value list must not contain any leading zero length items.
        /// </summary>
        public static string S_MI_DLG_32640 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32640", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min value cannot be greater than max value.
        /// </summary>
        public static string S_MI_DLG_32641 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32641", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Series name should not be longer than 31 characters. Import operation aborted.
        /// </summary>
        public static string S_MI_DLG_32642 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32642", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximum distance not reached. The search was stopped because no closer locations were found within the specified maximum station distance. To eliminate this message, either increase the value for the maximum station distance or check Ignore maximum station distance.
        /// </summary>
        public static string S_MI_DLG_32643 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32643", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deselect Styled Layer Nodes.
        /// </summary>
        public static string S_MI_DLG_32644 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32644", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No travel time was specified for the specified assignment time of day. Please choose a different assignment timeof day or add travel time data..
        /// </summary>
        public static string S_MI_DLG_32645 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32645", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There are too many dimensions to fit into one view. The dimension headers will be placed along the bottom of the window.
        /// </summary>
        public static string S_MI_DLG_32646 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32646", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Display Center.
        /// </summary>
        public static string S_MI_DLG_32647 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32647", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Query Number.
        /// </summary>
        public static string S_MI_DLG_32648 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32648", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a browser to hot link into the table.
        /// </summary>
        public static string S_MI_DLG_32649 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32649", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You must select a grid.
        /// </summary>
        public static string S_MI_DLG_32650 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32650", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string S_MI_DLG_32651 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32651", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cartogram.
        /// </summary>
        public static string S_MI_DLG_32652 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32652", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multiple Stackers.
        /// </summary>
        public static string S_MI_DLG_32653 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32653", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Legend.
        /// </summary>
        public static string S_MI_DLG_32654 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32654", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Target column is too short for its data. Aborting import operation.
        /// </summary>
        public static string S_MI_DLG_32655 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32655", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The data from the Departaments table doesn&apos;t have any valid locations.
        /// </summary>
        public static string S_MI_DLG_32656 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32656", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A valid image name must be provided for this operation.
        /// </summary>
        public static string S_MI_DLG_32657 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32657", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Label.
        /// </summary>
        public static string S_MI_DLG_32658 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32658", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The GeoPrivacy Restrictions requires that the destination tables must have the \Read Only flag turned on.  Do you want to continue?.
        /// </summary>
        public static string S_MI_DLG_32659 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32659", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The GeoPrivacy Restrictions requires that the other data sources must be destination tables.  Do you want to continue?.
        /// </summary>
        public static string S_MI_DLG_32660 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32660", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Source Table must be a read only Table.  Please specify a flat file..
        /// </summary>
        public static string S_MI_DLG_32661 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32661", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update frequency must be a number between 0 and 99..
        /// </summary>
        public static string S_MI_DLG_32662 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32662", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bitmap-compatible files (*.bmp;*.gif;*.j2k;*.jp2;*.jpc;*.jpg;*.jpw;*.png;*.tif;*.wld;*.tab)|*.bmp;*.gif;*.j2k;*.jp2;*.jpc;*.jpg;*.jpw;*.png;*.tif;*.wld;*.tab|Bitmap Files (*.bmp)|*.bmp|Compuserve Graphics Interchange Format Files (*.gif)|*.gif|JPEG 2000 files (*.j2k)|*.j2k| JPEG 2000 files (*.jp2)|*.jp2| JPEG 2000 files (*.jpc)|*.jpc| JPEG 2000 files (*.jpx)|*.jpx|JPEG files (*.jpg)|*.jpg|JPEG world files (*.jpw)|*.jpw|PNG files (*.png)|*.png|Tagged Image Files (*.tif)|*.tif|World files (*.wld)|*.wld|TAB raster files (*.tab)|*.tab.
        /// </summary>
        public static string S_MI_DLG_32663 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32663", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thematic layer %1 has no valid locations, either because no geocoded columns are specified, or the columns were left blank.
        /// </summary>
        public static string S_MI_DLG_32664 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32664", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Style.
        /// </summary>
        public static string S_MI_DLG_32665 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32665", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tester MWS File Name.
        /// </summary>
        public static string S_MI_DLG_32666 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32666", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open Spatial Connection.
        /// </summary>
        public static string S_MI_DLG_32667 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32667", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Place Results In.
        /// </summary>
        public static string S_MI_DLG_32668 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32668", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Destination column is too short for its data. Aborting import operation.
        /// </summary>
        public static string S_MI_DLG_32669 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32669", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One or more selected source locations are not read-only. Please make them read-only.
        /// </summary>
        public static string S_MI_DLG_32670 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32670", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stand-Alone Table.
        /// </summary>
        public static string S_MI_DLG_32671 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32671", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Line Files (*.mif;*.shp)|*.mif;*.shp|TeltaTro Interchange File|*.mif,|ESRI Shape File|*.shp.
        /// </summary>
        public static string S_MI_DLG_32672 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32672", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attach layer&apos;s query %1 should be a dynamic query..
        /// </summary>
        public static string S_MI_DLG_32673 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32673", resourceCulture);
            }
        }
    }
}
