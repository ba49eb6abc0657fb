/*
 * Translates requests from the core into changes on the application's ribbon, and answers property
 * queries about it. Dictionary requests enter through CreateRibbonTab,
 * CreateRibbonContextualTabGroup and SetRibbonControl and reach ProcessControl. They end in
 * reflection through ProcessProperties and SetProperty, while GetProperty and
 * GetPropertyAndConvert read values back along dotted, indexed paths. Legacy button pads and menus
 * are rebuilt by SetControlFromDef and AddToMenu on a dedicated legacy tab, which record core ids
 * in _coreIdToControlId so later Alter calls find the same controls. Removal walks item trees
 * child-first with RemoveControlOperation, and pad or menu changes end in RefreshTabVisibility.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.Constants;
using TeltaTro.Types;
using System.Text.RegularExpressions;
using System.Text;
using TeltaTro.Controls.Models;
using TeltaTro.StyleResources;
using System.Windows.Interop;
using TeltaTro.Controls;
using System.Diagnostics.CodeAnalysis;
using TeltaTro.Commands;
using Syncfusion.Windows.Tools.Controls;

using static TeltaTro.Application.Imaging;
using MiPro = TeltaTro.MelsaNex;

namespace TeltaTro.Application
{
    [SuppressMessage("Microsoft.Performance", "CA1812", Justification = "Instantiated via reflection")]
    internal partial class TeltaTroExtensibilityImpl : MiPro.ITeltaTroExtensibility
    {
        /// <summary>
        /// Key tip generator state shared by every instance. _tipStart is a character code from 65
        /// ('A') to 90 ('Z'), _tipEnd is the digit 0 to 9 written next to it, and _bReverse
        /// switches to digit-first tips once the letters run out. _tipEnd starts at -1 so that the
        /// first GetNewKeyTip call increments it to 0 and yields "A0". CreateDefaultButtonPad
        /// resets the first two fields when the whole legacy tab is cleared.
        /// </summary>
        private static int _tipEnd = -1;
        private static int _tipStart = 65;
        private static bool _bReverse = false;

        /// <summary>
        /// Maps ids the core uses for menus, menu items, separators and pad buttons to the
        /// ControlId of the control built for them. SetControlFromDef, AddToMenu and AddMenuToGroup
        /// write entries. The Alter and menu methods read them to find a control again,
        /// GetButtonPadId searches the map backwards, and a full pad reset clears it. Unlike the
        /// key tip state, this map belongs to the instance. A later write for the same core id
        /// overwrites the earlier control id.
        /// </summary>
        internal readonly Dictionary<int, int> _coreIdToControlId = new Dictionary<int, int>(); // Keep in sync

        /// <summary>
        /// Name of the tab that holds legacy button pads and the menu bar group whenever a request
        /// gives no tab name. GetTab makes this tab visible whenever it returns it, and
        /// RefreshTabVisibility falls back to it when called without a name.
        /// </summary>
        internal const string _legacyTabName = "TabLegacy";
        /// <summary>
        /// Captions come from the resource class while the type initialises, so they follow the UI
        /// culture in effect at that moment and do not change afterwards.
        /// </summary>
        private static readonly string _legacyTabCaption = Properties.Resources.Ribbon_Legacy_Tab_Caption;

        /// <summary>
        /// Internal group names for the predefined button pads. GetPredefinedButtonPads maps both
        /// numeric ids and keywords onto these names and onto the captions below, so a request for
        /// pad "1" and a request for "main" land in the same group.
        /// </summary>
        private const string _grpMainName = "GrpMain";
        private const string _grpDrawingName = "GrpDrawing";
        private const string _grpToolsName = "GrpTools";
        private const string _grpStandardName = "GrpStandard";
        private const string _grpDbmsName = "GrpDbms";
        private const string _grpResName = "GrpReserved";
        private const string _grpWebServicesName = "GrpWebServices";
        private static readonly string _grpMainCaption = Properties.Resources.ButtonPad_Main_Caption;
        private static readonly string _grpDrawingCaption = Properties.Resources.ButtonPad_Drawing_Caption;
        private static readonly string _grpToolsCaption = Properties.Resources.ButtonPad_Tools_Caption;
        private static readonly string _grpStandardCaption = Properties.Resources.ButtonPad_Standard_Caption;
        private static readonly string _grpDbmsCaption = Properties.Resources.ButtonPad_Dbms_Caption;
        private static readonly string _grpWebServicesCaption = Properties.Resources.ButtonPad_WebServices_Caption;
        private static readonly string _grpResCaption = Properties.Resources.ButtonPad_Reserved_Caption;

        /// <summary>
        /// Name of the menu bar group. GetDefaultMenuGroup inserts it as the first group of the
        /// legacy tab, and every top-level menu is a drop-down button inside it.
        /// </summary>
        private const string _menuGrpName = "GrpMenu";
        private static readonly string _menuGrpCaption = Properties.Resources.MenuBar_Caption;

        /// <summary>
        /// Names and captions for the root menus recognised by GetPredefinedMenu. The names double
        /// as control names inside the menu bar group, so CreateMenu, AlterMenuRemove and
        /// AlterMenuItemCaption find a root menu by looking this name up in the group's controls.
        /// The tools menu name is special-cased throughout: its items live in the running program's
        /// own menu instead of under the menu bar group.
        /// </summary>
        private const string _mnuFileName = "MnuFile";
        private static readonly string _mnuFileCaption = Properties.Resources.Menu_File_Caption;

        private const string _mnuEditName = "MnuEdit";
        private static readonly string _mnuEditCaption = Properties.Resources.Menu_Edit_Caption;

        private const string _mnuQueryName = "MnuQuery";
        private static readonly string _mnuQueryCaption = Properties.Resources.Menu_Query_Caption;

        private const string _mnuToolsName = "MnuTools";
        private static readonly string _mnuToolsCaption = Properties.Resources.Menu_Tools_Caption;

        private const string _mnuOptionsName = "MnuOptions";
        private static readonly string _mnuOptionsCaption = Properties.Resources.Menu_Options_Caption;

        private const string _mnuWindowName = "MnuWindow";
        private static readonly string _mnuWindowCaption = Properties.Resources.Menu_Window_Caption;

        private const string _mnuHelpName = "MnuHelp";
        private static readonly string _mnuHelpCaption = Properties.Resources.Menu_Help_Caption;

        private const string _mnuBrowseName = "MnuBrowse";
        private static readonly string _mnuBrowseCaption = Properties.Resources.Menu_Browse_Caption;

        private const string _mnuMapName = "MnuMap";
        private static readonly string _mnuMapCaption = Properties.Resources.Menu_Map_Caption;

        private const string _mnuLayoutName = "MnuLayout";
        private static readonly string _mnuLayoutCaption = Properties.Resources.Menu_Layout_Caption;

        private const string _mnuGraphName = "MnuGraph";
        private static readonly string _mnuGraphCaption = Properties.Resources.Menu_Graph_Caption;

        private const string _mnuMapBasicName = "MnuMapBasic";
        private static readonly string _mnuMapBasicCaption = Properties.Resources.Menu_MapBasic_Caption;

        private const string _mnuRedistrictName = "MnuRedistrict";
        private static readonly string _mnuRedistrictCaption = Properties.Resources.Menu_Redistrict_Caption;

        private const string _mnuObjectsName = "MnuObjects";
        private static readonly string _mnuObjectsCaption = Properties.Resources.Menu_Objects_Caption;

        private const string _mnuTableName = "MnuTable";
        private static readonly string _mnuTableCaption = Properties.Resources.Menu_Table_Caption;

        private const string _mnuOpenWebServiceName = "MnuOpenWebService";
        private static readonly string _mnuOpenWebServiceCaption = Properties.Resources.Menu_OpenWebService_Caption;

        private const string _mnuFindSelectionName = "MnuFindSelection";
        private static readonly string _mnuFindSelectionCaption = Properties.Resources.Menu_FindSelection_Caption;

        private const string _mnuOracleWorkspaceToolsName = "MnuOracleWorkspaceTools";
        private static readonly string _mnuOracleWorkspaceToolsCaption = Properties.Resources.Menu_OracleWor_Caption;

        private const string _mnuMaintenanceName = "MnuMaintenance";
        private static readonly string _mnuMaintenanceCaption = Properties.Resources.Menu_Maintenance_Caption;

        private const string _mnuRasterName = "MnuRaster";
        private static readonly string _mnuRasterCaption = Properties.Resources.Menu_Raster_Caption;

        private const string _mnuLicensingName = "MnuLicensing";
        private static readonly string _mnuLicensingCaption = Properties.Resources.Menu_Licensing_Caption;

        private const string _mnuTileServerMapsName = "MnuTileServerMaps";
        private static readonly string _mnuTileServerMapsCaption = Properties.Resources.Menu_TileServer_Caption;

        private const string _mnuLegendDesignerName = "MnuLegendDesigner";
        private static readonly string _mnuLegendDesignerCaption = Properties.Resources.Menu_LegendDesigner_Caption;

        private const string _mnuLayoutDesignerName = "MnuLayoutDesigner";
        private static readonly string _mnuLayoutDesignerCaption = Properties.Resources.Menu_LayoutDesginer_Caption;

        // this should always be the max value of the predefined menu items!
        private const int _maxBuiltInMenuId = 51;

        /// <summary>
        /// Default images from the shared style resource assembly, chosen by control kind. Menu
        /// drop-downs, menu items, push buttons, toggle buttons and tool buttons each have a 16 and
        /// a 32 pixel variant. ProcessControl, ApplyIconToButtonPad and AddToMenu fall back to
        /// these when a request names no icon. SetControlFromDef compares against the small
        /// variants to tell whether a button still shows a default.
        /// </summary>
        private static readonly Uri _mnuDefaultSmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/dropdownButton_16x16.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _mnuDefaultLargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/dropdownButton_32x32.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _mnuItmDefaultSmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/menuButton_16x16.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _mnuItmDefaultLargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/menuButton_32x32.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _pushBtnDefaultSmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/ribbonButton_16x16.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _pushBtnDefaultLargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/ribbonButton_32x32.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _toggleBtnDefaultSmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/toggleButton_16x16.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _toggleBtnDefaultLargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/toggleButton_32x32.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _toolBtnDefaultSmallIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/defaultToolButton_16x16.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _toolBtnDefaultLargeIcon = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/defaultToolButton_32x32.png", UriKind.RelativeOrAbsolute);
        /// <summary>
        /// The collapsed-group images reuse the 32 pixel push-button and drop-down images.
        /// GetButtonPadGroupDefaultImage returns the first when no command icon can be found, and
        /// GetDefaultMenuGroup gives the second to the menu bar group.
        /// </summary>
        private static readonly Uri _btnGrpDefaultCollapsedImage = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/ribbonButton_32x32.png", UriKind.RelativeOrAbsolute);
        private static readonly Uri _mnuGrpDefaultCollapsedImage = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/dropdownButton_32x32.png", UriKind.RelativeOrAbsolute);

        /// <summary>
        /// Registers menus with the core once, when the type is first used. It registers every
        /// ContextMenuId value, then every predefined menu id, and last the menu bar list. Each
        /// command is wrapped on its own, so a failure for one menu does not stop the rest, and
        /// failures are silently dropped.
        /// </summary>
        static TeltaTroExtensibilityImpl()
        {
            // Initialize menu items for context menus and item not originally in GNS menu
            foreach (ContextMenuId contextmenu in Enum.GetValues(typeof(ContextMenuId)))
            {
                try
                {
                    // The enum member's name becomes the menu name and its integer value the menu
                    // id, marked with the Context keyword. The core therefore knows each context
                    // menu by the same number that AlterMenuAdd and AlterMenuRemove later test
                    // with Enum.IsDefined.
                    TeltaTroCore.RunMapBasicCommand(string.Format("Create Menu \"{0}\" ID {1} {2} As \"(-\"", contextmenu, (int)contextmenu, "Context"), false, true);
                }
                catch { }
            }

            // Initialize menu items that are not originally in GNS menu
            for (int i = 1; i <= _maxBuiltInMenuId; i++)
            {
                // Ids between 1 and the maximum that GetPredefinedMenu does not recognise, such as
                // 16 to 38, are skipped. Recognised ids are created with their resource caption,
                // an empty keyword slot and the numeric id.
                string mnuName = null;
                string mnuCaption = null;
                if (GetPredefinedMenu(i.ToString(CultureInfo.InvariantCulture), ref mnuName, ref mnuCaption))
                {
                    try
                    {
                        TeltaTroCore.RunMapBasicCommand(string.Format("Create Menu \"{0}\" ID {1} {2} As \"(-\"", mnuCaption, i, ""), false, true);
                    }
                    catch { }
                }
            }

            // steal the menu bar thing so that we can take it over later
            try
            {
                // Issued after all menus have been created, since the bar lists them by name. As
                // with the commands above, a failure is ignored.
                TeltaTroCore.RunMapBasicCommand("Create Menu Bar As \"File\",\"Edit\",\"Query\",\"Tools\",\"Options\",\"Window\",\"Help\",\"Browse\",\"Map\",\"Layout\",\"Graph\",\"MapBasic\",\"Redistrict\",\"Objects\",\"Table\",\"Legend Designer\",\"Layout Designer\",\"Open Web Service\", \"Find Selection\", \"Oracle Workspace Tools\", \"Maintenance\", \"Raster\", \"Licensing\", \"Tile Server Maps\"", false, true);
            }
            catch { }
        }

        // uniquely generated key tip for keyboard accessibility
        private static string GetNewKeyTip()
        {
            // The digit advances first and rolls over into the letter. Trace: after "A9", _tipEnd
            // becomes 10, so _tipStart moves to 66 and the digit resets to 0, giving "B0". After
            // "Z9", _tipStart passes 90, so it wraps to 65 and _bReverse is set, giving "0A", then
            // "1A" and so on. That yields 260 letter-first tips followed by digit-first ones.
            _tipEnd++;
            if (_tipEnd == 10)
            {
                _tipStart++;
                if (_tipStart > 90)
                {
                    _bReverse = true;
                    _tipStart = 65;
                }
                _tipEnd = 0;
            }

            if (_bReverse)
            {
                // char.ConvertFromUtf32 turns the stored code into its letter, so 65 prints as
                // "A". The two branches differ only in whether the letter or the digit comes
                // first.
                return _tipEnd + char.ConvertFromUtf32(_tipStart);
            }
            else
            {
                return char.ConvertFromUtf32(_tipStart) + _tipEnd;
            }
        }

        /// <summary>
        /// Reverse lookup in _coreIdToControlId. It returns the core id whose mapped control id
        /// equals id, or -1 when no entry maps to it. The search is linear, and when several core
        /// ids map to the same control, the first one enumerated wins.
        /// </summary>
        public int GetButtonPadId(int id)
        {
            if (_coreIdToControlId != null)
            {
                var coreEle = _coreIdToControlId.FirstOrDefault(x => x.Value == id);
                if (!coreEle.Equals(default(KeyValuePair<int, int>)))
                    return coreEle.Key;
            }

            return -1;
        }

        /// <summary>
        /// Turns a request's Type token into a ControlType. A numeric string is accepted when it is
        /// a defined enum value. Any other text is matched case-insensitively against the names
        /// below, and unrecognised text, including an undefined number, yields Button. type must
        /// not be null, since it reaches ToLower.
        /// </summary>
        private ControlType StringToControlType(string type)
        {
            // default is to create a TeltaTroControlButton for NET compatibility
            ControlType val = ControlType.Button;

            if (int.TryParse(type, out int ival))
            {
                try
                {
                    // Enum.IsDefined rejects numbers outside the enum, so "999" falls through to
                    // the name switch. The switch cannot match digits and returns the Button
                    // default.
                    if (Enum.IsDefined(typeof(ControlType), ival))
                    {
                        return (ControlType)ival;
                    }
                }
                catch (Exception) { }
            }

            switch (type.ToLower(CultureInfo.InvariantCulture))
            {
                case "button":
                    val = ControlType.Button;
                    break;
                case "toolbutton":
                    val = ControlType.ToolButton;
                    break;
                case "splitbutton":
                    val = ControlType.SplitButton;
                    break;
                case "dropdownbutton":
                    val = ControlType.DropDownButton;
                    break;
                case "gallerycontrol":
                    val = ControlType.GalleryControl;
                    break;
                case "gallerygroup":
                    val = ControlType.GalleryGroup;
                    break;
                case "galleryitem":
                    val = ControlType.GalleryItem;
                    break;
                case "checkbox":
                    val = ControlType.CheckBox;
                    break;
                case "radiobutton":
                    val = ControlType.RadioButton;
                    break;
                case "ribbonmenuitem":
                    val = ControlType.RibbonMenuItem;
                    break;
                case "ribbonseparator":
                    val = ControlType.RibbonSeparator;
                    break;
                // The request keyword menuseparator maps to the member MenuItemSeparator. Every
                // other keyword is the lowercase form of its member's name.
                case "menuseparator":
                    val = ControlType.MenuItemSeparator;
                    break;
                case "ribbonbuttonpanel":
                    val = ControlType.RibbonButtonPanel;
                    break;
                case "stackpanel":
                    val = ControlType.StackPanel;
                    break;
                case "wrappanel":
                    val = ControlType.WrapPanel;
                    break;
                case "ribbonmenugroup":
                    val = ControlType.RibbonMenuGroup;
                    break;
                case "dropdownmenugroup":
                    val = ControlType.DropDownMenuGroup;
                    break;
                case "textblock":
                    val = ControlType.TextBlock;
                    break;
            }

            return val;
        }

        private bool ProcessControls(IDictionary<string, Tuple<object, object>> controlMap, IControlGroup group, IDictionary<string, object> controlsDict, System.UIntPtr handle, bool create, string startTag = "Control")
        {
            // Group overload: it forwards the group's Controls collection, so the nested Control
            // keys of the dictionary become children of that group.
            return ProcessControls(controlMap, group.Controls, controlsDict, handle, create, startTag);
        }

        /// <summary>
        /// Applies one of two cursor forms to a tool button. CursorId takes a bare integer. Cursor
        /// takes "id;path": the id must parse and the file must exist, so 12;pen.cur becomes 12
        /// File "pen.cur". A missing file reports core error 370 with the path and returns false. A
        /// value without a semicolon throws on parts[1], and the catch turns that into false.
        /// </summary>
        private bool ProcessCursor(IRibbonToolButtonControl ctrl, string token, string cursorDef)
        {
            if ((ctrl == null) || (token == null) || (cursorDef == null)) { return false; }

            try
            {
                int cursorId = -1;
                if (token.Equals("CursorId", StringComparison.OrdinalIgnoreCase))
                {
                    if (int.TryParse(cursorDef, out cursorId))
                    {
                        ctrl.CursorId = cursorId;
                        return true;
                    }
                }
                else if (token.Equals("Cursor", StringComparison.OrdinalIgnoreCase))
                {
                    var parts = cursorDef.Split(new char[] { ';' });
                    if (int.TryParse(parts[0], out cursorId))
                    {
                        if (System.IO.File.Exists(parts[1]))
                        {
                            ctrl.Cursor = string.Format("{0} File \"{1}\"", cursorId, parts[1]);
                            return true;
                        }
                        else
                            MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 370, parts[1]);
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Applies a SmallIcon, LargeIcon or group icon token. The value is either "id;library",
        /// which loads a bitmap from that native library, or a bare id, looked up by Identifier or
        /// else loaded from the core, or any non-numeric text taken as a URI. Every token other
        /// than exactly "SmallIcon" counts as large. Errors while resolving are swallowed, and the
        /// method returns false only for a null argument, so callers' failure checks never trip on
        /// a bad icon.
        /// </summary>
        private bool ProcessIcon(IControl ctrl, string token, string iconDef)
        {
            if ((ctrl == null) || (token == null) || (iconDef == null)) { return false; }
            Uri iconUri = null;
            ImageSource bitmapImage = null;
            var bLarge = (token != "SmallIcon");
            try
            {
                string[] parts = iconDef.Split(new char[] { ';' });
                int iconId;
                if (!int.TryParse(parts[0], out iconId))
                {
                    iconId = -1;
                }
                // An unparsable first part leaves iconId at -1, which sends the whole definition
                // down the URI branch instead of the id branch.
                if (iconId != -1)
                {
                    // check parts[1] for icon native lib
                    if (parts.Length > 1 && !string.IsNullOrWhiteSpace(parts[1]))
                    {
                        bitmapImage = LoadNativeBitmapAsImageSource(parts[1], iconId);
                    }
                    else
                    {
                        // use our resource dll
                        iconUri = Identifier.GetSmallIconUrl(iconId);
                        if (iconUri == null)
                        {
                            // Identifier is asked for the small URL even when the large size is
                            // wanted. Only when it has no entry does the core supply a bitmap, and
                            // that bitmap is of the requested size.
                            bitmapImage = LoadIconFromCore(iconId, bLarge);
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(iconDef))
                {
                    // Non-numeric definitions such as a pack URI or a file path are kept as text.
                    // RelativeOrAbsolute lets the Uri constructor accept relative forms as well.
                    iconUri = new Uri(iconDef, UriKind.RelativeOrAbsolute);
                }
            }
            catch { }

            // For a group the image becomes the collapsed image. A loaded bitmap reaches only an
            // TeltaTroRibbonControlGroup.
            if (ctrl is IRibbonControlGroup)
            {
                if (iconUri != null)
                {
                    (ctrl as IRibbonControlGroup).CollapsedImage = iconUri;
                }
                else if (bitmapImage != null)
                {
                    if (ctrl is TeltaTroRibbonControlGroup)
                    {
                        (ctrl as TeltaTroRibbonControlGroup).ActualControl.CollapseImage = bitmapImage;
                    }
                }
            }
            else
            {
                // A URI goes through the IImageControl properties. A loaded bitmap cannot be
                // stored as a URI, so it is written straight onto the underlying RibbonButton of
                // the two wrapper types. When neither a URI nor a bitmap came out of the parsing,
                // that button's icon for the chosen size is set to null.
                if (iconUri != null)
                {
                    var imgCtrl = ctrl as IImageControl;
                    if (imgCtrl != null)
                    {
                        if (bLarge)
                        {
                            imgCtrl.LargeIcon = iconUri;
                        }
                        else
                        {
                            imgCtrl.SmallIcon = iconUri;
                        }

                        return true;
                    }
                }

                RibbonButton button = null;
                if (ctrl is TeltaTroRibbonButton) button = (ctrl as TeltaTroRibbonButton).ActualControl;
                else if (ctrl is TeltaTroRibbonToolButton) button = (ctrl as TeltaTroRibbonToolButton).ActualControl;

                if (button != null)
                {
                    if (bLarge)
                    {
                        button.LargeIcon = bitmapImage;
                    }
                    else
                    {
                        button.SmallIcon = bitmapImage;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets, replaces or clears a tooltip. With launcher true and a control group, the group's
        /// LauncherToolTip is used; otherwise the control's own ToolTip is used. A "Remove" key
        /// clears it and ignores every other key. Otherwise the existing tooltip object is reused,
        /// so keys absent from the dictionary keep their earlier values, or a new
        /// TeltaTroRibbonToolTip is made. The remaining keys become tooltip properties, and the
        /// object is assigned back.
        /// </summary>
        private bool ProcessToolTip(IControl control, IDictionary<string, object> ttDictionary, bool launcher = false)
        {
            bool bRemove = ttDictionary.ContainsKey("Remove");
            IRibbonToolTip ttInstance;

            if (launcher && control is IRibbonControlGroup)
            {
                if (bRemove)
                {
                    (control as IRibbonControlGroup).LauncherToolTip = null;
                    return true;
                }
                else
                {
                    ttInstance = (control as IRibbonControlGroup).LauncherToolTip;
                }
            }
            else
            {
                if (bRemove)
                {
                    control.ToolTip = null;
                    return true;
                }
                else
                {
                    ttInstance = control.ToolTip;
                }
            }

            // A control without a tooltip gets a fresh one, so a request that only sets
            // ToolTipText still produces a working tooltip.
            if (ttInstance == null)
            {
                ttInstance = new TeltaTroRibbonToolTip();
            }

            // _map_id_, Handle and Remove are bookkeeping keys, not tooltip properties, and
            // setting them through reflection would fail and report an error. If any property
            // fails, the tooltip is not assigned back, though a reused object keeps the values
            // already set.
            if (!ProcessProperties(ttInstance, ttDictionary, "_map_id_", "Handle", "Remove"))
            {
                return false;
            }

            if (launcher && control is IRibbonControlGroup)
            {
                (control as IRibbonControlGroup).LauncherToolTip = ttInstance;
            }
            else
            {
                control.ToolTip = ttInstance;
            }
            return true;
        }

        /// <summary>
        /// Applies one control's dictionary to a control, either newly created (create true) or
        /// existing. Keys that need special handling are dealt with here and added to
        /// controlTokens, and every remaining key is set by reflection. Nested controls are then
        /// processed, and on creation default icons are filled in. The order matters: icons must be
        /// known before the defaults step, and split buttons read their children only after those
        /// children exist.
        /// </summary>
        private bool ProcessControl(IDictionary<string, Tuple<object, object>> controlMap, IDictionary<string, object> controlDict, object ctrl, System.UIntPtr handle, bool create)
        {
            // Keys never passed to reflection: identity and placement keys the caller has already
            // used, plus Add and Select. Add and Select drive creation and split-button selection
            // instead of naming properties.
            List<string> controlTokens = new List<string>() { "Name", "Type", "ToolTip", "_map_id_", "Handle", "Index", "WindowId", "Add", "Select" };

            bool bLargeIconDefined = false;
            bool bSmallIconDefined = false;
            if (ctrl is IControl)
            {
                var iCtrl = ctrl as IControl;

                // A ToolTip value may be a nested dictionary of tooltip properties or a plain
                // string. A string becomes a simple tooltip carrying only its text.
                if (controlDict.ContainsKey("ToolTip"))
                {
                    IDictionary<string, object> ttDictionary = controlDict["ToolTip"] as IDictionary<string, object>;
                    if (ttDictionary != null)
                    {
                        ProcessToolTip(iCtrl, ttDictionary);
                    }
                    else
                    {
                        string ttText = controlDict["ToolTip"] as string;
                        if (ttText != null)
                        {
                            var ttDict = new Dictionary<string, object>() { { "ToolTipText", ttText }, { "ShowSimpleToolTip", "True" } };
                            if (!ProcessToolTip(iCtrl, ttDict))
                            {
                                return false;
                            }
                        }
                    }
                }

                // The flags record which sizes the request gave. The defaults step below then
                // neither overwrites those sizes nor leaves the other size blank.
                if (controlDict.ContainsKey("SmallIcon"))
                {
                    if (!ProcessIcon(iCtrl, "SmallIcon", controlDict["SmallIcon"]?.ToString()))
                    {
                        return false;
                    }
                    bSmallIconDefined = true;
                    controlTokens.Add("SmallIcon");
                }

                if (controlDict.ContainsKey("LargeIcon"))
                {
                    if (!ProcessIcon(iCtrl, "LargeIcon", controlDict["LargeIcon"]?.ToString()))
                    {
                        return false;
                    }
                    bLargeIconDefined = true;
                    controlTokens.Add("LargeIcon");
                }
            }

            // IsChecked is handled here only for existing controls. On creation it is not added to
            // the skip list, so it reaches ProcessProperties as an ordinary key. Here the value
            // must already be a bool, as the cast does not convert text.
            if (!create)
            {
                if (ctrl is IRibbonButtonControl)
                {
                    var button = ctrl as IRibbonButtonControl;

                    if (controlDict.ContainsKey("IsChecked"))
                    {
                        button.IsSelected = (bool)controlDict["IsChecked"];
                        controlTokens.Add("IsChecked");
                    }
                }
            }

            if (ctrl is IRibbonToolButtonControl)
            {
                var toolBtn = ctrl as IRibbonToolButtonControl;

                // Cursor takes precedence when both Cursor and CursorId are present.
                if (controlDict.ContainsKey("Cursor"))
                {
                    if (!ProcessCursor(toolBtn, "Cursor", controlDict["Cursor"]?.ToString()))
                    {
                        return false;
                    }
                    controlTokens.Add("Cursor");
                }
                else if (controlDict.ContainsKey("CursorId"))
                {
                    if (!ProcessCursor(toolBtn, "CursorId", controlDict["CursorId"]?.ToString()))
                    {
                        return false;
                    }
                    controlTokens.Add("Cursor");
                }
            }

            if (ctrl is IRibbonDropDownControl)
            {
                var dropDown = ctrl as IRibbonDropDownControl;
                // A blank template is not applied, but the key is still marked as handled so it
                // never reaches reflection.
                if (controlDict.ContainsKey("ItemsPanelTemplate"))
                {
                    var template = controlDict["ItemsPanelTemplate"].ToString();
                    if (!string.IsNullOrWhiteSpace(template))
                        dropDown.SetItemsPanelTemplate(template);
                    controlTokens.Add("ItemsPanelTemplate");
                }
            }

            // Child definitions such as Control1 or MenuControl2 are built by ProcessControls
            // below, so they are kept out of reflection. Keys containing a dot or a bracket, such
            // as Control1.Caption or Controls[1].Caption, are property paths and are left for
            // SetProperty to resolve.
            foreach (var kvp in controlDict)
            {
                if (kvp.Key.StartsWith("Control") || kvp.Key.StartsWith("MenuControl"))
                {
                    if (!kvp.Key.Contains('.') && !kvp.Key.Contains('['))
                    {
                        controlTokens.Add(kvp.Key);
                    }
                }
            }

            // set the remaining tokens/values
            if (!ProcessProperties(ctrl, controlDict, controlTokens.ToArray()))
            {
                return false;
            }

            // The owner handle supplied with the request is attached only to newly created
            // controls that wrap an internal control.
            if (create && ctrl is TeltaTroControl && handle != UIntPtr.Zero)
            {
                TeltaTroControlCustomProperties.SetOwnerHandle((ctrl as TeltaTroControl).internalControl, handle);
            }

            // Children are handled after the parent's own properties. A gallery receives its
            // Control keys as groups and its MenuControl keys as menu items.
            if (ctrl is IControlGroup)
            {
                if (!ProcessControls(controlMap, ctrl as IControlGroup, controlDict, handle, create))
                {
                    return false;
                }
            }
            else if (ctrl is IRibbonGalleryControl)
            {
                // process nested controls in gallery
                var gallery = ctrl as IRibbonGalleryControl;
                if (!ProcessControls(controlMap, gallery.Groups, controlDict, handle, create))
                {
                    return false;
                }
                if (!ProcessControls(controlMap, gallery.MenuItems, controlDict, handle, create, "MenuControl"))
                {
                    return false;
                }
            }

            // Default icons on creation. The type checks run in sequence and a later match
            // overrides an earlier one, so a control that is both a button and a drop-down gets
            // the drop-down images. A button gets toggle images only when IsToggle was already set
            // by the properties above.
            if (create)
            {
                if (ctrl is IImageControl)
                {
                    Uri defSmallIconUri = null;
                    Uri defLargeIconUri = null;
                    if (ctrl is IRibbonButtonControl)
                    {
                        defSmallIconUri = _pushBtnDefaultSmallIcon;
                        defLargeIconUri = _pushBtnDefaultLargeIcon;
                        if ((ctrl as IRibbonButtonControl).IsToggle)
                        {
                            defSmallIconUri = _toggleBtnDefaultSmallIcon;
                            defLargeIconUri = _toggleBtnDefaultLargeIcon;
                        }
                    }
                    if (ctrl is IRibbonToolButtonControl)
                    {
                        defSmallIconUri = _toolBtnDefaultSmallIcon;
                        defLargeIconUri = _toolBtnDefaultLargeIcon;
                    }
                    if (ctrl is IRibbonMenuItemControl)
                    {
                        defSmallIconUri = _mnuItmDefaultSmallIcon;
                        defLargeIconUri = _mnuItmDefaultLargeIcon;
                    }
                    if (ctrl is IRibbonGalleryItem)
                    {
                        defSmallIconUri = _pushBtnDefaultSmallIcon;
                        defLargeIconUri = _pushBtnDefaultLargeIcon;
                    }
                    if (ctrl is IRibbonDropDownControl)
                    {
                        defSmallIconUri = _mnuDefaultSmallIcon;
                        defLargeIconUri = _mnuDefaultLargeIcon;
                    }

                    var imgCtrl = ctrl as IImageControl;
                    // If the request gave exactly one size, that icon is reused for the other size
                    // instead of a default. A request with only SmallIcon therefore yields the
                    // same URI for LargeIcon.
                    if (bSmallIconDefined && !bLargeIconDefined)
                    {
                        defLargeIconUri = imgCtrl.SmallIcon;
                    }
                    else if (!bSmallIconDefined & bLargeIconDefined)
                    {
                        defSmallIconUri = imgCtrl.LargeIcon;
                    }

                    // Setter exceptions are swallowed, so a control that rejects an icon keeps
                    // whatever it had before.
                    try
                    {
                        if (!bSmallIconDefined && defSmallIconUri != null)
                        {
                            imgCtrl.SmallIcon = defSmallIconUri;
                        }

                        if (!bLargeIconDefined && defLargeIconUri != null)
                        {
                            imgCtrl.LargeIcon = defLargeIconUri;
                        }
                    }
                    catch (Exception) { }
                }
            }

            // A split button mirrors one of its children. Select is a one-based index that
            // defaults to 1, so Select 2 copies Controls[1]'s command, command parameter and
            // icons, plus its tooltip when it is a tool button. Select must be a boxed int, and an
            // index beyond the children throws to the caller.
            if (ctrl is IRibbonSplitControl)
            {
                var splitButton = ctrl as IRibbonSplitControl;
                int itemToMonitor = 1;
                if (controlDict.ContainsKey("Select"))
                {
                    itemToMonitor = (int)controlDict["Select"];
                }

                if (splitButton.Controls[itemToMonitor - 1] is ICommandControl)
                {
                    var cmdControl = splitButton.Controls[itemToMonitor - 1] as ICommandControl;
                    splitButton.Command = cmdControl.Command;
                    splitButton.CommandParameter = cmdControl.CommandParameter;
                    if (cmdControl is IImageControl)
                    {
                        var imgControl = cmdControl as IImageControl;
                        splitButton.SmallIcon = imgControl.SmallIcon;
                        splitButton.LargeIcon = imgControl.LargeIcon;
                    }

                    if (cmdControl is TeltaTroRibbonToolButton)
                    {
                        var tool = cmdControl as TeltaTroRibbonToolButton;
                        splitButton.ToolTip = tool.ToolTip;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets every dictionary entry not named in skipTokens (compared ignoring case) as a
        /// property of target, converting each value with ToString. It does not stop at the first
        /// failure. Each failing key is reported to the core as error 1517 with the key and value,
        /// and the method returns false if any key failed. Entries with a null value count as
        /// success because SetProperty ignores them, and an empty dictionary returns true.
        /// </summary>
        internal static bool ProcessProperties(object target, IDictionary<string, object> dict, params string[] skipTokens)
        {
            bool bFailure = false;
            foreach (var kvpc in dict)
            {
                if (skipTokens.All(p => !kvpc.Key.Equals(p, StringComparison.OrdinalIgnoreCase)))
                {
                    if (!SetProperty(target.GetType(), target, kvpc.Key, kvpc.Value?.ToString()))
                    {
                        bFailure = true;
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1517,
                            kvpc.Key, kvpc.Value?.ToString());
                    }
                }
            }
            return (!bFailure);
        }

        /// <summary>
        /// Sets one property from its text form. For a dotted name, everything before the last dot
        /// is resolved with GetProperty from el, and the last segment is set on the result.
        /// ToolTip.ToolTipText with "Hi" therefore sets the text of el's current tooltip. Text is
        /// converted by InputDialogModel.GetValue for the property's type. A read-only property or
        /// a null conversion returns false without a report here. A missing property reports 1516,
        /// and an exception reports 1515. A null value or null el returns true.
        /// </summary>
        internal static bool SetProperty(Type type, object el, string property, string value)
        {
            if ((value == null) || (el == null)) { return true; }

            try
            {
                PropertyInfo pi;
                var splitProperty = property.Split('.');
                if (splitProperty.Length > 1)
                {
                    // only operate on the second to last element, the last is the property set
                    string subtree = string.Join(".", splitProperty, 0, splitProperty.Length - 1);
                    if (!GetProperty(type, el, subtree, out el))
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                            el.GetType().Name + "." + property, null);
                        return false;
                    }
                    property = splitProperty[splitProperty.Length - 1];
                }

                // The lookup ignores case and includes non-public and inherited members, so
                // "caption" finds Caption. It uses el's runtime type, not the type argument.
                pi = el.GetType().GetProperty(property, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (pi != null)
                {
                    if (pi.CanWrite)
                    {
                        // A null result from the converter is treated as a failed conversion, so
                        // nothing is set and false is returned.
                        var converted = InputDialogModel.GetValue(pi.PropertyType, value);
                        if (converted != null)
                        {
                            pi.SetValue(el, converted);
                            return true;
                        }
                    }
                }
                else
                {
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                        el.GetType().Name + "." + property, null);
                }
            }
            catch (Exception e)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Reads a property and turns it into a value the core can display. The special name
        /// properties, in any case, lists every public instance property of el, each read
        /// recursively, in the form Properties("Name":"value","Caption":"value"). A property that
        /// cannot be read keeps its name with nothing after the colon. Any other name goes through
        /// GetProperty, after which a tooltip is reduced to its ToolTipText and a Uri to text.
        /// </summary>
        internal static bool GetPropertyAndConvert(Type type, object el, string property, out object value)
        {
            if (property.ToLower() == "properties")
            {
                // format as json
                var props = el.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                var s = "Properties(";
                // bFirst becomes true once the first entry is written, and from then on it puts a
                // comma before each later entry.
                var bFirst = false;
                try
                {
                    foreach (var p in props)
                    {
                        if (bFirst)
                        {
                            s += ",";
                        }
                        s += "\"" + p.Name + "\":";
                        if (GetPropertyAndConvert(el.GetType(), el, p.Name, out value))
                        {
                            s += string.Format("\"{0}\"", value ?? "");
                        }
                        bFirst = true;
                    }
                }
                catch (Exception) { }

                // An exception while listing stops the loop, but the closing parenthesis is still
                // added and the partial text is returned with true.
                s += ")";
                value = s;
                return true;
            }

            var subcall = GetProperty(type, el, property, out value);
            if (subcall)
            {
                IRibbonToolTip tip = value as IRibbonToolTip;
                if (tip != null)
                {
                    value = tip.ToolTipText;
                }

                Uri uri = value as Uri;
                if (uri != null)
                {
                    if (uri.IsAbsoluteUri)
                    {
                        value = uri.AbsoluteUri;
                        return subcall;
                    }
                    value = uri.OriginalString;
                }
            }
            return subcall;
        }

        /// <summary>
        /// Reads a value along a dotted path. A plain step is looked up ignoring case, including
        /// non-public members. An indexed step such as Item[2] or Item["Home"] uses the
        /// name-and-parameter-types overload, which needs a public, case-exact name. Numeric
        /// indexes are one-based. After a step yields a non-null value, the rest of the path is
        /// resolved on it recursively. A null value stops the walk and returns true with value
        /// null. Failures report 1516 or 1515 and return false.
        /// </summary>
        internal static bool GetProperty(Type type, object el, string property, out object value)
        {
            value = null;
            if ((property == null) || (el == null)) { return false; }

            try
            {
                var subcall = property.Split('.');
                // Splitting on brackets and both quote characters reduces Item["Home"] to Item and
                // Home, and Item[3] to Item and 3. An empty bracket pair leaves only the name,
                // which is then looked up as a plain property.
                var parts = subcall[0].Split(new char[] { '[', ']', '"', '\'' }, StringSplitOptions.RemoveEmptyEntries);

                // default to integer index
                var parms = new Type[] { typeof(int) };

                // The parameter type comes from the index text: text that parses as an int selects
                // an int indexer, and anything else a string indexer.
                if (parts.Length > 1)
                {
                    int i;
                    if (int.TryParse(parts[1], out i))
                    {
                        parms = new Type[] { typeof(int) };
                    }
                    else
                    {
                        parms = new Type[] { typeof(string) };
                    }
                }

                PropertyInfo pi;
                if (parts.Length == 1)
                {
                    pi = type.GetProperty(subcall[0], BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                }
                else
                {
                    pi = type.GetProperty(parts[0], parms);
                }

                if (pi != null)
                {
                    object[] index = null;
                    // Only a one-parameter indexer receives an index. Numeric text is shifted down
                    // by one, so Item[1] reads element 0, and other text is passed as a string
                    // key. A plain name that happens to be an indexer has no index text, so
                    // parts[1] throws and is reported as 1515.
                    if (pi.GetIndexParameters().Length == 1)
                    {
                        int i;
                        if(int.TryParse(parts[1], out i))
                            index = new object[] { i - 1 };
                        else
                            index = new object[] { parts[1] };
                    }
                    value = pi.GetValue(el, index);

                    if (value != null)
                    {
                        // check for child being indexed, if yes, get it
                        if (subcall.Length > 1)
                        {
                            // The remaining segments are joined again and resolved against the
                            // value's own runtime type, so A.B.C reads A on el, then B on that
                            // result, then C.
                            return GetProperty(value.GetType(), value, string.Join(".", subcall, 1, subcall.Length - 1), out value);
                        }
                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                    property, null);
            }
            catch (Exception e)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Reads one element of an indexed property using an index object supplied by the caller;
        /// GetRibbonControlItemProperty calls it with the name Item. Unlike GetProperty, the index
        /// is passed as given with no one-based shift. The indexer is chosen by the index's runtime
        /// type, so an int selects an int indexer and a string a string one. Only the text before
        /// the first dot and bracket is used as the name.
        /// </summary>
        internal static bool GetPropertyItem(Type type, object el, string property, object indexer, out object value)
        {
            value = null;
            if ((property == null) || (el == null)) { return false; }

            try
            {
                var parts = property.Split('.')[0].Split(new char[] { '[', ']', '"' }, StringSplitOptions.RemoveEmptyEntries);

                var parms = new Type[] { indexer.GetType() };

                PropertyInfo pi = type.GetProperty(parts[0], parms);
                if (pi != null)
                {
                    object[] index = null;
                    if (pi.GetIndexParameters().Length == 1)
                    {
                        index = new object[] { indexer };
                    }
                    try
                    {
                        value = pi.GetValue(el, index);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // A getter invoked through reflection wraps its exception, so the inner
                        // message, when there is one, is the one reported to the core.
                        string message = ex.Message;
                        if (ex.InnerException != null)
                        {
                            message = ex.InnerException.Message;
                        }
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515,
                            message, null);
                    }
                }

                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                    property, null);
            }
            catch (Exception e)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Creates, updates or removes a contextual tab group described by a dictionary. WindowId
        /// picks a floating window's ribbon instead of the main one. Name is either the group's
        /// name or its one-based position. With create true, an existing name is an error. With
        /// Remove, the group must exist and be user-added, and its contents are removed
        /// child-first. Otherwise the group is fetched or created, its caption and tooltip applied,
        /// and the remaining keys set by reflection.
        /// </summary>
        public bool CreateRibbonContextualTabGroup(IDictionary<string, object> dictionary, bool create, IDictionary<string, Tuple<object, object>> controlMap)
        {
            object s;
            var ribbon = TeltaTroProApplication.Instance.Ribbon;
            if (dictionary.ContainsKey("WindowId"))
            {
                // WindowId must be a boxed int. Any other type leaves the main ribbon selected
                // without an error.
                if ((s = dictionary["WindowId"]) is int)
                {
                    int windowId = (int)s;
                    ribbon = GetWindowRibbon(windowId);
                    if (ribbon == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1518,
                            windowId.ToString(), null);
                        return false;
                    }
                }
            }

            string name;
            var nameKey = dictionary["Name"];
            System.UIntPtr handle = default;

            try
            {
                if (nameKey is string)
                {
                    name = nameKey.ToString();
                }
                else
                {
                    try
                    {
                        // A numeric Name is one-based, so 1 selects ContextualTabGroups[0]. An
                        // index out of range lands in the catch and is reported as not found, and
                        // so does a Name that is neither a string nor an int.
                        name = ribbon.ContextualTabGroups[(int)nameKey - 1]?.Name;
                    }
                    catch (Exception)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), nameKey.ToString());
                        return false;
                    }
                }

                if (dictionary.ContainsKey("Handle"))
                {
                    long hw;
                    // Handle must arrive as a boxed long. Any other type leaves handle at zero, so
                    // no owner is recorded.
                    if ((s = dictionary["Handle"]) is long)
                    {
                        hw = (long)s;
                        handle = (UIntPtr)hw;
                    }
                }

                // This duplicate check runs before Remove is considered, so a request with both
                // create and Remove fails here whenever the group exists.
                if (create && ribbon.ContextualTabGroups[name] != null)
                {
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_EXISTS(), name);
                    return false;
                }

                string caption = null;
                if (dictionary.ContainsKey("Caption"))
                {
                    caption = dictionary["Caption"]?.ToString();
                }

                // On creation the caption falls back to the name. On update, a missing Caption
                // leaves the current caption unchanged.
                if (create && caption == null)
                {
                    caption = name;
                }

                // windowId holds the Index key here: a one-based insertion position. Subtracting
                // one below turns Index 1 into position 0. The default -1 becomes -2, which
                // GetContextualTabGroup treats as out of range, so the group is appended at the
                // end.
                int windowId = -1;
                if (dictionary.ContainsKey("Index"))
                {
                    windowId = (int)dictionary["Index"];
                }

                if (dictionary.ContainsKey("Remove"))
                {
                    IRibbonContextualTabGroup cGroup = ribbon.ContextualTabGroups[name];
                    if (cGroup == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), name);
                        return false;
                    }
                    else if (!cGroup.IsUserAdded)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_BUILTIN(), name);
                        return false;
                    }

                    // remove controls prior to destroying
                    // enumerate the group
                    EnumContextualTabGroup(cGroup, controlMap, RemoveControlOperation);
                    return true;
                }

                IRibbonContextualTabGroup rtg;
                // The new group is registered in controlMap with the ribbon's group collection as
                // parent, which RemoveControlOperation later needs to detach it.
                if (GetContextualTabGroup(ribbon, controlMap, name, caption, out rtg, create, windowId - 1))
                {
                    // The owner handle is set whenever one was supplied, on update as well as on
                    // creation. CreateRibbonTab sets it only on creation.
                    if (handle != UIntPtr.Zero)
                    {
                        if (rtg is TeltaTroRibbonContextualTabGroup actualTabGroup)
                        {
                            TeltaTroControlCustomProperties.SetOwnerHandle(actualTabGroup.ContextTabGroup, handle);
                        }
                    }

                    if (!create && caption != null)
                    {
                        rtg.Caption = caption;
                    }

                    // Keys consumed above or only meaningful to the caller. Active is skipped here
                    // but has no effect on a contextual group.
                    var controlTokens = new List<string>() { "Name", "Type", "Caption", "Active", "Index", "ToolTip", "_map_id_", "Handle", "WindowId" };

                    // Only the ToolTip key is handled in this loop. A tooltip failure ends the
                    // request before any other property is set.
                    foreach (var kvp in dictionary)
                    {
                        if (kvp.Key.Equals("ToolTip"))
                        {
                            IDictionary<string, object> ttDictionary = kvp.Value as IDictionary<string, object>;
                            if (ttDictionary != null)
                            {
                                if (!ProcessToolTip(rtg, ttDictionary))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                string ttText = kvp.Value as string;
                                if (ttText != null)
                                {
                                    var ttDict = new Dictionary<string, object>() { { "ToolTipText", ttText }, { "ShowSimpleToolTip", "True" } };
                                    if (!ProcessToolTip(rtg, ttDict))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    if (!ProcessProperties(rtg, dictionary, controlTokens.ToArray()))
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                // An exception anywhere above, such as a failed cast of Index, is reported as 1515
                // and returns false. Changes made before the exception remain in place.
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Removes every user-added item from one ribbon. All ordinary tabs and then every
        /// contextual tab group are walked child-first with RemoveControlOperation. Only items
        /// whose names are in controlMap are touched, and the operation itself leaves built-in
        /// controls in place. Returns false only when WindowId names a window without a ribbon.
        /// </summary>
        public bool ClearRibbon(IDictionary<string, object> ribbonDict, IDictionary<string, Tuple<object, object>> controlMap)
        {
            var ribbon = TeltaTroProApplication.Instance.Ribbon;
            if (ribbonDict.ContainsKey("WindowId"))
            {
                if (ribbonDict["WindowId"] is int)
                {
                    int windowId = (int)ribbonDict["WindowId"];
                    ribbon = GetWindowRibbon(windowId);
                    if (ribbon == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1518,
                            windowId.ToString(), null);
                        return false;
                    }
                }
            }

            EnumTabs(ribbon.Tabs, controlMap, RemoveControlOperation);
            foreach (var context in ribbon.ContextualTabGroups)
            {
                EnumContextualTabGroup(context, controlMap, RemoveControlOperation);
            }

            return true;
        }

        /// <summary>
        /// Updates an existing control in place. Name is a dotted path whose first segment is
        /// skipped. For a.b.c the dictionary is applied to the object at path b.c below control,
        /// while a plain name applies it to control itself. ProcessControl runs with create false,
        /// so IsChecked is honoured and no default icons are filled in.
        /// </summary>
        public bool SetRibbonControl(object control, IDictionary<string, object> controlDictionary, IDictionary<string, Tuple<object, object>> controlMap)
        {
            if (controlDictionary.ContainsKey("Name"))
            {
                try
                {
                    UIntPtr handle = default;
                    if (controlDictionary.ContainsKey("Handle"))
                    {
                        long hw;
                        if (controlDictionary["Handle"] is long)
                        {
                            hw = (long)controlDictionary["Handle"];
                            handle = (UIntPtr)hw;
                        }
                    }

                    string name = controlDictionary["Name"].ToString();
                    var split = name.Split('.');
                    object target = control;
                    if (split.Length > 1)
                    {
                        string substr = string.Join(".", split, 1, split.Length - 1);
                        if (!GetProperty(control.GetType(), control, substr, out target))
                        {
                            MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                                control.GetType().Name + "." + name, null);
                            return false;
                        }
                    }

                    ProcessControl(controlMap, controlDictionary, target, handle, false);
                    return true;
                }
                catch (Exception e)
                {
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
                }
            }
            return false;
        }

        /// <summary>
        /// Creates, updates or removes a ribbon tab, together with any Group definitions inside it.
        /// TabGroupName redirects the work to a contextual tab group's tabs, and WindowId to a
        /// floating window's ribbon. For each Group key, the group is removed, created or updated,
        /// and its Control keys become controls through ProcessControls. Tab, group and contextual
        /// group names may be text or one-based positions. An exception is reported as 1515 and
        /// returns false, keeping the changes already made.
        /// </summary>
        public bool CreateRibbonTab(IDictionary<string, object> ribbonDict, bool create, IDictionary<string, Tuple<object, object>> controlMap)
        {
            var ribbon = TeltaTroProApplication.Instance.Ribbon;
            if (ribbonDict.ContainsKey("WindowId"))
            {
                if (ribbonDict["WindowId"] is int)
                {
                    int windowId = (int)ribbonDict["WindowId"];
                    ribbon = GetWindowRibbon(windowId);
                    if (ribbon == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1518,
                            windowId.ToString(), null);
                        return false;
                    }
                }
            }

            var tabs = ribbon.Tabs;
            if (ribbonDict.ContainsKey("TabGroupName"))
            {
                var tabGroupKey = ribbonDict["TabGroupName"];

                string tabGroupName;
                if (tabGroupKey is string)
                {
                    tabGroupName = tabGroupKey.ToString();
                }
                else
                {
                    try
                    {
                        // A numeric TabGroupName is one-based, like Name, so 1 selects the first
                        // contextual tab group.
                        tabGroupName = ribbon.ContextualTabGroups[(int)tabGroupKey - 1]?.Name;
                    }
                    catch (Exception)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), tabGroupKey.ToString());
                        return false;
                    }
                }

                if (ribbon.ContextualTabGroups[tabGroupName] == null)
                {
                    // The error names the number the caller used when the key was an int,
                    // otherwise the resolved name.
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(),
                        tabGroupKey is int ? tabGroupKey.ToString() : tabGroupName);
                    return false;
                }

                // From here on every lookup and creation uses this contextual group's tab
                // collection instead of the ribbon's tabs.
                tabs = ribbon.ContextualTabGroups[tabGroupName].Tabs;
            }

            string name;
            var nameKey = ribbonDict["Name"];
            System.UIntPtr handle = default;
            try
            {
                if (nameKey is string)
                {
                    name = nameKey.ToString();
                    // When updating by name, the tab must already exist. A numeric Name is checked
                    // only by the indexer itself.
                    if (!create && tabs[name] == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), name);
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        name = tabs[(int)nameKey - 1]?.Name;
                    }
                    catch (Exception)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), nameKey.ToString());
                        return false;
                    }
                }

                if (ribbonDict.ContainsKey("Handle"))
                {
                    long hw;
                    if (ribbonDict["Handle"] is long)
                    {
                        hw = (long)ribbonDict["Handle"];
                        handle = (UIntPtr)hw;
                    }
                }

                // With create, a tab that already exists is an error, so a request cannot silently
                // merge into an existing tab.
                if (create && tabs[name] != null)
                {
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_EXISTS(), name);
                    return false;
                }

                string caption = null;
                if (ribbonDict.ContainsKey("Caption"))
                {
                    caption = ribbonDict["Caption"]?.ToString();
                }

                if (create && caption == null)
                {
                    caption = name;
                }

                int windowId = -1;
                if (ribbonDict.ContainsKey("Index"))
                {
                    windowId = (int)ribbonDict["Index"];
                }

                if (ribbonDict.ContainsKey("Remove"))
                {
                    // Removing a tab requires it to exist and be user-added. Its groups and
                    // controls go first, then the tab itself.
                    IRibbonTab tab = tabs[name];
                    if (tab == null)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), name);
                        return false;
                    }
                    else if (!tab.IsUserAdded)
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_BUILTIN(), name);
                        return false;
                    }

                    // remove controls prior to destroying
                    // enumerate the group
                    EnumTab(tab, controlMap, RemoveControlOperation);
                    return true;
                }

                IRibbonTab rt;
                // windowId - 1 converts the one-based Index to GetTab's zero-based position, and
                // no Index gives -2, which appends. A created tab is recorded in controlMap with
                // its collection as parent.
                if (GetTab(controlMap, name, caption, out rt, create, windowId - 1, tabs))
                {
                    // The owner handle is attached only to tabs created by this call.
                    if (create && handle != UIntPtr.Zero)
                    {
                        if (rt is TeltaTroRibbonTab tab)
                        {
                            TeltaTroControlCustomProperties.SetOwnerHandle(tab.Tab, handle);
                        }
                    }

                    if (!create && caption != null)
                    {
                        rt.Caption = caption;
                    }

                    // Group keys are added to this list inside the loop, so the final
                    // ProcessProperties call skips them together with these fixed keys.
                    var controlTokens = new List<string>() { "Name", "Type", "Caption", "Active", "Index", "ToolTip", "_map_id_", "Handle", "TabGroupName", "WindowId", "Add" };
                    foreach (var kvp in ribbonDict)
                    {
                        // bInsert keeps the request-wide create flag. A group with an Add key is
                        // processed as a creation even when the tab itself is only being updated.
                        // create is restored from bInsert after every key, so the override does
                        // not carry over to the next group.
                        var bInsert = create;
                        if (kvp.Key.StartsWith("Group"))
                        {
                            controlTokens.Add(kvp.Key);

                            var groupDef = kvp.Value as IDictionary<string, object>;

                            // if the add key is present always set it's value
                            if (groupDef.ContainsKey("Add"))
                            {
                                create = true;
                            }

                            var groupNameKey = groupDef["Name"];
                            string groupName;
                            if (groupNameKey is string)
                            {
                                groupName = groupNameKey.ToString();
                            }
                            else
                            {
                                try
                                {
                                    // A numeric group Name is a one-based position among the tab's
                                    // groups. An out-of-range position is reported as not found.
                                    groupName = rt.Groups[(int)groupNameKey - 1]?.Name;
                                }
                                catch (Exception)
                                {
                                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), groupNameKey.ToString());
                                    return false;
                                }
                            }

                            // Removing a group requires it to exist and be user-added. Its
                            // controls and then the group are removed child-first, and processing
                            // moves on to the next key.
                            if (groupDef.ContainsKey("Remove"))
                            {
                                IRibbonControlGroup cGroup = rt.Groups[groupName];
                                if (cGroup == null)
                                {
                                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERROR_CONTROL_NOT_FOUND(), groupName);
                                    return false;
                                }
                                else if (!cGroup.IsUserAdded)
                                {
                                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_BUILTIN(), groupName);
                                    return false;
                                }

                                // enumerate the group
                                EnumTabGroup(cGroup, controlMap, RemoveControlOperation);
                                continue;
                            }

                            // With create or Add, an existing group is an error, and the request
                            // fails without processing later keys.
                            if (create && rt.Groups[groupName] != null)
                            {
                                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), ConstantsC.STR_ERR_CONTROL_EXISTS(), groupName);
                                return false;
                            }

                            string groupCaption = null;
                            if (groupDef.ContainsKey("Caption"))
                            {
                                groupCaption = groupDef["Caption"]?.ToString();
                            }

                            if (create && groupCaption == null)
                            {
                                groupCaption = groupName;
                            }

                            // A missing group is created even when create is false, so an update
                            // can add groups, and an existing group is reused. Index is one-based
                            // and must lie within 1..Count to insert; otherwise the group is
                            // appended. On a tab with three groups, Index 1 inserts at position 0,
                            // while Index 9 appends.
                            var group = rt.Groups[groupName];
                            if (group == null)
                            {
                                int groupIndex = -1;
                                if (groupDef.ContainsKey("Index"))
                                {
                                    groupIndex = (int)groupDef["Index"];
                                }

                                if (groupIndex != -1 && groupIndex >= 1 && groupIndex <= rt.Groups.Count)
                                {
                                    group = rt.Groups.Insert(groupIndex - 1, groupName, groupCaption);
                                }
                                else
                                {
                                    group = rt.Groups.Add(groupName, groupCaption);
                                }

                                if (group == null)
                                    return false;

                                // The group is tracked by name with rt.Groups as its parent so
                                // that RemoveControlOperation can detach it. The launcher is shown
                                // when any of the keys CallingHandler, LauncherCommand or
                                // LauncherCommandId is present; their values are set later as
                                // ordinary properties.
                                AddControl(controlMap, groupName, group, rt.Groups);

                                // launcher is visible if the LauncherHandler is defined
                                group.IsLauncherVisible = groupDef.ContainsKey("CallingHandler") | groupDef.ContainsKey("LauncherCommand") | groupDef.ContainsKey("LauncherCommandId");
                                // A default collapsed image is set first so that an icon key
                                // further down can replace it.
                                group.CollapsedImage = _btnGrpDefaultCollapsedImage;

                                if (handle != UIntPtr.Zero)
                                {
                                    if (group is TeltaTroRibbonControlGroup actualControlGroup)
                                    {
                                        TeltaTroControlCustomProperties.SetOwnerHandle(actualControlGroup.ActualControl, handle);
                                    }
                                }
                            }

                            // When updating, an explicit Caption renames the group. On creation
                            // the caption was already given to the collection.
                            if (!create && groupCaption != null)
                            {
                                group.Caption = groupCaption;
                            }

                            if (groupDef.ContainsKey("ToolTip"))
                            {
                                IDictionary<string, object> ttDictionary = groupDef["ToolTip"] as IDictionary<string, object>;
                                if (ttDictionary != null)
                                {
                                    if (!ProcessToolTip(group, ttDictionary))
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    string ttText = groupDef["ToolTip"] as string;
                                    if (ttText != null)
                                    {
                                        var ttDict = new Dictionary<string, object>() { { "ToolTipText", ttText }, { "ShowSimpleToolTip", "True" } };
                                        if (!ProcessToolTip(group, ttDict))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }

                            // The icon key is lowercase here. The skip list's Icon entry still
                            // matches it because ProcessProperties compares ignoring case.
                            // ProcessIcon treats this token as large and, for a group, writes the
                            // collapsed image.
                            if (groupDef.ContainsKey("icon"))
                            {
                                if (!ProcessIcon(group, "icon", groupDef["icon"]?.ToString()))
                                {
                                    return false;
                                }
                            }

                            // The launcher tooltip accepts the same dictionary or plain string
                            // forms as ToolTip, but is written to LauncherToolTip.
                            if (groupDef.ContainsKey("LauncherToolTip"))
                            {
                                IDictionary<string, object> ttDictionary = groupDef["LauncherToolTip"] as IDictionary<string, object>;
                                if (ttDictionary != null)
                                {
                                    if (!ProcessToolTip(group, ttDictionary, true))
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    string ttText = groupDef["LauncherToolTip"] as string;
                                    if (ttText != null)
                                    {
                                        var ttDict = new Dictionary<string, object>() { { "ToolTipText", ttText }, { "ShowSimpleToolTip", "True" } };
                                        if (!ProcessToolTip(group, ttDict, true))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }

                            // The fixed keys plus every Control key, since the Control keys are
                            // built into controls by ProcessControls instead.
                            var groupControlTokens = new List<string>() { "Name", "Caption", "_map_id_", "ToolTip", "LauncherToolTip", "Handle", "Icon", "Index", "WindowId", "Add" };
                            foreach (var kvp2 in groupDef)
                            {
                                if (kvp2.Key.StartsWith("Control"))
                                {
                                    groupControlTokens.Add(kvp2.Key);
                                }
                            }

                            if (!ProcessProperties(group, groupDef, groupControlTokens.ToArray()))
                            {
                                return false;
                            }
                            // Child controls inherit the request's owner handle and the create
                            // flag in force for this group, including a create forced by Add.
                            if (!ProcessControls(controlMap, group, groupDef, handle, create))
                            {
                                return false;
                            }

                            // A group still without a collapsed image falls back to one derived
                            // from its first control. That control's ControlId text is looked up
                            // as a command id, and the default group image is used when no command
                            // matches.
                            if(group.CollapsedImage == null)
                            {
                                group.CollapsedImage = GetButtonPadGroupDefaultImage((group.Controls[0]?.ControlId).ToString());
                            }
                        }
                        create = bInsert;

                        // Any Active key selects the tab; its value is never read.
                        if (kvp.Key.Equals("Active"))
                        {
                            rt.IsSelected = true;
                        }

                        if (kvp.Key.Equals("ToolTip"))
                        {
                            IDictionary<string, object> ttDictionary = kvp.Value as IDictionary<string, object>;
                            if (ttDictionary != null)
                            {
                                if (!ProcessToolTip(rt, ttDictionary))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                string ttText = kvp.Value as string;
                                if (ttText != null)
                                {
                                    var ttDict = new Dictionary<string, object>() { { "ToolTipText", ttText }, { "ShowSimpleToolTip", "True" } };
                                    if (!ProcessToolTip(rt, ttDict))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    // The remaining tab-level keys become properties of the tab, after all groups
                    // have been processed.
                    if (!ProcessProperties(rt, ribbonDict, controlTokens.ToArray()))
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Reads a property of a background task by id for the core; an unknown id reports 1543.
        /// The property may be a path, or properties for the full listing, as GetPropertyAndConvert
        /// allows.
        /// </summary>
        public bool GetTaskProperty(int taskId, string property, out object result)
        {
            result = null;
            var task = TeltaTroProApplication.Instance.BackgroundTasks.GetTaskById(taskId);
            if (task == null)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1543,
                    taskId.ToString(), null);
                return false;
            }
            return GetPropertyAndConvert(task.GetType(), task, property, out result);
        }

        /// <summary>
        /// Runs the command of the control reached from control by the dotted Name, with the first
        /// segment skipped as in SetRibbonControl. A target that has no command returns false
        /// without reporting an error.
        /// </summary>
        public bool ExecuteRibbonControlHandler(object control, IDictionary<string, object> controlDictionary)
        {
            if (controlDictionary.ContainsKey("Name"))
            {
                try
                {
                    string name = controlDictionary["Name"].ToString();
                    var split = name.Split('.');
                    object target = control;
                    if (split.Length > 1)
                    {
                        string substr = string.Join(".", split, 1, split.Length - 1);
                        if (!GetProperty(control.GetType(), control, substr, out target))
                        {
                            MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                                control.GetType().Name + "." + name, null);
                            return false;
                        }
                    }
                    if (target is ICommandControl)
                    {
                        (target as ICommandControl).ExecuteCommand();
                        return true;
                    }
                }
                catch (Exception e)
                {
                    MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
                }
            }
            return false;
        }

        /// <summary>
        /// Pauses, cancels, resumes or restarts a background task. Each operation name is matched
        /// ignoring case and only applies when the task allows it: pause needs IsPauseSupported,
        /// cancel needs IsCancellationSupported, resume needs a Paused status and restart needs
        /// IsReRunnable. An unknown name or a disallowed operation reports 1544 with the task id
        /// and operation and returns false.
        /// </summary>
        public bool ExecuteTaskOperation(int taskId, string operation)
        {
            var task = TeltaTroProApplication.Instance.BackgroundTasks.GetTaskById(taskId);
            if (task == null)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1543,
                    taskId.ToString(), null);
                return false;
            }

            bool result = true;
            if (operation.Equals("pause", StringComparison.OrdinalIgnoreCase) && task.IsPauseSupported)
            {
                task.PauseAsync();
            }
            else if (operation.Equals("cancel", StringComparison.OrdinalIgnoreCase) && task.IsCancellationSupported)
            {
                task.CancelAsync();
            }
            else if (operation.Equals("resume", StringComparison.OrdinalIgnoreCase) && task.CurrentStatus == TaskStatus.Paused)
            {
                task.ResumeAsync();
            }
            else if (operation.Equals("restart", StringComparison.OrdinalIgnoreCase) && task.IsReRunnable)
            {
                task.Start(null);
            }
            else
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1544,
                    taskId.ToString(), operation);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads a property from a control. For a ribbon, activetab in any case returns the name of
        /// the selected tab, or null when none is selected, and the last one when several are. Any
        /// other property is read from the object reached by the dotted name, with the first
        /// segment skipped, and converted by GetPropertyAndConvert.
        /// </summary>
        public bool GetRibbonControlProperty(string name, object control, string property, out object result)
        {
            result = null;
            try
            {
                if (control is IRibbon)
                {
                    // special case
                    switch (property.ToLower())
                    {
                        case "activetab":
                            {
                                var ribbon = control as IRibbon;
                                for (int i = 0; i < ribbon.Tabs.Count; i++)
                                {
                                    if (ribbon.Tabs[i].IsSelected)
                                    {
                                        result = ribbon.Tabs[i].Name;
                                    }
                                }
                            }
                            return true;
                    }
                }
                var split = name.Split('.');
                object target = control;
                if (split.Length > 1)
                {
                    string propertyPath = string.Join(".", split, 1, split.Length - 1);
                    if (!GetProperty(control.GetType(), control, propertyPath, out target))
                    {
                        MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1516,
                            control.GetType().Name + "." + name, null);
                        return false;
                    }
                }
                return GetPropertyAndConvert(target.GetType(), target, property, out result);
            }
            catch (Exception e)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
                return false;
            }
        }

        /// <summary>
        /// Reads property from one element of a collection property. collection is resolved on
        /// control, its Item indexer is called with indexer exactly as given, and property is read
        /// from the element. There is no one-based shift, unlike GetProperty's bracket form.
        /// Returns false when any step fails, each step reporting its own error.
        /// </summary>
        public bool GetRibbonControlItemProperty(object control, string collection, string property, object indexer, out object result)
        {
            result = null;
            try
            {
                object o;
                if (GetProperty(control.GetType(), control, collection, out o))
                {
                    if (GetPropertyItem(o.GetType(), o, "Item", indexer, out o))
                    {
                        return GetPropertyAndConvert(o.GetType(), o, property, out result);
                    }
                }
            }
            catch (Exception e)
            {
                MICore.Instance.CoreController.SetError(ConstantsC.ERRLEVEL_SEVERE(), 1515, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Returns a floating window's ribbon. It returns null for -1, for a lookup that throws,
        /// and whenever GetFloatingWindowRibbon itself returns null.
        /// </summary>
        private IRibbon GetWindowRibbon(int windowId)
        {
            if (windowId != -1)
            {
                try
                {
                    var window = TeltaTroProApplication.Instance.Windows.FromId(windowId);
                    return TeltaTroProApplication.Instance.GetFloatingWindowRibbon(window);
                }
                catch (Exception) { }
            }
            return null;
        }

        /// <summary>
        /// Records built-in ribbon items by name, for the main ribbon (windowId 0) or a floating
        /// window's ribbon. The map gets the ribbon itself, its built-in tabs with their built-in
        /// groups and controls, and every contextual tab group with its built-in tabs. The ribbon
        /// and contextual group names go in through Add, which throws for a name already present,
        /// so the map must not contain them yet. Tabs and controls go through AddControl, which
        /// keeps the first entry for a duplicate name.
        /// </summary>
        public void InitBuiltInControls(IDictionary<string, object> controlMap, int windowId)
        {
            var ribbon = TeltaTroProApplication.Instance.Ribbon;
            if (windowId != 0)
            {
                try
                {
                    ribbon = GetWindowRibbon(windowId);
                }
                catch (Exception) { }
            }

            if (ribbon == null)
            {
                return;
            }

            controlMap.Add(ribbon.Name, ribbon);
            DumpTabs(ribbon.Tabs, controlMap);
            foreach (var tabGroup in ribbon.ContextualTabGroups)
            {
                controlMap.Add(tabGroup.Name, tabGroup);
                DumpTabs(tabGroup.Tabs, controlMap);
            }
        }

        /// <summary>
        /// Resolves a colon-separated path to a ribbon item. The path runs from ribbon to tab or
        /// contextual tab group, then to group or contextual tab, then to controls, nested groups,
        /// and gallery groups or menu items. The first part is the main ribbon's name, or WI_ plus
        /// a window id followed by that window's ribbon name. Names match ignoring case. Returns
        /// null when the first part does not match. Once a control without children is reached, any
        /// further parts leave the result unchanged.
        /// </summary>
        public object GetQualifiedNameControl(string fullName)
        {
            object currentContainer = null;
            var parts = fullName.Split(':');
            if (parts != null)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    if (currentContainer == null)
                    {
                        if (parts[i].StartsWith("WI_"))
                        {
                            // WI_12 yields window id 12. The loop index is then advanced so the
                            // next part is compared with that window's ribbon name.
                            var ribbonId = parts[i].Remove(0, 3);
                            int windowId = -1;
                            if (int.TryParse(ribbonId, out windowId))
                            {
                                var ribbon = GetWindowRibbon(windowId);
                                i++;
                                if (ribbon != null && parts[i].Equals(ribbon.Name, StringComparison.OrdinalIgnoreCase))
                                {
                                    currentContainer = ribbon;
                                }
                            }
                        }
                        else
                        {
                            // This branch also runs after a lookup fails further along, since the
                            // container is then null again. The next part must then equal the main
                            // ribbon's name, or the walk stops.
                            if (!parts[i].Equals(TeltaTroProApplication.Instance.Ribbon.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                break;
                            }

                            currentContainer = TeltaTroProApplication.Instance.Ribbon;
                        }
                    }
                    else
                    {
                        IRibbon ribbon = currentContainer as IRibbon;
                        if (ribbon != null)
                        {
                            object qualifierRoot = null;
                            foreach (var ribbonTab in ribbon.Tabs)
                            {
                                if (parts[i].Equals(ribbonTab.Name, StringComparison.OrdinalIgnoreCase))
                                {
                                    qualifierRoot = ribbonTab;
                                    break;
                                }
                            }
                            // Tabs are searched before contextual tab groups, so a tab and a group
                            // with the same name resolve to the tab.
                            if (qualifierRoot == null)
                            {
                                foreach (var context in ribbon.ContextualTabGroups)
                                {
                                    if (parts[i].Equals(context.Name, StringComparison.OrdinalIgnoreCase))
                                    {
                                        qualifierRoot = context;
                                        break;
                                    }
                                }
                            }
                            currentContainer = qualifierRoot;
                        }
                        else
                        {
                            IRibbonTab tab = currentContainer as IRibbonTab;
                            if (tab != null)
                            {
                                currentContainer = null;
                                foreach (var tabGroup in tab.Groups)
                                {
                                    if (parts[i].Equals(tabGroup.Name, StringComparison.OrdinalIgnoreCase))
                                    {
                                        currentContainer = tabGroup;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                var context = currentContainer as IRibbonContextualTabGroup;
                                if (context != null)
                                {
                                    currentContainer = null;
                                    foreach (var contextTab in context.Tabs)
                                    {
                                        if (parts[i].Equals(contextTab.Name, StringComparison.OrdinalIgnoreCase))
                                        {
                                            currentContainer = contextTab;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    IRibbonControlGroup ribbonGroup = currentContainer as IRibbonControlGroup;
                                    if (ribbonGroup != null)
                                    {
                                        currentContainer = null;
                                        foreach (var groupControl in ribbonGroup.Controls)
                                        {
                                            if (parts[i].Equals(groupControl.Name, StringComparison.OrdinalIgnoreCase))
                                            {
                                                currentContainer = groupControl;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var gallery = currentContainer as IRibbonGalleryControl;
                                        if (gallery != null)
                                        {
                                            currentContainer = null;
                                            foreach (var group in gallery.Groups)
                                            {
                                                if (parts[i].Equals(group.Name, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    currentContainer = group;
                                                    break;
                                                }
                                            }
                                            // In a gallery, groups are searched before menu items,
                                            // so a group name hides a menu item of the same name.
                                            if (currentContainer == null)
                                            {
                                                foreach (var menu in gallery.MenuItems)
                                                {
                                                    if (parts[i].Equals(menu.Name, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        currentContainer = menu;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            var controlGroup = currentContainer as IControlGroup;
                                            if (controlGroup != null)
                                            {
                                                currentContainer = null;
                                                foreach (var groupControl in controlGroup.Controls)
                                                {
                                                    if (parts[i].Equals(groupControl.Name, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        currentContainer = groupControl;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return currentContainer;
        }

        /// <summary>
        /// Removes everything listed in map. Each entry's type selects the matching enumeration
        /// with RemoveControlOperation, so children go before parents. Each pass takes the first
        /// remaining key, and a successful pass can drop several entries. The guard allows at most
        /// as many passes as there were entries at the start, so an entry that cannot be removed,
        /// such as a built-in control or an unknown type, cannot keep the loop going. Returns false
        /// only for a null map, and true even when entries remain.
        /// </summary>
        public bool ClearObjectsInMap(IDictionary<string, Tuple<object, object>> map)
        {
            if (map == null)
            {
                return false;
            }

            bool bDone = false;
            int guard = 0;
            int max = map.Count;
            while (!bDone && map.Count > 0)
            {
                if (++guard > max)
                {
                    break;
                }
                var key = map.Keys.First();
                if (key != null)
                {
                    var obj = map[key].Item1;
                    if (obj is IRibbonContextualTabGroup)
                    {
                        EnumContextualTabGroup(obj as IRibbonContextualTabGroup, map, RemoveControlOperation);
                        continue;
                    }
                    else if (obj is IRibbonTab)
                    {
                        EnumTab(obj as IRibbonTab, map, RemoveControlOperation);
                        continue;
                    }
                    else if (obj is IRibbonControlGroup)
                    {
                        EnumTabGroup(obj as IRibbonControlGroup, map, RemoveControlOperation);
                        continue;
                    }
                    else if (obj is IControl)
                    {
                        EnumIControl(obj as IControl, map, RemoveControlOperation);
                        continue;
                    }
                    else
                    {
                        // An unknown type is only logged. Its key stays first in the map, so the
                        // following passes meet it again until the guard ends the loop.
                        Console.WriteLine("unknown type");
                    }
                }
                else
                {
                    bDone = true;
                }
            }
            return true;
        }

        #region Enumeration and Tracking

        /// <summary>
        /// Callback run for each name the Enum walkers visit. It receives the map, typed as object
        /// so that either map shape fits, and the item's name.
        /// </summary>
        public delegate void EnumOperation(object controlMap, string name);

        /// <summary>
        /// Adds a built-in control to whichever map shape it is given; user-added controls are
        /// ignored. A name-to-object map stores the control, and a name-to-(control, parent) map
        /// also stores the parent.
        /// </summary>
        public void AddControlOperation(object controlMap, IControl control, object parent)
        {
            if (control.IsUserAdded)
                return;

            var controlsByName = controlMap as IDictionary<string, object>;
            if (controlsByName != null)
            {
                AddControl(controlsByName, control.Name, control);
                return;
            }

            var controlsWithParent = controlMap as IDictionary<string, Tuple<object, object>>;
            if (controlsWithParent != null)
            {
                AddControl(controlsWithParent, control.Name, control, parent);
                return;
            }
        }

        /// <summary>
        /// Removes one user-added item by name. The map entry gives the item and its parent
        /// container, and their pair of types decides how it is detached. Contextual tab groups and
        /// tabs are hidden before removal from their collection; groups and controls are removed
        /// from their collection or from a parent group's Controls. Names not in the map are
        /// ignored, and a built-in control stays both on screen and in the map.
        /// </summary>
        public void RemoveControlOperation(object controlMap, string name)
        {
            var map = controlMap as IDictionary<string, Tuple<object, object>>;
            if (map != null && map.ContainsKey(name))
            {
                var kvp = map[name];
                var control = kvp.Item1 as IControl;
                if (control != null && !control.IsUserAdded)
                    return;

                if (kvp.Item2 is IRibbonContextualTabGroupCollection tabGroups && kvp.Item1 is IRibbonContextualTabGroup tabGroup)
                {
                    tabGroup.Visible = false;
                    tabGroups.Remove(tabGroup);
                }
                else if (kvp.Item2 is IList<IRibbonTab> tabs && kvp.Item1 is IRibbonTab tab)
                {
                    tab.Visible = false;
                    tabs.Remove(tab);
                }
                else if (kvp.Item2 is IRibbonControlGroupCollection groups && kvp.Item1 is IRibbonControlGroup cg)
                {
                    groups.Remove(cg);
                }
                else if (kvp.Item2 is ITeltaTroControlCollection controls && kvp.Item1 is ITeltaTroControl collectionControl)
                {
                    controls.Remove(collectionControl);
                }
                else if (kvp.Item2 is IControlGroup parentGroup && kvp.Item1 is ITeltaTroControl groupControl)
                {
                    parentGroup.Controls.Remove(groupControl);
                }
                else
                {
                    Console.WriteLine("unknown types");
                }

                // The map entry is dropped in every case that reaches here, including the
                // unknown-types one.
                RemoveControl(map, name);
            }
        }

        /// <summary>
        /// The walkers visit children before their container, so removal clears the leaves first
        /// and detaches a container only after its contents. They pass names only; the operation
        /// decides what happens to each.
        /// </summary>
        private static void EnumContextualTabGroup(IRibbonContextualTabGroup tabGroup, object controlMap, EnumOperation operation)
        {
            var tabs = tabGroup.Tabs;
            for (int i = 0; i < tabs.Count; i++)
            {
                EnumTab(tabs[i], controlMap, operation);
            }
            operation(controlMap, tabGroup.Name);
        }

        private static void EnumTabs(IList<IRibbonTab> tabs, object controlMap, EnumOperation operation)
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                EnumTab(tabs[i], controlMap, operation);
            }
        }

        private static void EnumTab(IRibbonTab tab, object controlMap, EnumOperation operation)
        {
            var groups = tab.Groups;
            for (int i = 0; i < groups.Count; i++)
            {
                EnumTabGroup(groups[i], controlMap, operation);
            }
            // The tab's own name comes after all its groups, which is what lets removal take the
            // tab out last.
            operation(controlMap, tab.Name); // enum end
        }

        private static void EnumTabGroup(IRibbonControlGroup group, object controlMap, EnumOperation operation)
        {
            var controls = group.Controls;
            for (int i = 0; i < controls.Count; i++)
            {
                EnumIControl(controls[i], controlMap, operation);
            }
            operation(controlMap, group.Name); // enum end
        }

        /// <summary>
        /// Visits one control; items that are not ribbon items are skipped entirely. Galleries
        /// recurse into their groups and pass each menu item's name. The control's own name always
        /// comes last. An empty context-menu item that is not a ribbon menu item has its name
        /// passed twice, and with RemoveControlOperation the second call finds nothing left to
        /// remove.
        /// </summary>
        private static void EnumIControl(IControl ctrl, object controlMap, EnumOperation operation)
        {
            var ribbonItem = ctrl as IRibbonItem;
            if (ribbonItem == null)
                return;

            if (ctrl is IControlGroup)
            {
                var controls = (ctrl as IControlGroup).Controls;
                if (ctrl is IContextMenuMenuItem && !(ctrl is IRibbonMenuItemControl) && controls.Count == 0)
                {
                    EnugalveTecControl(ribbonItem, controlMap, operation);
                }
                else
                {
                    // Only the direct children's names are passed to the operation. Deeper
                    // descendants are not visited here, while DumpITeltaTroControlCollection
                    // recurses through DumpIControl.
                    EnumITeltaTroControlCollection((ctrl as IControlGroup).Controls, controlMap, operation);
                }
            }
            else if (ctrl is IRibbonGalleryControl)
            {
                var gallery = ctrl as IRibbonGalleryControl;

                var galleryGroups = gallery.Groups;
                for (int i = 0; i < galleryGroups.Count; i++)
                {
                    EnumIControl(galleryGroups[i], controlMap, operation);
                }

                var menu = gallery.MenuItems;
                for (int i = 0; i < menu.Count; i++)
                {
                    EnugalveTecControl(menu[i], controlMap, operation);
                }
            }

            operation(controlMap, ctrl.Name);
        }

        /// <summary>
        /// Passes a single item's name to the operation, for leaf entries such as gallery menu
        /// items.
        /// </summary>
        private static void EnugalveTecControl(IRibbonItem ribbonItem, object controlMap, EnumOperation operation)
        {
            operation(controlMap, ribbonItem.Name);
        }

        /// <summary>
        /// Passes each member's name in order without descending into it.
        /// </summary>
        private static void EnumITeltaTroControlCollection(ITeltaTroControlCollection collection, object controlMap, EnumOperation operation)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                operation(controlMap, collection[i].Name);
            }
        }

        // dump built in final controls only on startup
        private static void DumpTabs(IList<IRibbonTab> tabs, IDictionary<string, object> controlMap)
        {
            // Built-in tabs only. A user-added tab is skipped together with all its groups, and a
            // user-added group inside a built-in tab is skipped together with its controls.
            for (int i = 0; i < tabs.Count; i++)
            {
                var tab = tabs[i];
                if (!tab.IsUserAdded)
                {
                    AddControl(controlMap, tab.Name, tab);
                    var groups = tab.Groups;
                    for (int j = 0; j < groups.Count; j++)
                    {
                        var g = groups[j];
                        if (!g.IsUserAdded)
                        {
                            AddControl(controlMap, g.Name, g);
                            var controls = g.Controls;
                            for (int k = 0; k < controls.Count; k++)
                            {
                                DumpIControl(controls[k], controlMap);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the first object registered under a name. A later duplicate is only written to the
        /// console, so lookups by that name keep returning the first object.
        /// </summary>
        internal static void AddControl(IDictionary<string, object> controlMap, string name, object ob)
        {
            if (!controlMap.ContainsKey(name))
            {
                controlMap.Add(name, ob);
            }
            else
            {
                Console.WriteLine("duplicate key: " + name);
            }
        }

        /// <summary>
        /// Parent-tracking variant. The parent stored in the tuple is what RemoveControlOperation
        /// uses to detach the item.
        /// </summary>
        internal static void AddControl(IDictionary<string, Tuple<object, object>> controlMap, string name, object ob, object parent)
        {
            if (!controlMap.ContainsKey(name))
            {
                controlMap.Add(name, Tuple.Create(ob, parent));
            }
            else
            {
                Console.WriteLine("duplicate key: " + name);
            }
        }

        /// <summary>
        /// Missing names are ignored, so removing the same name twice does no harm.
        /// </summary>
        internal static void RemoveControl(IDictionary<string, Tuple<object, object>> controlMap, string name)
        {
            if (controlMap.ContainsKey(name))
            {
                controlMap.Remove(name);
            }
        }

        /// <summary>
        /// Adds a built-in control and its built-in descendants. A control group recurses into its
        /// children, and a gallery into its groups and menu items, while user-added controls and
        /// their subtrees are skipped. Gallery menu items are added without an IsUserAdded check.
        /// An exception is written to the console and stops only this control's subtree.
        /// </summary>
        private static void DumpIControl(IControl ctrl, IDictionary<string, object> controlMap)
        {
            try
            {
                var ribbonItem = ctrl as IRibbonItem;
                if (ribbonItem == null)
                    return;

                if (ctrl.IsUserAdded)
                    return;

                AddControl(controlMap, ctrl.Name, ctrl);

                if (ctrl is IControlGroup)
                {
                    var controls = (ctrl as IControlGroup).Controls;
                    if (ctrl is IContextMenuMenuItem && !(ctrl is IRibbonMenuItemControl) && controls.Count == 0)
                    {
                        DumpICommandControl(ribbonItem, controlMap);
                    }
                    else
                    {
                        DumpITeltaTroControlCollection((ctrl as IControlGroup).Controls, controlMap);
                    }
                }
                else if (ctrl is IRibbonGalleryControl)
                {
                    var gallery = ctrl as IRibbonGalleryControl;

                    var galleryGroups = gallery.Groups;
                    for (int i = 0; i < galleryGroups.Count; i++)
                    {
                        DumpIControl(galleryGroups[i], controlMap);
                    }

                    var menu = gallery.MenuItems;
                    for (int i = 0; i < menu.Count; i++)
                    {
                        DumpICommandControl(menu[i], controlMap);
                    }
                }
                else
                {
                    DumpICommandControl(ribbonItem, controlMap);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        private static void DumpICommandControl(IRibbonItem ribbonItem, IDictionary<string, object> controlMap)
        {
            AddControl(controlMap, ribbonItem.Name, ribbonItem);
        }

        private static void DumpITeltaTroControlCollection(ITeltaTroControlCollection collection, IDictionary<string, object> controlMap)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                DumpIControl(collection[i], controlMap);
            }
        }
        #endregion // Enumeration

        #region FloatingPadImplMethods

        // create pad
        public bool CreateButtonPad(UIntPtr handle, MiPro.ButtonPadParam btnPad)
        {
            // Creates or replaces a legacy button pad from a core definition. A tab name places
            // the pad on that tab, otherwise it goes on the legacy tab. A positive pad id must be
            // a predefined pad, which fixes the name and caption; otherwise the validated pad name
            // is used. The group is created if needed, emptied and refilled from the button
            // definitions, so calling again replaces the pad's contents. The finally block
            // refreshes tab visibility whatever happens.
            string actualTabName = null;
            try
            {
                string tabCaption;
                if (!string.IsNullOrEmpty(btnPad.tabname))
                {
                    // from 10.0, tabname is the new unique name id field, intercept it here!
                    actualTabName = GetControlValidName(btnPad.tabname);
                    // GetControlValidName produces only letters, digits and underscores and
                    // already prefixes a leading digit, so GetTab's second validation of
                    // actualTabName leaves it unchanged.
                    tabCaption = btnPad.tabcaption ?? btnPad.tabname;
                }
                else
                {
                    actualTabName = _legacyTabName;
                    tabCaption = _legacyTabCaption;
                }

                IRibbonTab tab;
                var buttonPadName = btnPad.name;
                // GetTab is called without a map, so it creates a missing tab that no control map
                // tracks.
                if (GetTab(null, actualTabName, tabCaption, out tab))
                {
                    // check for old version of button pad require action
                    var validBtnPadName = GetControlValidName(buttonPadName);
                    var btnPadCaption = btnPad.caption ?? buttonPadName;

                    bool bSpecLoaded = false;

                    // A positive id other than 1 to 7 makes the call fail before any group is
                    // created.
                    if (btnPad.id > 0)
                    {
                        if (!GetPredefinedButtonPads(btnPad.id.ToString(CultureInfo.InvariantCulture), ref validBtnPadName, ref btnPadCaption))
                            return false;
                        bSpecLoaded = true;
                    }

                    // get or create the button pad
                    var btnPadGroup = tab.Groups[validBtnPadName];
                    if (btnPadGroup == null)
                    {
                        btnPadGroup = tab.Groups.Add(validBtnPadName, btnPadCaption);
                        if (btnPadGroup == null)
                            return false;

                        // The handle is recorded only on newly created groups for pads that are
                        // not predefined.
                        if (!bSpecLoaded && (handle != UIntPtr.Zero))
                        {
                            if (btnPadGroup is TeltaTroRibbonControlGroup)
                                TeltaTro.Types.TeltaTroControlCustomProperties.SetOwnerHandle((btnPadGroup as TeltaTroRibbonControlGroup).ActualControl, handle);
                        }
                    }

                    // replace all controls on the pad; cannot set names on built-in controls
                    TeltaTroInternal.ClearIControl(btnPadGroup);
                    // Visibility comes from the definition's show flag on every call, so a pad
                    // recreated hidden stays hidden.
                    btnPadGroup.Visible = btnPad.bShow;

                    // need to make it non-floatable
                    btnPadGroup.IsLauncherVisible = false;

                    // A key tip is assigned only when the group has none, so keyboard access stays
                    // stable across repeated calls.
                    btnPadGroup.KeyTip = string.IsNullOrWhiteSpace(btnPadGroup.KeyTip) ? GetNewKeyTip() : btnPadGroup.KeyTip;

                    string msgId = null;
                    if (btnPad.buttonDef != null)
                    {
                        foreach (var buttonDef in btnPad.buttonDef)
                        {
                            SetControlFromDef(btnPadGroup.Controls, buttonDef, handle);
                        }
                        // The first button's message decides the collapsed image. A null or empty
                        // definition list leaves msgId null, which gives the default image.
                        msgId = btnPad.buttonDef.Any() ? btnPad.buttonDef[0].message : null;
                    }

                    btnPadGroup.CollapsedImage = GetButtonPadGroupDefaultImage(msgId);
                    return true;
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(actualTabName);
            }
            return false;
        }

        // destroy all tabs and button pads that we know about
        public bool CreateDefaultButtonPad(string name, int id, bool bResetAll, string tabName)
        {
            // With bResetAll, the whole tab (the legacy tab unless tabName is given) is emptied
            // and removed from the main ribbon, all core id mappings are dropped and the key tip
            // counters reset. Otherwise the single pad is resolved by name, then by id, and
            // removed. A missing tab still returns true, and only an exception returns false.
            if (TeltaTroProApplication.Instance == null)
            {
                return false;
            }

            try
            {
                IRibbonTab tab;
                if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab, false))
                {
                    if (bResetAll)
                    {
                        TeltaTroInternal.ClearTab(tab);
                        TeltaTroProApplication.Instance.Ribbon.Tabs.Remove(tab);
                        _coreIdToControlId.Clear();

                        _tipEnd = -1;
                        _tipStart = 65;
                        return true;
                    }
                    else
                    {
                        var validBtnPadName = GetControlValidName(name);
                        string strBtnPadName = null;
                        if (!GetPredefinedButtonPads(name, ref validBtnPadName, ref strBtnPadName))
                        {
                            // When name is not a predefined pad keyword, the id is tried. If
                            // neither matches, the validated name stays in use.
                            GetPredefinedButtonPads(id.ToString(CultureInfo.InvariantCulture), ref validBtnPadName, ref strBtnPadName);
                        }

                        var btnPadGroup = tab.Groups[validBtnPadName];

                        // A null group is accepted, in which case RemoveButtonPad only refreshes
                        // visibility.
                        RemoveButtonPad(btnPadGroup, tabName);

                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // change show/hide status of identified pad
        public void AlterButtonPadShow(string tabName, string name, bool bShow)
        {
            // Shows or hides a pad. This lookup creates the tab when it is missing, but an unknown
            // pad then changes nothing. Predefined keywords such as main or 1 map to their fixed
            // group names. Errors are swallowed.
            try
            {
                IRibbonTab tab;
                if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab))
                {
                    var validBtnPadName = GetControlValidName(name);
                    string strBtnPadName = null;
                    GetPredefinedButtonPads(name, ref validBtnPadName, ref strBtnPadName);

                    var btnPadGroup = tab.Groups[validBtnPadName];
                    if (btnPadGroup == null)
                        return;

                    btnPadGroup.Visible = bShow;
                }
            }
            catch { }
        }

        // destroy the identified pad
        public bool AlterButtonPadDestroy(string tabName, string name)
        {
            // Empties and removes one pad and returns the collection's Remove result. A missing
            // tab or pad returns false. There is no catch, so exceptions reach the caller after
            // the finally block has refreshed visibility.
            try
            {
                IRibbonTab tab;
                if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab, false))
                {
                    var validBtnPadName = GetControlValidName(name);
                    string strBtnPadName = null;
                    GetPredefinedButtonPads(name, ref validBtnPadName, ref strBtnPadName);

                    var btnPadGroup = tab.Groups[validBtnPadName];
                    if (btnPadGroup == null)
                        return false;

                    TeltaTroInternal.ClearIControl(btnPadGroup);
                    return tab.Groups.Remove(btnPadGroup);
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(tabName);
            }
            return false;
        }

        // change the caption of the pad
        public void AlterButtonPadModify(string tabName, string name, string caption)
        {
            // Renames a pad without creating the tab; a missing tab or pad is silently ignored.
            try
            {
                IRibbonTab tab;
                if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab, false))
                {
                    var validBtnPadName = GetControlValidName(name);
                    string strBtnPadName = null;
                    GetPredefinedButtonPads(name, ref validBtnPadName, ref strBtnPadName);

                    var btnPadGroup = tab.Groups[validBtnPadName];
                    if (btnPadGroup == null)
                        return;

                    btnPadGroup.Caption = caption;
                }
            }
            catch { }
        }

        // alters the specified pad, adds the control to it
        public void AlterButtonPadAdd(UIntPtr handle, string tabName, string name, MiPro.ButtonDefinition btn)
        {
            // Appends one button to a pad, creating the tab and the pad as needed. The raw name
            // becomes the caption of a new pad that is not predefined, while predefined pads take
            // their resource caption. The collapsed image follows the button just added, replacing
            // whatever earlier buttons set.
            try
            {
                IRibbonTab tab;
                if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab))
                {
                    var validBtnPadName = GetControlValidName(name);
                    string btnPadGroupName = name;
                    bool bSpecLoaded = GetPredefinedButtonPads(name, ref validBtnPadName, ref btnPadGroupName);

                    var btnPadGroup = tab.Groups[validBtnPadName];
                    if (btnPadGroup == null)
                    {
                        btnPadGroup = tab.Groups.Add(validBtnPadName, btnPadGroupName);
                        if (btnPadGroup == null)
                            return; // bail :(
                        if (!bSpecLoaded && (handle != UIntPtr.Zero))
                        {
                            if (btnPadGroup is TeltaTroRibbonControlGroup)
                                TeltaTroControlCustomProperties.SetOwnerHandle((btnPadGroup as TeltaTroRibbonControlGroup).ActualControl, handle);
                        }
                    }

                    // can't have them floating
                    btnPadGroup.IsLauncherVisible = false;

                    SetControlFromDef(btnPadGroup.Controls, btn, handle);
                    btnPadGroup.CollapsedImage = GetButtonPadGroupDefaultImage(btn.message);
                    btnPadGroup.KeyTip = string.IsNullOrWhiteSpace(btnPadGroup.KeyTip) ? GetNewKeyTip() : btnPadGroup.KeyTip;
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(tabName);
            }
        }

        // removes the specified control from the selected pad
        public void AlterButtonPadRemove(string tabName, string name, int id)
        {
            // Removes one button from a pad and drops the pad once it is empty. The core id is
            // translated through _coreIdToControlId when mapped. The control is then found among
            // the add-in controls by that id and removed by its Name.
            try
            {
                IRibbonTab tab;
                if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab, false))
                {
                    var validBtnPadName = GetControlValidName(name);
                    string strBtnPadName = null;
                    GetPredefinedButtonPads(name, ref validBtnPadName, ref strBtnPadName);

                    var btnPadGroup = tab.Groups[validBtnPadName];
                    if (btnPadGroup == null)
                        return; // bail :(

                    id = _coreIdToControlId.ContainsKey(id) ? _coreIdToControlId[id] : id;
                    if (AddInControlsEnumerator.Instance.TryGetValue(id, out var ctrl))
                    {
                        if (btnPadGroup.Controls.Remove(ctrl.Name))
                            _coreIdToControlId.Remove(id);
                    }

                    // remove the group too
                    if (btnPadGroup.Controls.Count == 0)
                    {
                        // The group's stored name is passed back. Validation does not change an
                        // already valid name, and stored names are not predefined keywords, so
                        // AlterButtonPadDestroy resolves it to this same group.
                        AlterButtonPadDestroy(tabName, btnPadGroup.Name);
                    }
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(tabName);
            }
        }
        #endregion

        #region MenusImplMethod

        // full menu replace
        public void CreateMenuBar(List<MiPro.ContextMenuStruct> menuBar)
        {
            // Rebuilds the menu bar group on the legacy tab, creating it if needed. A null list
            // empties the group and removes it from the tab. Otherwise each menu goes through
            // AddMenuToGroup, which reuses and clears a root menu of the same name, so root menus
            // missing from the list stay as they were.
            try
            {
                IRibbonControlGroup placeholder;
                if (GetDefaultMenuGroup(out placeholder))
                {
                    if (placeholder == null)
                    {
                        return; // bail :(
                    }

                    if (menuBar == null)
                    {
                        TeltaTroInternal.ClearIControl(placeholder);
                        IRibbonTab tab;
                        if (GetTab(null, _legacyTabName, _legacyTabCaption, out tab))
                        {
                            tab.Groups.Remove(placeholder);
                        }
                        return;
                    }

                    foreach (var menu in menuBar)
                    {
                        AddMenuToGroup(placeholder, menu);
                    }
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(null);
            }
        }

        // reset a the identified menu
        public void CreateMenu(int menuId, int mode, List<MiPro.ContextMenuStruct> menu)
        {
            // Replaces the items of one existing menu. A predefined id selects a root menu already
            // in the menu bar group, or, for the tools menu in program mode only, the current
            // program's own menu. Any other id must have been mapped to a submenu control by an
            // earlier build. Nothing is created, and a missing menu ends the call. The target
            // collection is emptied before the new items are added.
            try
            {
                IRibbonControlGroup placeholder;
                if (GetDefaultMenuGroup(out placeholder))
                {
                    if (placeholder == null)
                    {
                        return; // bail :(
                    }

                    var pro = TeltaTroProApplication.Instance;

                    // Context menu ids leave the call here without any change.
                    if (Enum.IsDefined(typeof(ContextMenuId), menuId))
                    {
                        return;
                    }
                    else
                    {
                        string menuName = null;
                        string menuCaption = null;
                        bool bMbTools = false;
                        ITeltaTroControlCollection ribbonItems = null;

                        if (GetPredefinedMenu(menuId.ToString(), ref menuName, ref menuCaption))
                        {
                            if (menuName == _mnuToolsName)
                            {
                                if (mode == (int)MapBasicMenuBarModes.MbProgram)
                                {
                                    var handle = MICore.Instance.CoreController.GetCurrentMbProgramHandle();
                                    var mapBasic = pro.MapBasicApplications.FirstOrDefault(x => x.Handle == handle);
                                    if (mapBasic == null)
                                    {
                                        return; // bail :(
                                    }
                                    ribbonItems = mapBasic.Menu.Controls; // won't auto-create under the pad.
                                    bMbTools = true;
                                }
                                else
                                {
                                    return; // if its not running Mapbasic, nothing to do
                                }
                            }
                            else
                            {
                                // just get the container, don't create it
                                var rootMenu = placeholder.Controls[menuName] as IRibbonDropDownControl;
                                if (rootMenu == null)
                                {
                                    return; // bail :(
                                }
                                ribbonItems = rootMenu.Controls;
                            }
                        }
                        else
                        {
                            int newMenuId;
                            if (!_coreIdToControlId.TryGetValue(menuId, out newMenuId))
                            {
                                return;
                            }

                            // locate parent control
                            FrameworkElement element;
                            if (AddInControlsEnumerator.Instance.TryGetValue(newMenuId, out element))
                            {
                                var fc = Types.ControlExtension.GetProxyControl(element);
                                // bMbTools follows whether the parent implements
                                // IContextMenuMenuItem. AddToMenu then builds context-menu item
                                // types with underscore access keys and no key tips.
                                bMbTools = fc is IContextMenuMenuItem;
                                var cg = fc as IControlGroup;
                                if (cg != null)
                                {
                                    ribbonItems = cg.Controls;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }

                        // Clearing before adding makes the call a full replacement of the menu's
                        // items instead of an append.
                        TeltaTroInternal.ClearITeltaTroControlCollection(ribbonItems);
                        AddToMenu(ribbonItems, menu, bMbTools);
                    }
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(null);
            }
        }

        /// <summary>
        /// Shows or hides the menu bar group without creating it or the legacy tab.
        /// GetDefaultMenuGroup makes a found group visible first, and bShow then decides.
        /// </summary>
        public void MenuBarCommand(bool bShow)
        {
            try
            {
                IRibbonControlGroup placeholder;

                // don't create anything
                if (GetDefaultMenuGroup(out placeholder, false))
                {
                    if (placeholder == null)
                        return; // nothing to do

                    placeholder.Visible = bShow;
                }
            }
            catch { }
        }

        // insert new menu at the front?
        public bool AlterMenuAdd(int menuId, int mode, MiPro.ContextMenuStruct menu)
        {
            // Adds one menu entry. Id 0 appends a root menu to the bar, and a context menu id
            // appends the entry to that context menu. A predefined id targets its root menu,
            // created as a drop-down when missing, or for tools the current program's menu in
            // program mode only. Any other id must map to a submenu built earlier. Outside program
            // mode the tools case returns true without changes.
            try
            {
                IRibbonControlGroup placeholder;
                if (GetDefaultMenuGroup(out placeholder))
                {
                    if (placeholder == null)
                    {
                        return false; // bail :(
                    }

                    if (menuId == 0)
                    {
                        return AddMenuToGroup(placeholder, menu);
                    }

                    var pro = TeltaTroProApplication.Instance;

                    if (Enum.IsDefined(typeof(ContextMenuId), menuId))
                    {
                        var contextMenu = pro.ContextMenus.GetContextMenu((ContextMenuId)menuId);
                        if (contextMenu == null)
                        {
                            return false;
                        }

                        // Context menu entries are always built as context-menu items, regardless
                        // of mode.
                        AddToMenu(contextMenu.Controls, new List<MiPro.ContextMenuStruct>() { menu }, true);
                        return true;
                    }
                    else
                    {
                        var strCaptionMenu = menu.Text.Replace("&", "");
                        string menuName = GetControlValidName("Mnu" + strCaptionMenu);
                        string menuCaption = strCaptionMenu;
                        bool bMbTools = false;
                        ITeltaTroControlCollection ribbonItems = null;

                        if (GetPredefinedMenu(menuId.ToString(), ref menuName, ref menuCaption))
                        {
                            if (menuName == _mnuToolsName)
                            {
                                if (mode == (int)MapBasicMenuBarModes.MbProgram)
                                {
                                    var handle = MICore.Instance.CoreController.GetCurrentMbProgramHandle();
                                    var mapBasic = pro.MapBasicApplications.FirstOrDefault(x => x.Handle == handle);
                                    if (mapBasic == null)
                                    {
                                        return false; // bail :(
                                    }
                                    ribbonItems = mapBasic.Menu.Controls; // won't auto-create under the pad.
                                    bMbTools = true;
                                }
                                else
                                {
                                    return true; // if its not running Mapbasic, nothing to do
                                }
                            }
                            else
                            {
                                // A missing root menu is created as a drop-down button with the
                                // predefined name and caption.
                                var rootMenu = (placeholder.Controls[menuName] ??
                                    placeholder.Controls.Add(menuName, menuCaption, ControlType.DropDownButton)) as IRibbonDropDownControl;
                                if (rootMenu == null)
                                {
                                    return false; // bail :(
                                }

                                // setting any of these things makes the subsequent insert actually push items down
                                rootMenu.HorizontalAlignment = HorizontalAlignment.Left;
                                rootMenu.SmallIcon = _mnuDefaultSmallIcon;
                                rootMenu.LargeIcon = _mnuDefaultLargeIcon;
                                rootMenu.KeyTip = string.IsNullOrWhiteSpace(rootMenu.KeyTip) ? GetNewKeyTip() : rootMenu.KeyTip;
                                ribbonItems = rootMenu.Controls;
                            }
                        }
                        else
                        {
                            int newMenuId;
                            if (!_coreIdToControlId.TryGetValue(menuId, out newMenuId))
                            {
                                return false;
                            }

                            // locate parent control
                            FrameworkElement element;
                            if (AddInControlsEnumerator.Instance.TryGetValue(newMenuId, out element))
                            {
                                var fc = Types.ControlExtension.GetProxyControl(element);
                                bMbTools = fc is IContextMenuMenuItem;
                                var cg = fc as IControlGroup;
                                if (cg != null)
                                {
                                    ribbonItems = cg.Controls;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // The single entry is wrapped in a list so it goes through the same path
                        // as a full menu build, including its submenus.
                        AddToMenu(ribbonItems, new List<MiPro.ContextMenuStruct>() { menu }, bMbTools);
                        return true;
                    }
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(null);
            }
            return false;
        }

        /// <summary>
        /// Removes one item from a menu without creating anything. The source is the bar itself for
        /// id 0, a context menu, a predefined root menu (the program's menu for tools in program
        /// mode), or a submenu mapped earlier. whichId is first translated through
        /// _coreIdToControlId, and the matching control is removed by Name, with the mapping
        /// dropped on success. An untranslated id is tried as a predefined menu id, and that root
        /// menu is removed by name.
        /// </summary>
        public bool AlterMenuRemove(int fromMenuId, int mode, int whichId)
        {
            try
            {
                IRibbonControlGroup placeholder;
                if (GetDefaultMenuGroup(out placeholder, false))
                {
                    if (placeholder == null)
                    {
                        return false; // bail :(
                    }

                    var pro = TeltaTroProApplication.Instance;
                    string menuName = null;
                    string menuCaption = null;

                    ITeltaTroControlCollection ribbonItems = null;
                    if (fromMenuId == 0)
                    {
                        ribbonItems = placeholder.Controls;
                    }
                    else
                    {
                        if (Enum.IsDefined(typeof(ContextMenuId), fromMenuId))
                        {
                            var contextMenu = pro.ContextMenus.GetContextMenu((ContextMenuId)fromMenuId);
                            if (contextMenu == null)
                            {
                                return false;
                            }

                            ribbonItems = contextMenu.Controls;
                        }
                        else if (GetPredefinedMenu(fromMenuId.ToString(CultureInfo.InvariantCulture), ref menuName, ref menuCaption))
                        {
                            if (menuName == _mnuToolsName)
                            {
                                if (mode == TeltaTroConstants.CommandModeProgram)
                                {
                                    var handle = MICore.Instance.CoreController.GetCurrentMbProgramHandle();
                                    var mapBasic = pro.MapBasicApplications.FirstOrDefault(x => x.Handle == handle);
                                    if (mapBasic == null)
                                    {
                                        return false; // bail :(
                                    }
                                    ribbonItems = mapBasic.Menu.Controls; // won't auto-create under the pad.
                                }
                                else
                                {
                                    return true; // if its not running Mapbasic, nothing to do
                                }
                            }
                            else
                            {
                                var rootMenu = placeholder.Controls[menuName] as IControlGroup;
                                if (rootMenu == null)
                                {
                                    return false; // bail :(
                                }
                                ribbonItems = rootMenu.Controls;
                            }
                        }
                        else
                        {
                            int newMenuId;
                            if (!_coreIdToControlId.TryGetValue(fromMenuId, out newMenuId))
                            {
                                return false;
                            }

                            FrameworkElement element;
                            if (AddInControlsEnumerator.Instance.TryGetValue(newMenuId, out element))
                            {
                                // locate matching control for new object
                                var fc = Types.ControlExtension.GetProxyControl(element);
                                var cg = fc as IControlGroup;
                                if (cg != null)
                                {
                                    ribbonItems = cg.Controls;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }

                    if (ribbonItems == null)
                    {
                        return false; // bail :(
                    }

                    // The core id is looked up first; the predefined menu check is only a fallback
                    // for ids that were never mapped.
                    int newId;
                    // using internal id
                    if (_coreIdToControlId.TryGetValue(whichId, out newId))
                    {
                        FrameworkElement element;
                        if (AddInControlsEnumerator.Instance.TryGetValue(newId, out element))
                        {
                            // remove from display and model
                            if (ribbonItems.Remove(element.Name))
                                _coreIdToControlId.Remove(whichId);

                            // Returns true once the control was found, whether or not this
                            // collection contained it.
                            return true;
                        }
                    }
                    else
                    {
                        // core id could not be translated to internal id, try core id as standard predefined id
                        if (GetPredefinedMenu(whichId.ToString(CultureInfo.InvariantCulture), ref menuName, ref menuCaption))
                        {
                            // Reuses menuName, which now holds the item's predefined name instead
                            // of the source menu's name.
                            var item = ribbonItems[menuName];
                            if (item != null)
                            {
                                // we can get away with not removing from our internal map since the controlId won't map to any FrameworkElement
                                return ribbonItems.Remove(item);
                            }
                        }
                    }
                }
            }
            finally
            {
                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(null);
            }
            return false;
        }

        /// <summary>
        /// Fills menuInfo from the application command registered for id. It copies the enabled and
        /// checked state, the text, and the command's tooltip as help text. ToolTip gets the
        /// display text of the first key gesture in the current UI culture, or an empty string when
        /// that gesture is not a KeyGesture. Returns false, leaving menuInfo unchanged, when id has
        /// no command.
        /// </summary>
        public bool MenuItemInfo(int id, ref MiPro.ContextMenuStruct menuInfo)
        {
            var command = id.GetCommand();
            if (command != null)
            {
                menuInfo.Enabled = command.Enabled;
                menuInfo.Checked = command.IsChecked;
                menuInfo.Text = command.Text;
                menuInfo.HelpText = command.ToolTipText;
                menuInfo.ToolTip = command.InputGestures != null && command.InputGestures.Count > 0 &&
                    command.InputGestures[0] is KeyGesture ? (command.InputGestures[0] as KeyGesture).GetDisplayStringForCulture(CultureInfo.CurrentUICulture) : "";
                // State is 1 when the command's menu text and toggle text differ, otherwise 0.
                menuInfo.State = command.MenuItemText != command.MenuItemToggleText ? 1 : 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Renames a menu item. A non-user predefined id renames that root menu in the bar, except
        /// the tools menu, which is left alone. User items and other ids go to UpdateMenuItem.
        /// Nothing is created, and errors are swallowed.
        /// </summary>
        public void AlterMenuItemCaption(int id, bool isUser, string newCaption)
        {
            try
            {
                IRibbonControlGroup placeholder;
                // don't create anything
                if (GetDefaultMenuGroup(out placeholder, false))
                {
                    if (placeholder == null)
                    {
                        return; // bail :(
                    }

                    string menuName = null;
                    string menuCaption = null;
                    // check core menu first.
                    if (!isUser && GetPredefinedMenu(id.ToString(), ref menuName, ref menuCaption))
                    {
                        if (menuName != _mnuToolsName)
                        {
                            // assume it's a root menu item immediately under the core ribbon's menu control group
                            var btn = placeholder.Controls[menuName];
                            // A predefined menu that was never added to the bar is silently
                            // skipped.
                            if (btn == null) // not found?
                                return;
                            btn.Caption = newCaption;
                        }
                    }
                    else
                    {
                        UpdateMenuItem(id, newCaption, null, isUser);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Changes what a menu item runs. Predefined root menus are never changed for non-user ids;
        /// everything else goes to UpdateMenuItem with a null caption.
        /// </summary>
        public void AlterMenuItemCommand(int id, bool isUser, string newCommand)
        {
            try
            {
                IRibbonControlGroup placeholder;
                // don't create anything
                if (GetDefaultMenuGroup(out placeholder, false))
                {
                    if (placeholder == null)
                    {
                        return; // bail :(
                    }

                    string menuName = null;
                    string menuCaption = null;
                    // check core menu first.
                    if (!isUser && GetPredefinedMenu(id.ToString(), ref menuName, ref menuCaption))
                    {
                        // assume it's a root menu item immediately under the core ribbon's menu control group
                        // we cant change commands on built-in controls
                        return;
                    }

                    UpdateMenuItem(id, null, newCommand, isUser);
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies a new caption, a new command, or both to every control built for a core item; a
        /// null argument means no change. For non-user ids the application command's text changes
        /// too. Controls are found by handler name when the core reports a non-numeric one, and
        /// otherwise by calling id after translation through _coreIdToControlId. A numeric
        /// newCommand becomes the CommandId, mapped when possible, and any other text becomes the
        /// CallingHandler.
        /// </summary>
        private void UpdateMenuItem(int id, string newCaption, string newCommand, bool isUser)
        {
            if(newCaption != null)
            {
                // Ampersands go first and then any tab-separated suffix, so "&Open\tCtrl+O"
                // becomes Open.
                newCaption = newCaption.Replace("&", string.Empty);

                try
                {
                    // RemoveEmptyEntries keeps text that starts with a tab whole, because only one
                    // piece remains.
                    var tooltip = newCaption.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (tooltip.Length > 1)
                    {
                        newCaption = tooltip[0];
                    }
                }
                catch { }
            }

            if (!isUser)
            {
                var command = id.GetCommand();
                if (command != null)
                {
                    command.Text = newCaption ?? command.Text;
                }
            }

            // find control
            string tag = MICore.Instance.CoreController.GetMBHandlerName(id);
            int control_id;
            Control[] ctrls;
            if (tag != null && !int.TryParse(tag, out control_id))
            {
                ctrls = AddInControlsEnumerator.Instance.GetControlsByHandler(tag);
            }
            else
            {
                id = _coreIdToControlId.TryGetValue(id, out control_id) ? control_id : id;
                // An unmapped id is used as it is, so controls registered under the core id itself
                // are still found.
                ctrls = AddInControlsEnumerator.Instance.GetControlsByCallingId(id);
            }

            if (ctrls != null)
            {
                foreach (var ctrl in ctrls)
                {
                    // must cast as proxy is operating on a different product knowledge
                    var proxy = Types.ControlExtension.GetProxyControl(ctrl);
                    if (proxy != null)
                    {
                        // A null caption keeps the proxy's current caption; only the command part
                        // may change.
                        proxy.Caption = newCaption ?? proxy.Caption;

                        if (proxy is ICommandControl)
                        {
                            if (newCommand != null)
                            {
                                if (int.TryParse(newCommand, out control_id))
                                {
                                    int mappedId;
                                    (proxy as ICommandControl).CommandId = _coreIdToControlId.TryGetValue(control_id, out mappedId) ? mappedId : control_id;
                                }
                                else
                                {
                                    (proxy as ICommandControl).CallingHandler = newCommand;
                                }
                            }
                        }
                    }

                    // if this is a root menu item, then the proxy control will be a disposable object
                    (proxy as IDisposable)?.Dispose();
                }
            }
        }

        // Add a menu to the structure
        private void AddToMenu(ITeltaTroControlCollection items,
            IEnumerable<MiPro.ContextMenuStruct> menuStructure,
            bool bContextMenu = false)
        {
            // Appends menu entries to items, recursing into submenus. bContextMenu selects
            // context-menu control types, underscore access keys and no key tips; otherwise ribbon
            // menu items get key tips. Each leaf or separator with a positive Id is recorded in
            // _coreIdToControlId so later Alter calls can find it. A null collection adds nothing.
            if (items == null)
            {
                return;
            }

            foreach (var menu in menuStructure)
            {
                if (menu.Separator)
                {
                    // only seems to work when no name is given, we'll use an unlikely string to avoid collisions
                    var separator = items.Add("Separator" + TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1, null, ControlType.ContextMenuSeparator);
                    // Separators are mapped too, so AlterMenuRemove can remove them by core id.
                    if (menu.Id > 0) _coreIdToControlId[menu.Id] = separator.ControlId;
                }
                else
                {
                    // For context menus the ampersand becomes an underscore so WPF shows an access
                    // key, while ribbon menus drop it.
                    var controlText = menu.Text.Replace("&", bContextMenu ? "_" : "" /*InputGesture will translate double under to single*/);
                    // The gesture is computed from the entry's flags and accelerator and is
                    // applied only to leaf items below.
                    var gesture = GetControlKeyGesture(menu.Flags, menu.Accelerator);

                    // Strip the ToolTip from the Text as it contains Command Keys passed by the Core.
                    // e.g. <Caption>\t<ToolTip>
                    try
                    {
                        var tooltip = controlText.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (tooltip.Length > 1)
                        {
                            controlText = tooltip[0];
                        }
                    }
                    catch { }

                    // An entry with a non-empty SubMenu becomes a nested menu item captioned with
                    // the trimmed text. Its numeric Message, when present, maps to the new submenu
                    // so CreateMenu and AlterMenuAdd can reach it by that id. The entry's Id is
                    // not recorded for submenus.
                    if (menu.SubMenu != null && menu.SubMenu.Count > 0)
                    {
                        var submenu = items.Add("menu" + TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1, controlText,
                            bContextMenu ? ControlType.ContextMenuItem : ControlType.RibbonMenuItem) as IContextMenuMenuItem;
                        if (submenu != null)
                        {
                            submenu.KeyTip = (!bContextMenu) ? GetNewKeyTip() : string.Empty;
                            int result;
                            // this maps the submenu control about to be opened by the user to the original sub menu control to set the remaining attributes
                            // check to make sure we have the deeper case where we need it
                            if (int.TryParse(menu.Message, out result))
                            {
                                _coreIdToControlId[result] = submenu.ControlId;
                            }

                            AddToMenu(submenu.Controls, menu.SubMenu, bContextMenu);
                        }
                        continue;
                    }

                    var menuItem = items.Add("MenuItem_" + TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1, null,
                        bContextMenu ? ControlType.ContextMenuItem : ControlType.RibbonMenuItem) as IContextMenuMenuItem;
                    // If the collection does not return a context-menu item, the remaining entries
                    // at this level are abandoned.
                    if (menuItem == null)
                        return;

                    menuItem.Caption = controlText;

                    // reset from default values if icon ids are not found
                    try
                    {
                        // Unknown icon ids fall back to the menu-item defaults. An
                        // ArgumentNullException from the lookup leaves whichever icon had already
                        // been set.
                        menuItem.LargeIcon = Identifier.GetLargeIconUrl(menu.IconId) ?? _mnuItmDefaultLargeIcon;
                        menuItem.SmallIcon = Identifier.GetSmallIconUrl(menu.IconId) ?? _mnuItmDefaultSmallIcon;
                    }
                    catch (ArgumentNullException) { }

                    // ToolTip wins over HelpText. A command found below replaces both with its own
                    // tooltip text.
                    var tooltipText = menu.ToolTip ?? menu.HelpText;

                    int nCommand;
                    // A numeric message names a command. A MapBasicRunMenuCommand supplies the
                    // caption, the icons when present, the command id and the tooltip, overriding
                    // the entry's own values. Any other number binds the generic run-menu command
                    // with the number as parameter. A non-numeric message is stored as the item's
                    // handler name.
                    if (int.TryParse(menu.Message.ToString(CultureInfo.InvariantCulture), out nCommand))
                    {
                        var command = nCommand.GetCommand() as MapBasicRunMenuCommand;
                        if (command != null)
                        {
                            menuItem.Caption = command.MenuItemText;
                            if (command.LargeIcon != null)
                            {
                                menuItem.LargeIcon = new Uri(command.LargeIcon, UriKind.RelativeOrAbsolute);
                            }

                            if (command.SmallIcon != null)
                            {
                                menuItem.SmallIcon = new Uri(command.SmallIcon, UriKind.RelativeOrAbsolute);
                            }

                            menuItem.CommandId = nCommand;
                            tooltipText = command.ToolTipText;
                        }
                        else
                        {
                            menuItem.Command = CommandAdapters.ViewToContractAdapter(RunMenuCommand.MbRunMenuCommand);
                            menuItem.CommandParameter = nCommand;
                        }
                    }
                    else
                    {
                        menuItem.CallingHandler = menu.Message;
                    }

                    if (!string.IsNullOrWhiteSpace(tooltipText))
                    {
                        menuItem.ToolTip = new TeltaTro.Types.TeltaTroRibbonToolTip() { ShowSimpleToolTip = true, ToolTipText = tooltipText };
                    }

                    // State flags come from the entry after any command lookup, so a command found
                    // above does not change them.
                    menuItem.IsCheckable = menu.Checkable;
                    menuItem.IsChecked = menu.Checked;
                    menuItem.Enabled = menu.Enabled;
                    menuItem.KeyTip = (!bContextMenu) ? GetNewKeyTip() : string.Empty;

                    if (!string.IsNullOrWhiteSpace(gesture))
                    {
                        menuItem.KeyGesture = gesture;
                    }

                    if (menu.Id > 0) _coreIdToControlId[menu.Id] = menuItem.ControlId;
                }
            }
        }

        // update the core's menu pointers to our version
        private bool AddMenuToGroup(IRibbonControlGroup menuGrp, MiPro.ContextMenuStruct menu, bool bContextMenu = false)
        {
            // Adds or refreshes one root menu in the menu bar group and fills it from SubMenu. The
            // root's name is Mnu plus the validated text, replaced by a predefined name when the
            // text or the Id matches one; the tools menu is refused with false. An existing root
            // of that name is reused and emptied, so repeated calls rebuild instead of
            // duplicating. The root's ControlId is recorded under the numeric Message, which
            // int.TryParse leaves at 0 for a non-numeric one.
            try
            {
                var controlStrName = "Mnu" + menu.Text;
                var btnCaption = menu.Text.Replace("&", String.Empty);

                // &File gives Mnu&File, which validation turns into Mnu_26File because the
                // ampersand is encoded as its hex byte.
                string actualName = GetControlValidName(controlStrName);
                string strBtnCaption = btnCaption;
                if (GetPredefinedMenu(actualName, ref actualName, ref strBtnCaption) ||
                    GetPredefinedMenu(menu.Id.ToString(), ref actualName, ref strBtnCaption))
                {
                    if (actualName == _mnuToolsName)
                        return false;
                }

                // An existing control with this name is reused. The cast yields null when it is
                // not a drop-down, and the method then returns false.
                var rootMenu = (menuGrp.Controls[actualName] ?? menuGrp.Controls.Add(actualName, strBtnCaption, ControlType.DropDownButton)) as IRibbonDropDownControl;
                if (rootMenu == null)
                    return false;

                // setting any of these things makes the subsequent insert actually push items down
                rootMenu.HorizontalAlignment = HorizontalAlignment.Left;
                rootMenu.SmallIcon = _mnuDefaultSmallIcon;
                rootMenu.LargeIcon = _mnuDefaultLargeIcon;
                rootMenu.KeyTip = string.IsNullOrWhiteSpace(rootMenu.KeyTip) ? GetNewKeyTip() : rootMenu.KeyTip;

                // handle both string and number encoded id's; try converting to int first
                int.TryParse(menu.Message, out menu.Tag);

                // message field holds the command be it a number or a string, map the control to the command string
                _coreIdToControlId[menu.Tag] = rootMenu.ControlId;

                // Existing children are removed so the submenu list fully replaces them.
                TeltaTroInternal.ClearIControl(rootMenu);

                AddToMenu(rootMenu.Controls, menu.SubMenu, bContextMenu);
                return true;
            }
            catch { }
            return false;
        }

        // set the def data into the control
        private void SetControlFromDef(ITeltaTroControlCollection collection, MiPro.ButtonDefinition def, UIntPtr owner = default)
        {
            // Builds one legacy pad control from a core button definition and appends it. Push and
            // toggle buttons become Button controls, tool buttons ToolButton controls and
            // separators ribbon separators; other types add nothing. Names are ctrl or sept plus
            // the id when it is positive. For size, islarge wins, then isextrasmall, else small.
            // Icon, tooltip, key tip and command follow, then the id mapping and owner handle. All
            // exceptions are swallowed, so a partly configured control can remain.
            try
            {
                if (collection == null)
                {
                    return;
                }

                ITeltaTroControl btn;
                if (def.type == ConstantsC.PushButton())
                {
                    btn = collection.Add("ctrl" + (def.id <= 0 ? TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1 : def.id), def.caption ?? "", ControlType.Button);
                    var rb = btn as IRibbonButtonControl;
                    if (rb != null)
                    {
                        if (def.islarge)
                        {
                            rb.IsLarge = def.islarge;
                        }
                        else if (def.isextrasmall)
                        {
                            rb.IsExtraSmall = def.isextrasmall;
                        }
                        else
                        {
                            rb.IsLarge = false;
                        }
                        rb.Enabled = def.bEnabled;
                    }
                }
                else if (def.type == ConstantsC.ToggleButton())
                {
                    // A toggle button is a Button with IsToggle set; its initial pressed state
                    // comes from bChecked.
                    btn = collection.Add("ctrl" + (def.id <= 0 ? TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1 : def.id), def.caption ?? "", ControlType.Button);

                    var rb = btn as IRibbonButtonControl;
                    if (rb != null)
                    {
                        rb.IsToggle = true;
                        if (def.islarge)
                        {
                            rb.IsLarge = def.islarge;
                        }
                        else if (def.isextrasmall)
                        {
                            rb.IsExtraSmall = def.isextrasmall;
                        }
                        else
                        {
                            rb.IsLarge = false;
                        }
                        rb.Enabled = def.bEnabled;
                        rb.IsSelected = def.bChecked;
                    }
                }
                else if (def.type == ConstantsC.ToolButton())
                {
                    btn = collection.Add("ctrl" + (def.id <= 0 ? TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1 : def.id), def.caption ?? "", ControlType.ToolButton);

                    var tb = btn as IRibbonToolButtonControl;
                    if (tb != null)
                    {
                        tb.BModifierKeys = def.bModifierKeys;
                        tb.DrawMode = def.drawmode;
                        // The cursor text is the id alone, or the id plus FILE and the quoted
                        // library, so 5 with lib.dll gives 5 FILE "lib.dll".
                        tb.Cursor = string.Format("{0}{1}", def.cursorId, string.IsNullOrWhiteSpace(def.cursorResourceLib) ? string.Empty : " FILE \"" + def.cursorResourceLib + "\"");
                        if (def.islarge)
                        {
                            tb.IsLarge = def.islarge;
                        }
                        else if (def.isextrasmall)
                        {
                            tb.IsExtraSmall = def.isextrasmall;
                        }
                        else
                        {
                            tb.IsLarge = false;
                        }
                    }
                }
                else if (def.type == ConstantsC.Separator())
                {
                    btn = collection.Add("sept" + (def.id <= 0 ? TeltaTro.Types.TeltaTroProApplicationImpl._buttonId + 1 : def.id), "", ControlType.RibbonSeparator);
                }
                else
                {
                    // An unrecognised type returns before anything is added or mapped.
                    return;
                }

                if (btn != null)
                {
                    if (def.type != ConstantsC.Separator())
                    {
                        try
                        {
                            ApplyIconToButtonPad(btn as IImageControl, def);
                        }
                        catch { }

                        if (!string.IsNullOrWhiteSpace(def.toolTip))
                        {
                            btn.ToolTip = new TeltaTro.Types.TeltaTroRibbonToolTip() { ToolTipText = def.toolTip, ShowSimpleToolTip = true };
                        }

                        // Every call takes a fresh key tip, even for a control added again with
                        // the same id.
                        btn.KeyTip = GetNewKeyTip();

                        int result;
                        // A numeric message that names a known command binds by CommandId, and
                        // takes the command's text when the definition had no caption. The
                        // command's icons replace the button's only while it still shows a default
                        // small icon, so an explicit icon is kept. An unknown number binds the
                        // generic run-menu command with the number as parameter, and text is
                        // stored as the handler name.
                        if (int.TryParse(def.message, out result))
                        {
                            var command = btn as ICommandControl;
                            if (command != null)
                            {
                                var internalCommand = result.GetCommand();
                                if (internalCommand != null)
                                {
                                    command.CommandId = result;
                                    if (string.IsNullOrWhiteSpace(btn.Caption))
                                    {
                                        btn.Caption = internalCommand.Text;
                                    }

                                    if ((btn is IImageControl) && (_pushBtnDefaultSmallIcon == (btn as IImageControl).SmallIcon || _toggleBtnDefaultSmallIcon == (btn as IImageControl).SmallIcon || _toolBtnDefaultSmallIcon == (btn as IImageControl).SmallIcon))
                                    {
                                        (btn as IImageControl).LargeIcon = new Uri(internalCommand.LargeIcon, UriKind.RelativeOrAbsolute);
                                        (btn as IImageControl).SmallIcon = new Uri(internalCommand.SmallIcon, UriKind.RelativeOrAbsolute);
                                    }
                                }
                                else
                                {
                                    command.Command = CommandAdapters.ViewToContractAdapter(RunMenuCommand.MbRunMenuCommand);
                                    command.CommandParameter = result;
                                }
                            }
                        }
                        else
                        {
                            var command = btn as ICommandControl;
                            if (command != null)
                            {
                                command.CallingHandler = def.message;
                            }
                        }
                    }

                    // Separators are mapped as well, so a later remove by core id finds them.
                    if (def.id > 0) _coreIdToControlId[def.id] = btn.ControlId;

                    if ((btn is TeltaTroControl) && (owner != UIntPtr.Zero))
                    {
                        // track mapbasic pointer
                        TeltaTroControlCustomProperties.SetOwnerHandle((btn as TeltaTroControl).internalControl, owner);
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Makes a control name from arbitrary text. Each character outside A-Z, a-z, 0-9 and
        /// underscore is replaced by an underscore plus lowercase hex for each of its UTF-8 bytes.
        /// My Pad becomes My_20Pad, é becomes _c3_a9, an empty string becomes _, and a leading
        /// digit gets an underscore prefix, so 3D becomes _3D. The output contains only letters,
        /// digits and underscores, so running it again returns the same text. Null returns null.
        /// </summary>
        internal static string GetControlValidName(string name)
        {
            if (name == null) { return null; }

            // make name valid GUID conformant
            string validName = Regex.Replace(name, @"[^a-zA-Z0-9_]", m => $@"{string.Concat(Encoding.UTF8.GetBytes(m.Value).Select(b => $"_{b:x2}"))}");
            if (string.IsNullOrWhiteSpace(validName))
            {
                validName = "_";
            }
            if (char.IsNumber(validName[0]))
            {
                validName = "_" + validName;
            }
            return validName;
        }

        /// <summary>
        /// Builds a key gesture string from core flags and a virtual key code. Bit 4 gives
        /// Ctrl+Shift, else bit 8 gives Ctrl, else bit 16 gives Alt, so at most one modifier set
        /// applies. The key name comes from KeyInterop, so flag 8 with code 0x4F yields Ctrl+O. A
        /// zero key code or any exception returns null, and AddToMenu then sets no gesture.
        /// </summary>
        private static string GetControlKeyGesture(ushort flag, uint accelKey)
        {
            try
            {
                if (accelKey > 0)
                {
                    var modifiers = new List<string>();
                    if ((flag & 4) == 4)
                    {
                        modifiers.Add("Ctrl");
                        modifiers.Add("Shift");
                    }
                    else if ((flag & 8) == 8)
                    {
                        modifiers.Add("Ctrl");
                    }
                    else if ((flag & 16) == 16)
                    {
                        modifiers.Add("Alt");
                    }

                    modifiers.Add((KeyInterop.KeyFromVirtualKey((int)accelKey)).ToString());
                    return string.Join("+", modifiers);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gives a pad button its icons from a definition, for the two wrapper button types. An
        /// icon id with a library uses the native bitmap for both sizes. An id alone uses the
        /// resource URLs, or, when either is missing, bitmaps from the core for both sizes. With no
        /// id, the library text is used as a URI for both sizes. When no pair results, def.type
        /// picks defaults: 1 push, 2 toggle, 4 tool. Other types keep the control's existing icons.
        /// </summary>
        public void ApplyIconToButtonPad(IImageControl ctrl, MiPro.ButtonDefinition def)
        {
            if (ctrl == null)
                return;

            Uri largeIconUri = null;
            Uri smallIconUri = null;
            RibbonButton button = null;

            // Only TeltaTroRibbonButton and TeltaTroRibbonToolButton are handled. Other controls get
            // no icon here.
            if (ctrl is TeltaTroRibbonButton)
                button = (ctrl as TeltaTroRibbonButton).ActualControl;
            else if (ctrl is TeltaTroRibbonToolButton)
                button = (ctrl as TeltaTroRibbonToolButton).ActualControl;

            if (button != null)
            {
                try
                {
                    int iconId = def.iconId;
                    if (iconId != -1)
                    {
                        if (!string.IsNullOrWhiteSpace(def.iconResourceLib))
                        {
                            var imgSource = LoadNativeBitmapAsImageSource(def.iconResourceLib, iconId);
                            if (imgSource != null)
                            {
                                button.SmallIcon = imgSource;
                                button.LargeIcon = imgSource;
                                // Returns as soon as a bitmap pair is set, because the URI
                                // properties set at the end would otherwise replace the bitmaps.
                                return;
                            }
                        }
                        else
                        {
                            // use our resource dll
                            smallIconUri = Identifier.GetSmallIconUrl(iconId);
                            largeIconUri = Identifier.GetLargeIconUrl(iconId);
                            if (smallIconUri == null || largeIconUri == null)
                            {
                                var img = LoadIconFromCore(iconId, false);
                                var imgl = LoadIconFromCore(iconId, true);
                                // Both core bitmaps must load. If either is missing, any single
                                // URI found is discarded below in favour of the type defaults.
                                if (img != null && imgl != null)
                                {
                                    button.SmallIcon = img;
                                    button.LargeIcon = imgl;
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(def.iconResourceLib))
                        {
                            // With no icon id, the library text itself is taken as an image URI
                            // for both sizes.
                            smallIconUri = largeIconUri = new Uri(def.iconResourceLib, UriKind.RelativeOrAbsolute);
                        }
                    }
                }
                catch
                {
                    // Any exception while resolving drops both URIs, which sends the button to the
                    // type defaults below.
                    smallIconUri = null;
                    largeIconUri = null;
                }

                if ((smallIconUri == null || largeIconUri == null))
                {
                    // apply default icons
                    switch (def.type)
                    {
                        case 1:
                            smallIconUri = _pushBtnDefaultSmallIcon;
                            largeIconUri = _pushBtnDefaultLargeIcon;
                            break;
                        case 2:
                            smallIconUri = _toggleBtnDefaultSmallIcon;
                            largeIconUri = _toggleBtnDefaultLargeIcon;
                            break;
                        case 4:
                            smallIconUri = _toolBtnDefaultSmallIcon;
                            largeIconUri = _toolBtnDefaultLargeIcon;
                            break;
                        default:
                            break;
                    }
                }
            }
            if (largeIconUri != null)
            {
                ctrl.LargeIcon = largeIconUri;
            }
            if (smallIconUri != null)
            {
                ctrl.SmallIcon = smallIconUri;
            }
        }

        /// <summary>
        /// Empties and removes a pad from its tab, then refreshes visibility. The lookup creates
        /// the tab if it is missing, and a null group only triggers the refresh, which hides an
        /// empty tab again.
        /// </summary>
        private void RemoveButtonPad(IRibbonControlGroup grpToClear, string tabName)
        {
            IRibbonTab tab;
            if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out tab))
            {
                if (grpToClear != null)
                {
                    TeltaTroInternal.ClearIControl(grpToClear);
                    tab.Groups.Remove(grpToClear);
                }

                // first control of the tab makes it visible, and last control removed makes it invisible
                RefreshTabVisibility(tabName);
            }
        }

        /// <summary>
        /// Returns the small icon of the command named by a numeric message, or the default group
        /// image for null, non-numeric text or an id without a command.
        /// </summary>
        private static Uri GetButtonPadGroupDefaultImage(string message)
        {
            int id;
            // use the message to get the icon from the command
            if (message != null && int.TryParse(message, out id))
            {
                var cmd = id.GetCommand();
                if (cmd != null)
                {
                    return new Uri(cmd.SmallIcon, UriKind.RelativeOrAbsolute);
                }
            }
            return _btnGrpDefaultCollapsedImage;
        }

        // get the tab control from the indicated name, create if needed.
        private static bool GetTab(IDictionary<string, Tuple<object, object>> controlMap, string tabName, string tabCaption,
            out IRibbonTab toolTab, bool bCreate = true, int index = -1,
            IRibbonTabCollection tabCollection = null)
        {
            // Finds a tab by validated name in tabCollection, which defaults to the main ribbon's
            // tabs, and then in every contextual tab group. With bCreate and no match, the tab is
            // inserted at a zero-based index within 0..Count, or appended otherwise, and recorded
            // in controlMap when one is given. Returns whether a tab was found or created.
            if (tabCollection == null)
                tabCollection = TeltaTroProApplication.Instance?.Ribbon?.Tabs;

            if (tabCollection == null)
            {
                toolTab = null;
                return false;
            }

            // The name is validated on every lookup, so a lookup with creation off finds a tab
            // that was stored under its validated name.
            if (tabName != null)
            {
                tabName = GetControlValidName(tabName);
            }
            var mbInstance = TeltaTroProApplication.Instance;
            if (mbInstance == null)
            {
                toolTab = null;
                return false;
            }

            var ribbon = mbInstance.Ribbon;
            if (ribbon == null)
            {
                toolTab = null;
                return false;
            }

            toolTab = tabCollection[tabName];
            if (toolTab == null)
            {
                // The inner break only leaves the current group's tabs, so a later contextual
                // group holding the same tab name replaces the earlier match.
                foreach (var contextual in ribbon.ContextualTabGroups)
                {
                    foreach (var tab in contextual.Tabs)
                    {
                        if (tab.Name == tabName)
                        {
                            toolTab = tab;
                            break;
                        }
                    }
                }
            }
            if (toolTab == null & bCreate)
            {
                // -1 is the callers' value for no position. The -2 produced from an absent
                // one-based Index also fails the range test, so the tab is appended.
                if (index != -1 && index >= 0 && index <= tabCollection.Count)
                {
                    try
                    {
                        toolTab = tabCollection.Insert(index, tabName, tabCaption);
                    }
                    catch (Exception)
                    {
                        // upstream bug was found to throw 9/19/2018
                        if (tabCollection[index] != null)
                        {
                            toolTab = tabCollection[index];
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                else
                {
                    toolTab = tabCollection.Add(tabName, tabCaption);
                }

                // Only newly created tabs are recorded. A tab that is merely found keeps whatever
                // entry the map already has.
                if (controlMap != null)
                {
                    AddControl(controlMap, tabName, toolTab, tabCollection);
                }
            }

            // The legacy tab is made visible whenever it is returned, including lookups with
            // creation off. RefreshTabVisibility may hide it again right after.
            if(toolTab != null && tabName == _legacyTabName)
            {
                // legacy tab is the default we track so make sure it is visible
                toolTab.Visible = true;
            }

            return toolTab != null;
        }

        /// <summary>
        /// Finds a contextual tab group by name, or creates it at a zero-based index within
        /// 0..Count, or at the end otherwise. A new group is registered in controlMap with the
        /// group collection as parent, so controlMap must not be null when creating. A returned
        /// group is always made visible.
        /// </summary>
        private static bool GetContextualTabGroup(IRibbon ribbon, IDictionary<string, Tuple<object, object>> controlMap, string name, string caption, out IRibbonContextualTabGroup contextualTabGroupOut, bool bCreate = true, int index = -1)
        {
            if (ribbon == null)
            {
                contextualTabGroupOut = null;
                return false;
            }

            contextualTabGroupOut = ribbon.ContextualTabGroups[name];
            if (contextualTabGroupOut == null & bCreate)
            {
                if (index != -1 && index >= 0 && index <= ribbon.ContextualTabGroups.Count)
                {
                    contextualTabGroupOut = ribbon.ContextualTabGroups.Insert(index, name, caption);
                }
                else
                {
                    contextualTabGroupOut = ribbon.ContextualTabGroups.Add(name, caption);
                }

                TeltaTroExtensibilityImpl.AddControl(controlMap, name, contextualTabGroupOut, ribbon.ContextualTabGroups);
            }

            if (contextualTabGroupOut != null)
            {
                // ensure visible
                contextualTabGroupOut.Visible = true;
            }

            return contextualTabGroupOut != null;
        }

        // we only want to create this group if it was asked of us
        private static bool GetDefaultMenuGroup(out IRibbonControlGroup menuGrp, bool bCreate = true)
        {
            // Finds the menu bar group on the legacy tab, or with bCreate makes it the tab's first
            // group, with no launcher, the drop-down collapsed image and its resource key tip. A
            // found group is made visible, so lookups with bCreate false still show it until
            // RefreshTabVisibility recalculates. Returns false when the tab or the group is
            // missing.
            menuGrp = null;

            IRibbonTab mainTab;
            if (GetTab(null, _legacyTabName, _legacyTabCaption, out mainTab, bCreate))
            {
                menuGrp = mainTab.Groups[_menuGrpName];
                if (menuGrp == null & bCreate)
                {
                    menuGrp = mainTab.Groups.Insert(0, _menuGrpName, _menuGrpCaption);
                    menuGrp.IsLauncherVisible = false;
                    menuGrp.CollapsedImage = _mnuGrpDefaultCollapsedImage;
                    menuGrp.KeyTip = Properties.Resources.Legacy_Tab_MenuGroup_KeyTip;
                }

                if (menuGrp != null)
                    menuGrp.Visible = true;
            }

            return menuGrp != null;
        }

        /// <summary>
        /// Matches a pad id or keyword ignoring case: 1 or main, 2 or drawing, 3 or tools, 4 or
        /// standard, and 5, 6 and 7 by number only. A match overwrites both ref arguments. No
        /// match, or a null name, leaves them as they were and returns false.
        /// </summary>
        private static bool GetPredefinedButtonPads(string name, ref string actualName, ref string caption)
        {
            if (name == null)
            {
                return false;
            }

            bool bFoundMatch = false;
            if (new[] { "1", "main" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpMainName;
                caption = _grpMainCaption;
                bFoundMatch = true;
            }
            else if (new[] { "2", "drawing" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpDrawingName;
                caption = _grpDrawingCaption;
                bFoundMatch = true;
            }
            else if (new[] { "3", "tools" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpToolsName;
                caption = _grpToolsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "4", "standard" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpStandardName;
                caption = _grpStandardCaption;
                bFoundMatch = true;
            }
            else if (new[] { "5" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpDbmsName;
                caption = _grpDbmsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "6" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpWebServicesName;
                caption = _grpWebServicesCaption;
                bFoundMatch = true;
            }
            else if (new[] { "7" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                actualName = _grpResName;
                caption = _grpResCaption;
                bFoundMatch = true;
            }

            return bFoundMatch;
        }

        /// <summary>
        /// Matches root menus the same way. Each entry accepts a keyword and its number, with the
        /// extra aliases Search and Query for 3 and Programs and Tools for 4. Only the ids listed
        /// here count as predefined. The static constructor creates menus only for these, and the
        /// menu methods treat every other id as a mapped or context id. No match leaves the ref
        /// arguments untouched.
        /// </summary>
        private static bool GetPredefinedMenu(string name, ref string mnuName, ref string mnuCaption)
        {
            if (name == null)
            {
                return false;
            }

            bool bFoundMatch = false;
            if (new[] { "File", "1" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuFileName;
                mnuCaption = _mnuFileCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Edit", "2" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuEditName;
                mnuCaption = _mnuEditCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Search", "3", "Query" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuQueryName;
                mnuCaption = _mnuQueryCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Programs", "4", "Tools" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuToolsName;
                mnuCaption = _mnuToolsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Options", "5" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuOptionsName;
                mnuCaption = _mnuOptionsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Window", "6" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuWindowName;
                mnuCaption = _mnuWindowCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Help", "7" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuHelpName;
                mnuCaption = _mnuHelpCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Browse", "8" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuBrowseName;
                mnuCaption = _mnuBrowseCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Map", "9" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuMapName;
                mnuCaption = _mnuMapCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Layout", "10" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuLayoutName;
                mnuCaption = _mnuLayoutCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Graph", "11" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuGraphName;
                mnuCaption = _mnuGraphCaption;
                bFoundMatch = true;
            }
            else if (new[] { "MapBasic", "12" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuMapBasicName;
                mnuCaption = _mnuMapBasicCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Redistrict", "13" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuRedistrictName;
                mnuCaption = _mnuRedistrictCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Objects", "14" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuObjectsName;
                mnuCaption = _mnuObjectsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Table", "15" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuTableName;
                mnuCaption = _mnuTableCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Open Web Service", "39" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuOpenWebServiceName;
                mnuCaption = _mnuOpenWebServiceCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Find Selection", "40" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuFindSelectionName;
                mnuCaption = _mnuFindSelectionCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Oracle Workspace Tools", "41" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuOracleWorkspaceToolsName;
                mnuCaption = _mnuOracleWorkspaceToolsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Maintenance", "42" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuMaintenanceName;
                mnuCaption = _mnuMaintenanceCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Raster", "43" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuRasterName;
                mnuCaption = _mnuRasterCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Licensing", "44" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuLicensingName;
                mnuCaption = _mnuLicensingCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Tile Server Maps", "45" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuTileServerMapsName;
                mnuCaption = _mnuTileServerMapsCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Legend Designer", "49" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuLegendDesignerName;
                mnuCaption = _mnuLegendDesignerCaption;
                bFoundMatch = true;
            }
            else if (new[] { "Layout Designer", "51" }.Any(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                mnuName = _mnuLayoutDesignerName;
                mnuCaption = _mnuLayoutDesignerCaption;
                bFoundMatch = true;
            }
            return bFoundMatch;
        }

        // get the legacy tab empty and clear it out if its fallen out of use, may be needed in other contexts as well
        private void RefreshTabVisibility(string tabName = null)
        {
            // Shows a tab that has groups and hides one that has none. When the tab has groups,
            // the menu bar group on the legacy tab is also recalculated. The legacy tab is hidden
            // when that menu group is its only group and is now hidden. A named tab is refreshed
            // first, and the legacy tab afterwards through the call without a name.
            IRibbonTab mainTab;

            if (GetTab(null, tabName ?? _legacyTabName, _legacyTabCaption, out mainTab, false))
            {
                // don't create anything, don't touch any other tabs
                if (mainTab == null)
                    return;

                // Lookup with creation off, so a missing tab is never brought back just to be
                // hidden.
                mainTab.Visible = mainTab.Groups.Count != 0;

                IRibbonControlGroup menuGrp;
                if (mainTab.Groups.Count != 0 && GetDefaultMenuGroup(out menuGrp, false))
                {
                    if (menuGrp == null)
                        return;

                    // Root menus with no items, or with only a context-menu separator, are hidden,
                    // while other roots and plain controls are shown. The group is visible only if
                    // at least one root is.
                    if (menuGrp.Controls.Count == 0)
                    {
                        menuGrp.Visible = false;
                    }
                    else
                    {
                        // scan for visible controls in whole menu bar
                        bool bVisible = false;
                        foreach (var ctrl in menuGrp.Controls)
                        {
                            var parent = ctrl as IControlGroup;
                            if (parent != null)
                            {
                                if (parent.Controls.Count == 0)
                                {
                                    ctrl.Visible = false;
                                }
                                else if (parent.Controls.Count == 1 && parent.Controls[0].ControlType == ControlType.ContextMenuSeparator)
                                {
                                    // if there's only the separator we consider it empty; we can leave it visible but this is just for emptying the tab and group.
                                    ctrl.Visible = false;
                                }
                                else
                                {
                                    ctrl.Visible = true;
                                    bVisible = true;
                                }
                            }
                            else
                            {
                                ctrl.Visible = true;
                                bVisible = true;
                            }
                        }
                        menuGrp.Visible = bVisible;
                    }

                    // Compares against the legacy tab's name because GetDefaultMenuGroup always
                    // looks at the legacy tab, even while another tab is being refreshed.
                    if (_legacyTabName == mainTab.Name && !menuGrp.Visible && mainTab.Groups.Count == 1)
                    {
                        mainTab.Visible = false;
                    }
                }
            }

            // refresh ALL.
            if (tabName != null)
            {
                // The call without a name refreshes the legacy tab. Passing the legacy name
                // explicitly therefore refreshes it twice, while null refreshes it once and stops.
                RefreshTabVisibility();
            }
        }
        #endregion
    }
}
