/*
 * Contract for building and querying the application's menus and toolbars: it holds the small and
 * large image lists, the host form, the display style and the categories, exposes the main menu
 * bar, adds bars, menus, popup menus and items, and finds menus by id or name and items by tool
 * name.
 */
using System.Collections;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace TeltaTro.Windows.Framework {
    public interface IMenuManager {
        
        bool AllowDocumentFormMenuPosition {get; set;}
        int DocumentFormMenuPosition { get; set; }
        ImageList ImageList {get; set;}
        ImageList LargeImageList { get; set; }
        Bar MainMenuBar {get;}
        Form Form {get; set;}
        DisplayStyle Style {get; set; }
        ArrayList Categories {get; }

        void AddBar(Bar bar);
        void AddMenu(Menu menu);
        void AddPopupMenu(PopupMenu menu);
        void AddItem(MenuItem item);
        MenuItem GetToolItem(string toolName);
        void SelectItem(object item);
        void UnCheckItemsByGroup(int groupNumber);
        Menu GetMenuById(string menuId);
        Menu GetMenu(string name);
        PopupMenu GetPopupMenuById(string menuId);
    }

}
