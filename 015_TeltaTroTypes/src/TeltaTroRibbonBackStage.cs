/*
 * Wraps a ribbon's Backstage, together with the ribbon that hosts it, as an IRibbonBackStage
 * object that can be used across application domains. The constructor tags the backstage with the
 * ribbon's name as its namespace, and FullName joins that namespace to the backstage name.
 * Visibility, caption and tooltip go through the ribbon's backstage button and header, while
 * enabled state, key tip and selection act on the Backstage itself. Known tabs are found by fixed
 * item names and returned in new wrapper objects, and the child control collection is created on
 * first use.
 */
using System;
using System.Linq;
using System.Windows;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    using galnebex.Annotations;

    internal class TeltaTroRibbonBackStage : MarshalByRefObject, IRibbonBackStage
    {
        /// <summary>
        /// Both fields are set only in the constructor, which throws on null, so neither is null
        /// afterwards.
        /// </summary>
        [NonSerialized]
        private readonly Backstage _backstage;

        [NonSerialized]
        private readonly Ribbon _ribbon;

        private ITeltaTroControlCollection _controlCollection;

        public TeltaTroRibbonBackStage([NotNull] Backstage backstage, [NotNull] Ribbon ribbon)
        {
            // Both arguments are checked before either field is set; when both are null, the
            // exception names backstage.
            if (backstage != null && ribbon != null)
            {
                _backstage = backstage;
                _ribbon = ribbon;
                // Overwrites any namespace already on the backstage with the ribbon's name.
                _backstage.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, _ribbon.Name);
            }
            else if (backstage == null)
            {
                throw new ArgumentNullException(nameof(backstage));
            }
            else
            {
                throw new ArgumentNullException(nameof(ribbon));
            }
        }

        #region IRibbonBackStage Methods
        public string Name
        {
            get
            {
                return _backstage.Name;
            }
        }

        public string FullName
        {
            get
            {
                // With namespace Main and name Stage this returns Main:Stage; if either is blank,
                // the bare Name comes back.
                string prefix = TeltaTroControlCustomProperties.GetNamespace(_backstage);
                if (!String.IsNullOrWhiteSpace(prefix) && !String.IsNullOrWhiteSpace(this.Name))
                    return prefix + ":" + Name;
                return Name;
            }
        }

        public bool Visible 
        {
            get
            {
                return _ribbon.BackStageButton.Visibility == Visibility.Visible;
            }
            set
            {
                // false collapses the button rather than hiding it, so it gives up its layout
                // space; a read gives true only for Visibility.Visible.
                _ribbon.BackStageButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public string Caption
        {
            get
            {
                // A header that is not a string, such as a WPF element, reads as null.
                return _ribbon.BackStageHeader as string;
            }

            set
            {
                _ribbon.BackStageHeader = value;
            }
        }

        public string KeyTip
        {
            get
            {
                return Ribbon.GetKeyTip(_backstage);
            }

            set
            {
                Ribbon.SetKeyTip(_backstage, value);
            }
        }

        public bool Enabled
        {
            get
            {
                return _backstage.IsEnabled;
            }

            set
            {
                _backstage.IsEnabled = value;
            }
        }

        public IRibbonToolTip ToolTip
        {
            get
            {
                // Reads give null even after a tooltip was set; the setter only passes the value
                // to SetScreenTip on the backstage button.
                return null;
            }

            set
            {
                _ribbon.BackStageButton.SetScreenTip(value);
            }
        }

        public bool IsUserAdded
        {
            get
            {
                return (bool)_backstage.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty);
            }
        }

        public UIntPtr OwnerHandle
        {
            get
            {
                return (UIntPtr)_backstage.GetValue(TeltaTroControlCustomProperties.OwnerHandleProperty);
            }
        }

        public ControlType ControlType
        {
            get
            {
                return ControlType.RibbonBackStage;
            }
        }

        public ITeltaTroControlCollection Controls
        {
            get
            {
                // Created once, so the FullName captured at that moment is kept; the collection
                // gets the backstage items and BackStageSupport.
                return _controlCollection
                    ?? (_controlCollection = new TeltaTroControlCollection(_backstage.Items, this.FullName, typeof(BackStageSupport)));
            }
        }

        /// <summary>
        /// Maps each tab to the fixed Name of its BackstageTabItem; if no tab item carries that
        /// Name, null is returned.
        /// </summary>
        private BackstageTabItem GetBackstageTabInstance(BackStageTabs tab)
        {
            string backStageTabName = "";
            switch (tab)
            {
                case BackStageTabs.About:
                    backStageTabName = "BackStageTabItemAbout";
                    break;
                case BackStageTabs.Resources:
                    backStageTabName = "BackStageTabItemWelcome";
                    break;
                case BackStageTabs.Licenses:
                    backStageTabName = "BackStageTabItemLicense";
                    break;
                case BackStageTabs.Options:
                    backStageTabName = "BackStageTabItemOptions";
                    break;
                case BackStageTabs.CommerceCloudAccountTab:
                    backStageTabName = "LiApiBackStageTabItem";
                    break;
                case BackStageTabs.AddIns:
                    backStageTabName = "BackStageTabItemAddins";
                    break;
            }
            return _backstage.Items.OfType<BackstageTabItem>().FirstOrDefault(x => x.Name == backStageTabName);
        }

        public IBackStageTabItem GetBackStageTab(BackStageTabs tab)
        {
            var stageTab = this.GetBackstageTabInstance(tab);
            // Each call wraps the item in a new TeltaTroBackStageTabItem, so two calls give two
            // distinct objects over the same tab.
            if (stageTab != null)
            {
                return new TeltaTroBackStageTabItem(stageTab);
            }
            return null;
        }

        public IBackStageOptionTab GetBackStageOptionTab()
        {
            var stageTab = this.GetBackstageTabInstance(BackStageTabs.Options);
            if (stageTab != null)
            {
                // Same lookup as GetBackStageTab for Options, but wrapped as an option tab.
                return new TeltaTroBackStageOptionTab(stageTab);
            }
            return null;
        }

        public ITeltaTroControl AddTabContent(string controlName, string controlCaption, BackStageTabs tab, int index)
        {
            // Adds a Button through the tab's control collection; a missing tab gives null instead
            // of an exception.
            return this.GetBackStageTab(tab)?.Controls.Add(controlName, controlCaption, ControlType.Button);
        }

        public int SelectedIndex
        {
            get
            {
                return _backstage.SelectedIndex;
            }

            set
            {
                _backstage.SelectedIndex = value;
            }
        }

        public object SelectedItem
        {
            get
            {
                return _backstage.SelectedItem;
            }
            set
            {
                _backstage.SelectedItem = value;
            }
        }

        public string SelectItemByName
        {
            set
            {
                // Only items that are FrameworkElement are searched; an unknown name leaves the
                // selection unchanged.
                var stageTab = _backstage.Items.OfType<FrameworkElement>().FirstOrDefault(x => x.Name == value);
                if (stageTab != null)
                    _backstage.SelectedItem = stageTab;
            }
        }

        #endregion

        #region Remoting methods
        public void Disconnect()
        {

        }

        public override object InitializeLifetimeService()
        {
            return null; // to never expire
        }
        #endregion
    }
}
