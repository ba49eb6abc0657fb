using TeltaTro.Types;
using System;
using System.Windows;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    /// <summary>
    /// Add-in entry point. It collapses the built-in pack button and inserts its own button at the
    /// same index in the same drop-down. Unload removes that button and makes the built-in one
    /// visible again.
    /// </summary>
    public class AdvancedPackTable : AdvancedPackTableBase
    {      
        private const string TableTabName = "TabTable";
        private const string TabGroupName = "TableMaintenance";
        private const string TableDropDownName = "TableMaintenanceButton";
        private const string TableDropDownMenuGroupName = "TableSplitButtonDropDownMenuGroup";
        private const string AdvancedTableButtonName = "AdvancedPackTable";
        /// <summary>
        /// Help topic passed to OpenHelp when help is executed on the inserted button.
        /// </summary>
        private const int ContextHelpIdentifier = 101000;

        private IRibbonButtonControl _packTableRibbonButton;

        /// <summary>
        /// Last mode confirmed with OK in the dialog. It is shared across dialog instances so the
        /// next dialog opens with it preselected, and it stays null until the first OK.
        /// </summary>
        public static ModeOption PackMode;

        //Called when the add-in is loaded
        public override void Initialize(ITeltaTroPro app, string addInName)
        {
            // The base call must come first because it sets TeltaTroApplication and TeltaTroEvent,
            // which the next two lines use.
            base.Initialize(app, addInName);

            TeltaTroEvent.HelpExecuted += TeltaTroEvent_HelpExecuted;
            AddCommandToRibbon();
        }

        //Called when Teltatro Pro is exiting or if user unloads the add-in
        public override void Unload()
        {
            //Get Our Pack Item Ribbon Drop Down
            IRibbonDropDownControl packRibbonMenu = GetMiProPackRibbonDropDownMenuGroup();
            // When the ribbon path can't be resolved there is nothing to remove or restore.
            if (packRibbonMenu != null)
            {
                //Remove Advanced pack button from the ribbon
                packRibbonMenu.Controls.Remove(_packTableRibbonButton);
                //set pack button back to visible
                int packButtonIndex;
                var packButtonControl = GetMiProPackButtonControl(out packButtonIndex);
                if (packButtonControl != null)
                { 
                    packButtonControl.Visibility = Visibility.Visible;
                }
            }
            // Mirrors the subscription made in Initialize.
            TeltaTroEvent.HelpExecuted -= TeltaTroEvent_HelpExecuted;
            base.Unload();
        }

        /// <summary>
        /// Help requests arrive for any control. Only the one whose ControlId matches the inserted
        /// button opens this add-in's topic.
        /// </summary>
        private void TeltaTroEvent_HelpExecuted(object sender, ITeltaTroControl e)
        {
            //Verify The Help Control Is The Right One 
            if (e != null && _packTableRibbonButton != null && ( e.ControlId == _packTableRibbonButton.ControlId))
            {
                TeltaTroApplication.OpenHelp(ContextHelpIdentifier);
            }
        }

        /// <summary>
        /// Gets the TeltaTro Pro pack table button and its index in the drop down menu.
        /// </summary>
        private IRibbonButtonControl GetMiProPackButtonControl(out int packButtonIndex)
        {
            //Get Our Pack Item Ribbon Drop Down
            IRibbonDropDownControl packRibbonMenu = GetMiProPackRibbonDropDownMenuGroup();
            if (packRibbonMenu != null)
            { 
                //Get Pack Button Control
                int controlIndex = 0;
                // The index counts every control in the group, so inserting at it puts the new
                // button exactly where the built-in one sits.
                foreach (var TeltaTroControl in packRibbonMenu.Controls)
                {
                    if (TeltaTroControl.Name == "TablePackButton") // Table Pack Button
                    {
                        packButtonIndex = controlIndex;
                        return TeltaTroControl as IRibbonButtonControl;
                    }                        
                    controlIndex++;
                }               
            }
            // The caller treats -1 together with null as "not found".
            packButtonIndex = -1;
            return null;
        }

        private IRibbonDropDownControl GetMiProPackRibbonDropDownMenuGroup()
        {
            // Resolves tab, group, split button and its menu group by name. Each ?. stops the
            // chain when a level returns null.
            return (TeltaTroApplication.Ribbon.Tabs[TableTabName]?.Groups[TabGroupName]?.Controls[TableDropDownName] as IRibbonDropDownControl)?.Controls[TableDropDownMenuGroupName] as IRibbonDropDownControl;
        }

        /// <summary>
        /// Adds the Pack Table With Advanced Options command to the TeltaTro Pro ribbon.
        /// </summary>
        private void AddCommandToRibbon()
        {
            //Get Our Pack Item Ribbon Drop Down
            IRibbonDropDownControl packRibbonMenu = GetMiProPackRibbonDropDownMenuGroup();                
            if (packRibbonMenu != null)
            {
                //Create and Replace Pack Button
                int packButtonIndex;
                var packButtonControl = GetMiProPackButtonControl(out packButtonIndex);
                // Nothing is added unless the built-in button was found, so the custom button only
                // ever takes its place.
                if (packButtonControl != null && packButtonIndex != -1)
                { 
                    //Collapse The Old Pack Button
                    packButtonControl.Visibility = Visibility.Collapsed;

                    //Create A New Button Control In It's Place
                    _packTableRibbonButton = packRibbonMenu.Controls.Insert(packButtonIndex, AdvancedTableButtonName, Properties.Resource.Command_AdvancedPackTable_Label, ControlType.Button) as IRibbonButtonControl;
                    // Styling, command and icons are set only when Insert produced a button
                    // control.
                    if (_packTableRibbonButton != null)
                    {
                        _packTableRibbonButton.IsLarge = true;
                        _packTableRibbonButton.KeyTip = Properties.Resource.Command_AdvancedPackTable_KeyTip;
                        _packTableRibbonButton.ToolTip = new TeltaTroRibbonToolTip
                        {
                            ToolTipDescription = Properties.Resource.Command_AdvancedPackTable_Tooltip_Description,
                            ToolTipText = Properties.Resource.Command_AdvancedPackTable_Tooltip_Text,
                            ToolTipDisabledText = Properties.Resource.Command_AdvancedPackTable_Tooltip_DisabledText,
                            ShowOnDisabled = true,
                            HorizontalOffSet = 30,
                            VerticalOffSet = -5
                        };

                        //Set the comand
                        _packTableRibbonButton.Command = CommandAdapters.ViewToContractAdapter(new AdvancedPackTableCommand(TeltaTroApplication));

                        //Set the Uri
                        _packTableRibbonButton.SmallIcon = PathToUri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/advancedPack_16x16.png");
                        _packTableRibbonButton.LargeIcon = PathToUri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/advancedPack_32x32.png");
                    }
                }
            }
        }

        /// <summary>
        /// Advanced Pack Command
        /// </summary>
        public void AdvancedPackCommand()
        {
            // Runs the same command as the ribbon button, but without consulting CanExecute.
            // Errors are shown in a message box instead of being propagated.
            try
            {
                AdvancedPackTableCommand autoLabelTableCommand = new AdvancedPackTableCommand(TeltaTroApplication);
                autoLabelTableCommand?.Execute(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        ///Converts given file name to Uri
        /// </summary>
        /// <param name="uri">file name</param>
        /// <returns>Uri</returns>
        private static Uri PathToUri(string uri)
        {
            try
            {
                // "pack" URIs parse only because the base Initialize registered that scheme. Any
                // parse failure gives a null icon instead of an exception.
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a message that is stored in the resource file
        /// </summary>
        /// <param name="stringDefine"></param>
        /// <returns></returns>
        public static string GetMbResString(string stringDefine)
        {
            // Looks up keys with the "MB_" prefix, e.g. "IDS_ADDIN_NAME" reads
            // "MB_IDS_ADDIN_NAME". A missing key gives an empty string, never null.
            string key = "MB_" + stringDefine;
            // ReSharper disable once AssignNullToNotNullAttribute
            return Properties.Resource.ResourceManager.GetString(key) ?? String.Empty;
        }

    }
}
