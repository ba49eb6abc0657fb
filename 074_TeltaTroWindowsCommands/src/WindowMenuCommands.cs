/*
 * Defines singleton menu commands for window handling: stepping to the next view of the active
 * feature viewer, cascading, tiling and arranging MDI windows, redrawing the active document form,
 * opening a new map window from mappable tables, and switching tabbed MDI. Each command is built
 * once through its static readonly Instance field, whose private constructor sets the starting
 * enabled or checked state and subscribes to WindowManager or TableManager events. Those handlers
 * recompute the state as document forms, tables, tabbed mode or the active view change. Execute
 * then acts on the application form, the active document form or the tracked view list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Commands
{
    public sealed class NextViewCommand : CommandBase
    {
        /// <summary>
        /// View list of the active feature viewer view, or null when the active view is of another
        /// kind or has none; Execute and the enabled state both follow it.
        /// </summary>
        private TeltaTro.Mapping.FeatureViewerViewList _viewList = null;

        #region constructor
        private NextViewCommand()
        {
            SetUndoStatus(TeltaTro.Windows.Framework.UndoStatus.FullyDisabled);
            // Starts disabled because no view list is tracked until the first
            // ActiveDocumentViewChanged event.
            SetEnabled(false);
            // Each Attach call adds its own subscription, so the constructor's call must be
            // matched by one Detach to stop tracking.
            Attach();
        }
        #endregion

        #region public instance
        public void Attach()
        {
            WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
        }

        public void Detach()
        {
            // A fresh delegate removes the earlier one because delegates compare equal by target
            // and method.
            WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
        }
        #endregion

        #region public override instance
        public override void Execute()
        {
            if(_viewList != null)
            {
                _viewList.NextView();
            }
        }
        #endregion

        #region private instance
        private void WindowManager_ActiveDocumentViewChanged(object o, EventArgs e)
        {
            // Unhook the old list first so its index changes can no longer toggle this command
            // after another view becomes active; the command stays disabled unless the new view
            // supplies a list.
            if (_viewList != null)
            {
                _viewList.CurrentIndexChanged -= new EventHandler(ViewList_CurrentIndexChanged);
                _viewList = null;
                SetEnabled(false);
            }

            // The as cast gives null for views that are not feature viewers, leaving the command
            // disabled.
            TeltaTro.Windows.Application.IFeatureViewerDocumentView documentView = WindowManager.ActiveDocumentView as TeltaTro.Windows.Application.IFeatureViewerDocumentView;
            if(documentView != null)
            {
                _viewList = documentView.ViewList;
                if(_viewList != null)
                {
                    _viewList.CurrentIndexChanged += new EventHandler(ViewList_CurrentIndexChanged);
                    // Set the state now, since CurrentIndexChanged reports only later moves.
                    this.SetEnabled(_viewList.HasNextView);
                }
            }
        }

        private void ViewList_CurrentIndexChanged(object o, EventArgs e)
        {
            TeltaTro.Mapping.FeatureViewerViewList viewList = o as TeltaTro.Mapping.FeatureViewerViewList;
            // Events from any list other than the tracked one are ignored, so a stale sender
            // cannot change the enabled state.
            if(viewList != null && object.ReferenceEquals(viewList, _viewList))
            {
                SetEnabled(_viewList.HasNextView);
            }
        }
        #endregion

        #region public static
        public static readonly NextViewCommand Instance = new NextViewCommand();
        #endregion
    }

    /// <summary>
    /// Shared enabling rule for the MDI layout commands: enabled only when tabbed MDI is off and at
    /// least one document form exists, so tabbed mode with three forms open gives disabled.
    /// </summary>
    abstract public class WindowCommandBase : CommandBase
    {
        /// <summary>
        /// The passed value holds until the first CountChanged or TabbedMdiChanged event; each
        /// subclass passes false.
        /// </summary>
        protected WindowCommandBase(bool enabled)
        {
            SetEnabled(enabled);
            WindowManager.DocumentForms.CountChanged += new EventHandler(WindowManager_DocumentFormCountChanged);
            WindowManager.TabbedMdiChanged += new EventHandler(WindowManager_TabbedMdiChanged);
        }

        private void WindowManager_DocumentFormCountChanged(Object sender, EventArgs e)
        {
            SetEnabled(!WindowManager.TabbedMdi && WindowManager.DocumentForms.Count > 0);
        }

        private void WindowManager_TabbedMdiChanged(Object sender, EventArgs e)
        {
            // A tabbed-mode switch reapplies the same rule as a change in form count.
            WindowManager_DocumentFormCountChanged(sender, e);
        }

    }
    public sealed class WindowCascadeCommand : WindowCommandBase
    {
        #region constructor
        private WindowCascadeCommand() : base(false)
        {
        }
        #endregion

        #region public instance
        public override void Execute()
        {
            // LayoutMdi arranges the MDI child windows of the application form.
            WindowsApplication.ApplicationForm.LayoutMdi(MdiLayout.Cascade);
        }
        #endregion public instance

        #region public static
        public static readonly WindowCascadeCommand Instance = new WindowCascadeCommand();
        #endregion
    }

    public sealed class WindowTileHCommand : WindowCommandBase
    {
        #region constructor
        private WindowTileHCommand() : base(false)
        {
        }
        #endregion

        #region public instance
        public override void Execute()
        {
            WindowsApplication.ApplicationForm.LayoutMdi(MdiLayout.TileHorizontal);
        }
        #endregion public instance

        #region public static
        public static readonly WindowTileHCommand Instance = new WindowTileHCommand();
        #endregion
    }

    public sealed class WindowTileVCommand : WindowCommandBase
    {
        #region constructor
        private WindowTileVCommand() : base(false)
        {
        }
        #endregion

        #region public instance
        public override void Execute()
        {
            WindowsApplication.ApplicationForm.LayoutMdi(MdiLayout.TileVertical);
        }
        #endregion public instance

        #region public static
        public static readonly WindowTileVCommand Instance = new WindowTileVCommand();
        #endregion
    }

    public sealed class WindowArrangeIconsCommand : WindowCommandBase
    {
        #region constructor
        private WindowArrangeIconsCommand() : base(false)
        {
        }
        #endregion

        #region public instance
        public override void Execute()
        {
            WindowsApplication.ApplicationForm.LayoutMdi(MdiLayout.ArrangeIcons);
        }
        #endregion public instance

        #region public static
        public static readonly WindowArrangeIconsCommand Instance = new WindowArrangeIconsCommand();
        #endregion
    }

    public sealed class WindowRedrawCommand : CommandBase
    {
        #region constructor
        /// <summary>
        /// Starts disabled; unlike the layout commands, enabling depends only on the document form
        /// count and not on tabbed mode.
        /// </summary>
        private WindowRedrawCommand() : base(false)
        {
            WindowManager.DocumentForms.CountChanged += new EventHandler(WindowManager_DocumentFormCountChanged);
        }
        #endregion

        #region public instance
        public override void Execute()
        {
            TeltaTro.Windows.Framework.IDocumentForm activeForm = WindowManager.ActiveDocumentForm;
            // With no active document form the command does nothing.
            if (activeForm != null)
                activeForm.Redraw();
        }
        #endregion public instance

        #region private instance
        private void WindowManager_DocumentFormCountChanged(Object sender, EventArgs e)
        {
            SetEnabled(WindowManager.DocumentForms.Count > 0);
        }
        #endregion

        #region public static
        public static readonly WindowRedrawCommand Instance = new WindowRedrawCommand();
        #endregion
    }

    public sealed class NewMapWindowCommand : CommandBase
    {
        #region constructor
        private NewMapWindowCommand()
            : base(false)
        {
            TableManager.TableCountChanged += new EventHandler(TableManager_TableCountChanged);
        }
        #endregion

        #region public instance
        public override void Execute()
        {
            // Only mappable tables are counted; with none, Execute does nothing.
            int tableCount = TableManager.MappableTableCount;
            if (tableCount > 0)
            {
                UITable[] tables = TableManager.MappableTableList;
                // Plain Table objects are gathered to feed the selection dialog.
                Table[] tableArray = new Table[tables.Length];
                for (int i = 0; i < tables.Length; i++)
                {
                    tableArray[i] = tables[i].Table;
                }
                // With exactly one mappable table the dialog is skipped and that table is mapped
                // directly; with two or more the user picks, and any result other than OK leaves
                // without creating a map.
                if (tableCount > 1)
                {
                    NewMapDlg dlg = new NewMapDlg(tableArray);
                    dlg.AllowEmptyMap = false;
                    if (dlg.ShowDialog(WindowsApplication.ApplicationForm) != DialogResult.OK)
                        return;
                    // The user's selection replaces the full list, each chosen table wrapped in a
                    // new UITable.
                    tables = new UITable[dlg.SelectedTables.Length];
                    for (int i = 0; i < dlg.SelectedTables.Length; i++)
                    {
                        tables[i] = new UITable(dlg.SelectedTables[i]);
                    }
                    dlg.Dispose();
                }
                // The map starts at 300 by 300; the form applies the preferred resize method after
                // it is created.
                Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
                for (int i = 0; i < tables.Length; i++)
                {
                    FeatureLayer layer = null;
                    // A table whose FeatureLayer constructor throws ArgumentException is skipped,
                    // so choosing three tables where one fails gives a map with two layers.
                    try
                    {
                        layer = new FeatureLayer(tables[i].Table);
                    }
                    catch (System.ArgumentException)
                    {
                    }
                    if (layer != null)
                    {
                        map.Layers.Append(layer);
                    }
                }

                TeltaTro.Windows.Forms.MapForm form = new TeltaTro.Windows.Forms.MapForm(map);
                // The form is registered with WindowManager before its resize method is set and it
                // is shown.
                WindowManager.RegisterDocumentForm(form);
                // The resize method comes from the application preferences.
                form.MapControl.Map.ResizeMethod = TeltaTro.Windows.Application.Application.GetApplication().PreferencesReader.MapResizeMethod;
                form.Show();
            }
        }
        #endregion public instance

        #region private instance
        private void TableManager_TableCountChanged(Object sender, EventArgs e)
        {
            // Enabled whenever at least one mappable table exists.
            SetEnabled(TableManager.MappableTableCount > 0);
        }
        #endregion

        #region public static
        public static readonly NewMapWindowCommand Instance = new NewMapWindowCommand();
        #endregion
    }

    public sealed class TabbedMdiCommand : TeltaTro.Windows.CheckCommandBase
    {
        #region constructor
        private TabbedMdiCommand()
        {
            SetEnabled(true);
            // The check mark starts out matching the current tabbed mode.
            SetChecked(WindowManager.TabbedMdi);
            WindowManager.TabbedMdiChanged += new EventHandler(WindowManager_TabbedMdiChanged);
        }
        #endregion


        #region public instance
        public override void Execute()
        {
            // Execute only flips the mode; the check mark and saved preference are updated by the
            // TabbedMdiChanged handler.
            WindowManager.TabbedMdi = !Checked;
        }
        #endregion

        #region private instance
        private void WindowManager_TabbedMdiChanged(Object sender, EventArgs e)
        {
            SetChecked(WindowManager.TabbedMdi);
            TeltaTro.Windows.Application.Application app = TeltaTro.Windows.Application.Application.GetApplication() as TeltaTro.Windows.Application.Application;
            // Every change of tabbed mode, from this command or elsewhere, is written to the
            // preferences.
            app.PreferencesWriter.TabbedMDI = WindowManager.TabbedMdi;
        }
        #endregion

        #region public static
        public static readonly TabbedMdiCommand Instance = new TabbedMdiCommand();
        #endregion
    }
}
