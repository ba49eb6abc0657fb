/*
 * Wraps the application's context menus and mini toolbars in wrapper objects and caches them, so
 * repeated requests get the same wrapper. GetContextMenu creates a WindowContextMenu for an id on
 * first use and stores it in a dictionary. The two mini-toolbar properties cache their wrapper in
 * a field and return null while the application has no toolbar. ResetAllContextMenus only asks the
 * application to initialize its menus again.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    internal class TeltaTroContextMenus : MarshalByRefObject, IContextMenus
    {
        [NonSerialized]
        private readonly ITeltaTroApplication _teltaTroApplication;
        private IMapMiniToolBar _mapMiniToolBar;
        private ILayoutMiniToolBar _layoutMiniToolBar;

        [NonSerialized]
        private readonly Dictionary<ContextMenuId, IContextMenu> _contextMenus = new Dictionary<ContextMenuId, IContextMenu>();

        public TeltaTroContextMenus(ITeltaTroApplication teltaTroApplication)
        {
            _teltaTroApplication = teltaTroApplication;
        }

        public IContextMenu GetContextMenu(ContextMenuId type)
        {
            IContextMenu windowContextMenu;
            if (!_contextMenus.TryGetValue(type, out windowContextMenu))
            {
                // Only the first request for each id reaches the application's menu, and later
                // calls return the stored wrapper.
                windowContextMenu = new WindowContextMenu(_teltaTroApplication.ContextMenus.GetContextMenu(type), type);
                _contextMenus.Add(type, windowContextMenu);
            }
            return windowContextMenu;
        }

        public void ResetAllContextMenus()
        {
            _teltaTroApplication.ContextMenus.InitializeContextMenus();
        }

        /// <summary>
        /// A null application toolbar yields null even if a wrapper was cached before. A toolbar
        /// that is not a MiniToolbar reaches the constructor as null through the as cast.
        /// </summary>
        public IMapMiniToolBar MapMiniToolBar => 
            _teltaTroApplication.ContextMenus.MapMiniToolBar == null 
                ? null 
                : _mapMiniToolBar ??
                  (_mapMiniToolBar = new MapMiniToolBar(_teltaTroApplication.ContextMenus.MapMiniToolBar as MiniToolbar));

        public ILayoutMiniToolBar LayoutMiniToolBar =>
            _teltaTroApplication.ContextMenus.LayoutMiniToolBar == null
                ? null
                : _layoutMiniToolBar ??
                  (_layoutMiniToolBar = new LayoutMiniToolBar(_teltaTroApplication.ContextMenus.LayoutMiniToolBar as MiniToolbar));

        /// <summary>
        /// In .NET remoting a null lease means no expiry, so proxies held in other AppDomains stay
        /// valid.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
