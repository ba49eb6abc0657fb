/*
 * Builds and holds the quick search index as static observable lists of ribbon commands, backstage
 * commands, MapBasic applications and marketplace entries. RefreshSearchData empties the first
 * three, then walks the backstage option tab and every ribbon and contextual tab through DumpTabs,
 * DumpIControl, DumpITeltaTroControlCollection and DumpICommandControl, turning each visible
 * command into a ControlsSearchData whose caption is a '→'-joined path. Keywords come from the
 * control itself, its tooltip, and a per-language CSV table that the static constructor loads
 * once. Marketplace entries are built once on a background task and swapped in on the caller's
 * synchronization context. DisposeSearchData releases all four lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TeltaTro.Types;

namespace QuickSearchAddin
{
    public static class SearchDataFactory
    {
        /// <summary>
        /// Separator placed between path parts in captions, e.g. "Home → Clipboard → Paste".
        /// </summary>
        private const char Filler = '→';
        /// <summary>
        /// Maps a lowercased caption or caption word to the extra keywords from the CSV file. It is
        /// filled only in the static constructor and only read afterwards.
        /// </summary>
        private static readonly Hashtable KeywordsTable;
        /// <summary>
        /// These lists are public and mutable. SearchSuggestionProvider reads them on every query,
        /// so they must be fully rebuilt by RefreshSearchData before results are meaningful.
        /// </summary>
        public static ObservableCollection<ISearchData> RibbonCommands = new ObservableCollection<ISearchData>();
        public static ObservableCollection<ISearchData> BackstageCommands = new ObservableCollection<ISearchData>();
        public static ObservableCollection<ISearchData> MbApplications = new ObservableCollection<ISearchData>();
        public static ObservableCollection<ISearchData> MarketplaceSearchData = new ObservableCollection<ISearchData>();
        /// <summary>
        /// True while a background marketplace build is running, so LoadMarketplaceSearchData does
        /// not start a second one.
        /// </summary>
        private static bool _marketPlaceSearchStarted;

        /// <summary>
        /// Loads keyword_&lt;language&gt;.csv from the add-in folder. Each line is
        /// "key,kw1,kw2,...". The first field, lowercased, becomes the key, and the remaining
        /// fields become its keywords. A missing file simply leaves the table empty.
        /// </summary>
        static SearchDataFactory()
        {
            KeywordsTable = new Hashtable();
            try
            {
                string sFile = Path.Combine(QuickSearchAddin.AddInDirectory, string.Format("keyword_{0}.csv", QuickSearchAddin.IsoLangcode));
                if (File.Exists(sFile))
                {
                    using (TextReader tr = new StreamReader(sFile))
                    {
                        string line;
                        while ((line = tr.ReadLine()) != null)
                        {
                            var words = line.Split(',');
                            // Lines with only one field are skipped. For duplicate keys the first
                            // line wins, because Add would throw on a repeat. For example,
                            // "Copy,duplicate,clone" stores "copy" → {duplicate, clone}.
                            if (words.Length > 1 && !KeywordsTable.ContainsKey(words[0].ToLower()))
                            {
                                KeywordsTable.Add(words[0].ToLower(), words.Skip(1));
                            }
                        }
                    }
                }
            }
            catch
            {

                // Any read or parse failure discards partial results, so commands then get no
                // table keywords instead of an inconsistent subset.
                KeywordsTable.Clear();
            }

        }

        /// <summary>
        /// Looks up extra keywords for a lowercased caption and returns null when none match. An
        /// exact key is tried first. Otherwise the caption is split on space, comma, &amp;, ;, -
        /// and _, and the first word that is a key wins. For example, "paste special" with only
        /// "paste" in the table returns the keywords for "paste".
        /// </summary>
        private static IEnumerable<string> GetKeywords(string key)
        {
            IEnumerable<string> result = null;
            if (KeywordsTable.ContainsKey(key))
            {
                result = (IEnumerable<string>)KeywordsTable[key];
            }
            else
            {
                string[] stringSplit = key.Split(new[] {' ', ',', '&', ';', '-', '_',});
                foreach (string str in stringSplit)
                {
                    if (KeywordsTable.ContainsKey(str))
                    {
                        result = (IEnumerable<string>)KeywordsTable[str];
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Releases every list including the marketplace one, unlike the refresh path.
        /// </summary>
        public static void DisposeSearchData()
        {
            DisposeApplicationAndCommandSearchData();
            DisposeSearchDataCollection(MarketplaceSearchData);
        }

        /// <summary>
        /// Leaves MarketplaceSearchData alone, so a ribbon refresh does not throw away the
        /// expensive marketplace download.
        /// </summary>
        private static void DisposeApplicationAndCommandSearchData()
        {
            DisposeSearchDataCollection(RibbonCommands);
            DisposeSearchDataCollection(BackstageCommands);
            DisposeSearchDataCollection(MbApplications);
        }
        
        /// <summary>
        /// Disposes each entry and then empties the list. A null list is ignored. If a Dispose
        /// throws, the loop stops, Clear is skipped, and the error is swallowed.
        /// </summary>
        private static void DisposeSearchDataCollection(ObservableCollection<ISearchData> searchDataCollection)
        {
            try
            {
                if (searchDataCollection != null)
                {
                    foreach (var searchData in searchDataCollection)
                    {
                        searchData.Dispose();
                    }
                    searchDataCollection.Clear();
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Rebuilds the ribbon, backstage and application lists from the current UI state. Each
        /// source is optional. Because everything sits in one try, an exception partway leaves the
        /// lists partly filled rather than restoring the old contents.
        /// </summary>
        public static void RefreshSearchData(IRibbon ribbon, IRibbonBackStage backstage, bool bEnableHighLight, HighLight highLightPopup, IList<IMapBasicApplication> runningApps, IList<IMapBasicApplication> regisApps)
        {
            try
            {
                // Old entries must be disposed and cleared first, otherwise every refresh would
                // append duplicates.
                DisposeApplicationAndCommandSearchData();
                var okTab = backstage?.GetBackStageOptionTab();
                if (okTab != null)
                {
                    var ctrlCol = okTab.Controls;
                    for (int j = 0; j < ctrlCol.Count; j++)
                    {
                        // Backstage controls get an empty tab name, the option tab caption as the
                        // path root, and the fixed backstage category text as their category.
                        DumpIControl(ctrlCol[j], string.Empty, okTab.Caption, Properties.Resources.Backstage_Commands_Category_Text, null, SearchDataCategory.Backstage, bEnableHighLight, highLightPopup);
                    }
                }

                if (ribbon != null)
                {
                    // Contextual tab groups are walked as well, so their commands are searchable
                    // even while those tabs are hidden.
                    DumpTabs(ribbon.Tabs, bEnableHighLight, highLightPopup);
                    foreach (var ctxtab in ribbon.ContextualTabGroups)
                    {
                        DumpTabs(ctxtab.Tabs, bEnableHighLight, highLightPopup);
                    }
                }

                if (runningApps != null)
                {
                    foreach (var mb in runningApps)  // both loaded or unloaded
                    {
                        // Each application has its own try, so one entry with a bad ImageUri (the
                        // Uri constructor throws) is skipped without losing the rest.
                        try
                        {
                            // Running applications are searchable as enabled. The caption falls
                            // back from Name to the file name, and the description falls back from
                            // Description to the path.
                            var searchData = new ApplicationSearchData
                            {
                                Caption = mb.Name ?? mb.MbxFileName,
                                Tag = mb.MbxPath,
                                Description = mb.Description ?? mb.MbxPath,
                                Category = Properties.Resources.MB_Application_Category_Text,
                                SearchDataCategory = SearchDataCategory.Applications,
                                Icon = new Uri(mb.ImageUri, UriKind.RelativeOrAbsolute),
                                Enabled = true
                            };
                            MbApplications.Add(searchData);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Registered applications are added only when their Handle is zero, and they
                    // are marked disabled, so an application that is also running is not listed
                    // twice.
                    foreach (var mb in regisApps)  // both loaded or unloaded, and not running
                    {
                        try
                        {
                            if (mb.Handle == UIntPtr.Zero)
                            {
                                var searchData = new ApplicationSearchData
                                {
                                    Caption = mb.Name ?? mb.MbxFileName,
                                    Tag = mb.MbxPath,
                                    Description = mb.Description ?? mb.MbxPath,
                                    Category = Properties.Resources.MB_Application_Category_Text,
                                    SearchDataCategory = SearchDataCategory.Applications,
                                    Icon = new Uri(mb.ImageUri, UriKind.RelativeOrAbsolute),
                                    Enabled = false
                                };
                                MbApplications.Add(searchData);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Evaluates a MapBasic SystemInfo expression on the host and returns its text, or null
        /// when no host is given. The result is passed to the marketplace build.
        /// </summary>
        public static string GetMiProFullVersion(ITeltaTroPro pro)
        {
            return pro?.EvalMapBasicCommand("SystemInfo(19)");
        }

        /// <summary>
        /// Starts the marketplace download at most once per successful load. The guard returns
        /// early while a build is running or once the list has entries. After a failure the list is
        /// left empty, so a later call tries again.
        /// </summary>
        public static void LoadMarketplaceSearchData(ITeltaTroPro teltaTroApplication)
        {
            if (teltaTroApplication == null || _marketPlaceSearchStarted || MarketplaceSearchData.Any())
            {
                return;
            }

            try
            {
                // Evaluated on the calling thread before the task starts, so the background work
                // never touches the host application.
                string miVersion = GetMiProFullVersion(teltaTroApplication);
                Task.Run(() =>
                {
                    _marketPlaceSearchStarted = true;
                    return MarketplaceSearch.BuildMarketplaceSearchData(miVersion);
                })
                .ContinueWith(
                    t =>
                    {
                        try
                        {
                            // Replaces the static field with the returned collection instead of
                            // filling the old one. Readers must re-read the field, as the
                            // suggestion provider does on each query.
                            MarketplaceSearchData = t.Result;
                        }
                        catch (Exception ex)
                        {
                            // Reading t.Result throws when the background build failed. The list
                            // is reset to empty and an error notification is posted with the
                            // exception message.
                            MarketplaceSearchData = new ObservableCollection<ISearchData>();
                            teltaTroApplication.Notifications.AddNotification(new NotificationObject()
                            {
                                AddToList = true, 
                                Type = NotificationType.Error,
                                Message = Properties.Resources.Marketplace_SearchData_Error, 
                                RichTextMessage = ex.Message
                            });
                        }
                        finally
                        {
                            // Cleared in every outcome, so the guard at the top only blocks calls
                            // while a build is actually in flight.
                            _marketPlaceSearchStarted = false;
                        }
                    },
                    TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// For each tab, walks only visible groups. The group caption becomes the path root and the
        /// tab caption the category, and each control goes through DumpIControl. When a group shows
        /// a dialog launcher, the group itself also becomes a searchable entry.
        /// </summary>
        private static void DumpTabs(IList<IRibbonTab> tabs, bool bEnableHighLight, HighLight highLightPopup)
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                var tab = tabs[i];
                string tabName = tab.Name;
                string baseString = tab.Caption;
                var groupCollection = tab.Groups;

                for (int k = 0; k < groupCollection.Count; k++)
                {
                    var ribbonGroup = groupCollection[k];
                    if (ribbonGroup.Visible)
                    {
                        var ctrlCol = ribbonGroup.Controls;
                        for (int l = 0; l < ctrlCol.Count; l++)
                        {
                            DumpIControl(ctrlCol[l], tabName, ribbonGroup.Caption, baseString, null, SearchDataCategory.Ribbon, bEnableHighLight, highLightPopup);
                        }
                        if (ribbonGroup.IsLauncherVisible)
                        {
                            // Launcher caption is "<group> → <launcher text>", lowercased then
                            // title-cased. The tab name goes in Tag and the tab caption becomes
                            // the category.
                            var cCoSearchData = new ControlsSearchData(highLightPopup)
                            {
                                Caption = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(string.Format("{0} {1} {2}", ribbonGroup.Caption, Filler, Properties.Resources.Launcher_Caption).ToLower()),
                                ParentControl = null,
                                Tag = tabName,
                                SearchDataCategory = SearchDataCategory.Ribbon,
                                Category = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(baseString.ToLower())
                            };
                            cCoSearchData.Keywords.Add(Properties.Resources.Launcher_Caption);
                            IRibbonToolTip tt = ribbonGroup.LauncherToolTip;
                            if (tt != null)
                            {
                                cCoSearchData.Description = tt.ToolTipText;
                                // A tooltip overrides the built caption with its description text.
                                // That value may be blank, in which case the check below adds no
                                // caption keyword.
                                cCoSearchData.Caption = tt.ToolTipDescription;
                                if (!string.IsNullOrWhiteSpace(cCoSearchData.Description))
                                {
                                    cCoSearchData.Keywords.Add(cCoSearchData.Description);
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(cCoSearchData.Caption))
                            {
                                cCoSearchData.Keywords.Add(cCoSearchData.Caption);
                            }
                            // Keeps the tooltip's disabled-state hint, or null when there is no
                            // tooltip.
                            cCoSearchData.HowToEnable = tt?.ToolTipDisabledText;
                            // The ribbon group itself is stored as the target control for launcher
                            // entries.
                            cCoSearchData.Control = ribbonGroup;
                            cCoSearchData.Icon = TeltaTroProAddInBase.PathToUri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/LauncherButton.png");
                            RibbonCommands.Add(cCoSearchData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive dispatcher over the control tree. Items that are not IRibbonItem, or are
        /// hidden, are dropped along with all their children. Containers recurse with a longer
        /// path, galleries expand their groups and menu items, and everything else is handed to
        /// DumpICommandControl. The first container met becomes the parent for all of its
        /// descendants, because parent ?? ctrl keeps an existing parent.
        /// </summary>
        private static void DumpIControl(IControl ctrl, string tabName, string baseString, string category, ITeltaTroControl parent, SearchDataCategory searchDataCategory, bool bEnableHighLight, HighLight highLightPopup)
        {
            var mbCtrl = ctrl as IRibbonItem;
            if (mbCtrl == null)
                return;        // Must be control with visibility and caption properties, to avoid contextmenu control etc. 
            if (!mbCtrl.Visible)
                return;             // Must be visible.

            if (ctrl is IControlGroup)
            {
                var caption = mbCtrl.Caption;
                var ctrlCol = (ctrl as IControlGroup).Controls;
                // A context menu item with no children, and that is not a ribbon menu item
                // control, is treated as a command leaf rather than an empty container.
                if (ctrl is IContextMenuMenuItem && !(ctrl is IRibbonMenuItemControl) && ctrlCol.Count == 0)
                {
                    DumpICommandControl(mbCtrl, tabName, baseString, category, parent ?? ctrl as ITeltaTroControl, 
                        searchDataCategory, highLightPopup);
                }
                else
                {
                    // The path grows only by non-blank parts. A blank caption keeps baseString,
                    // and a blank baseString uses the caption alone. Otherwise the result is "base
                    // → caption", e.g. "Clipboard" plus "Paste Options" gives "Clipboard → Paste
                    // Options".
                    DumpITeltaTroControlCollection((ctrl as IControlGroup).Controls, tabName, string.IsNullOrWhiteSpace(caption) ?
                        baseString : string.IsNullOrWhiteSpace(baseString) ?
                        caption : string.Format("{0} {1} {2}", baseString, Filler, caption),
                        category, parent ?? ctrl as ITeltaTroControl, searchDataCategory, bEnableHighLight, highLightPopup);
                }
            }
            else if (ctrl is IRibbonGalleryControl)
            {
                // Gallery groups recurse with the gallery as parent. The gallery's menu items are
                // added directly as commands with the same base path and parent.
                var galleryCtrl = ctrl as IRibbonGalleryControl;
                var galleryGroupCollection = galleryCtrl.Groups;
                for (int m = 0; m < galleryGroupCollection.Count; m++)
                {
                    DumpIControl(galleryGroupCollection[m], tabName, baseString, category, galleryCtrl, searchDataCategory, bEnableHighLight, highLightPopup);
                }
                var commandItemCollection = galleryCtrl.MenuItems;
                for (int m = 0; m < commandItemCollection.Count; m++)
                {
                    DumpICommandControl(commandItemCollection[m], tabName, baseString, category, galleryCtrl, searchDataCategory, highLightPopup);
                }
            }
            else
            {
                DumpICommandControl(mbCtrl, tabName, baseString, category, parent, searchDataCategory, highLightPopup);
            }
        }

        /// <summary>
        /// Turns one visible command control with a non-blank caption into a ControlsSearchData and
        /// adds it to the ribbon or backstage list according to searchDataCategory. Non-command
        /// items and failures add nothing, because any exception drops just that item.
        /// </summary>
        private static void DumpICommandControl(IRibbonItem ribbonItem, string tabName, string baseString, string category, ITeltaTroControl parent, SearchDataCategory searchDataCategory, HighLight highLightPopup)
        {
            var cmdCtrl = ribbonItem as ICommandControl;
            if (cmdCtrl != null)
            {
                if (!ribbonItem.Visible)
                    return;             // Must be visible.
                try
                {
                    // The lowercased caption is used for the table lookup and for title-casing.
                    // Title-casing works on lowercase input, so "PASTE" becomes "Paste".
                    string caption = ribbonItem.Caption?.ToLower();
                    if (!string.IsNullOrWhiteSpace(caption))
                    {
                        // With a path, the caption becomes "Home → Clipboard → Paste" from base
                        // "home → clipboard" and caption "paste". A parent control is kept only
                        // for ribbon entries, and backstage entries get null.
                        var cCoSearchData = new ControlsSearchData(highLightPopup)
                        {
                            Caption = string.IsNullOrWhiteSpace(baseString) ?
                                System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(caption) :
                                System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(
                                    string.Format("{0} {1} {2}", baseString, Filler, caption).ToLower()),
                            ParentControl = searchDataCategory == SearchDataCategory.Ribbon ? parent : null,
                            Tag = tabName,
                            SearchDataCategory = searchDataCategory,
                            Category = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(category.ToLower())
                        };
                        // The keyword order is title-cased caption, then the control's own
                        // comma-separated keywords, then table keywords, then tooltip text. The
                        // suggestion provider matches any of them.
                        cCoSearchData.Keywords.Add(cCoSearchData.Caption);
                        var mbCtrl = ribbonItem as ITeltaTroControl;
                        string encodedkeywords = mbCtrl?.Keywords;
                        if (!string.IsNullOrWhiteSpace(encodedkeywords))
                        {
                            // The control's keyword string is split on commas only, so surrounding
                            // spaces stay part of each keyword.
                            cCoSearchData.Keywords.AddRange(encodedkeywords.Split(new[] { ',' }));
                        }
                        var keywordsFromTable = GetKeywords(caption);
                        if (keywordsFromTable != null)
                        {
                            cCoSearchData.Keywords.AddRange(keywordsFromTable);
                        }

                        var tt = ribbonItem.ToolTip;
                        cCoSearchData.Description = tt?.ToolTipText;
                        if (!string.IsNullOrWhiteSpace(cCoSearchData.Description))
                        {
                            cCoSearchData.Keywords.Add(cCoSearchData.Description);
                        }
                        cCoSearchData.HowToEnable = tt?.ToolTipDisabledText;
                        cCoSearchData.Control = mbCtrl;

                        var iconCtrl = ribbonItem as IImageControl;
                        if (iconCtrl != null)
                        {
                            // If reading SmallIcon throws, the entry is kept without an icon.
                            try
                            {
                                cCoSearchData.Icon = iconCtrl.SmallIcon;
                            }
                            catch
                            {
                                cCoSearchData.Icon = null;
                            }
                        }

                        // Every category other than Ribbon goes to the backstage list.
                        if (searchDataCategory == SearchDataCategory.Ribbon)
                        {
                            RibbonCommands.Add(cCoSearchData);
                        }
                        else
                        {
                            BackstageCommands.Add(cCoSearchData);
                        }

                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Feeds each child of a container back into DumpIControl with the already extended path,
        /// closing the recursion.
        /// </summary>
        private static void DumpITeltaTroControlCollection(ITeltaTroControlCollection collection, string tabName, string baseString, string category, ITeltaTroControl parent, SearchDataCategory searchDataCategory, bool bEnableHighLight, HighLight highLightPopup)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                DumpIControl(collection[i], tabName, baseString, category, parent, searchDataCategory, bEnableHighLight, highLightPopup);
            }
        }
    }
}
