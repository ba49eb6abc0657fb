/*
 * Defines the kinds of control used across these types, each with an explicit number from 1 to 34.
 * Most members carry a ControlTypeAttribute that pairs a host control type from Syncfusion or WPF
 * with the TeltaTro wrapper type for it. Some members also carry a StatusBarSupport,
 * ContextMenuSupport or BackStageSupport marker. Creating methods in the control collection
 * interfaces use Button as their default kind, and controls report their kind through a
 * ControlType property.
 */
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
    /// <summary>
    /// The values start at 1, so default(ControlType), which is 0, matches no named member. A zero
    /// value therefore needs handling wherever a stored or cast number is read back.
    /// </summary>
    public enum ControlType
    {
        /// <summary>
        /// StatusBarSupport appears on eight members: Button, ToolButton, RibbonMenuItem,
        /// CustomControl, TextBlock, Image, StackPanel and WrapPanel.
        /// </summary>
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(RibbonButton), typeof(TeltaTroRibbonButton))]
        Button = 1,
        /// <summary>
        /// ToolButton shares the RibbonButton host type with Button, so only the wrapper type tells
        /// the two apart.
        /// </summary>
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(RibbonButton), typeof(TeltaTroRibbonToolButton))]
        ToolButton = 2,
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(RibbonMenuItem), typeof(TeltaTroRibbonMenuItem))]
        RibbonMenuItem = 3,
        [ControlTypeAttribute(typeof(ButtonPanel), typeof(TeltaTroRibbonButtonPanel))]
        RibbonButtonPanel = 4,
        /// <summary>
        /// Several separator members share the TeltaTroSeperator wrapper and differ only in the host
        /// separator type.
        /// </summary>
        [ControlTypeAttribute(typeof(RibbonSeparator), typeof(TeltaTroSeperator))]
        RibbonSeparator = 5,
        /// <summary>
        /// ContextMenuSupport marks only this member and ContextMenuSeparator, and both use plain
        /// WPF host types rather than ribbon ones.
        /// </summary>
        [ContextMenuSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.MenuItem), typeof(TeltaTroContextMenuItem))]
        ContextMenuItem = 6,
        [ContextMenuSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.Separator), typeof(TeltaTroSeperator))]
        ContextMenuSeparator = 7,
        [ControlTypeAttribute(typeof(MenuItemSeparator), typeof(TeltaTroSeperator))]
        MenuItemSeparator = 8,
        [ControlTypeAttribute(typeof(DropDownButton), typeof(TeltaTroDropDownButton))]
        DropDownButton = 9,
        [ControlTypeAttribute(typeof(SplitButton), typeof(TeltaTroSplitButton))]
        SplitButton = 10,
        [ControlTypeAttribute(typeof(DropDownMenuGroup), typeof(TeltaTroDropDownMenuGroup))]
        DropDownMenuGroup = 11,
        [ControlTypeAttribute(typeof(RibbonGallery), typeof(TeltaTroRibbonGalleryControl))]
        GalleryControl = 12,
        [ControlTypeAttribute(typeof(RibbonGalleryItem), typeof(TeltaTroRibbonGalleryItem))]
        GalleryItem = 13,
        [ControlTypeAttribute(typeof(RibbonGalleryGroup), typeof(TeltaTroRibbonGalleryGroup))]
        GalleryGroup = 14,
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(CustomControlContainer), typeof(TeltaTroRibbonCustomControl))]
        CustomControl = 15,
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.TextBlock), typeof(TeltaTroTextBlock))]
        TextBlock = 16,
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.Image), typeof(TeltaTroImageControl))]
        Image = 17,
        /// <summary>
        /// BackStageSupport marks the four members numbered 18 through 21.
        /// </summary>
        [BackStageSupport]
        [ControlTypeAttribute(typeof(BackstageTabItem), typeof(TeltaTroBackStageTabItem))]
        BackStageTabItem = 18,
        [BackStageSupport]
        [ControlTypeAttribute(typeof(BackStageCommandButton), typeof(TeltaTroBackStageButton))]
        BackStageButton = 19,
        /// <summary>
        /// This member and StackPanel (22) both use the WPF StackPanel host type, so a host type
        /// alone cannot identify a member.
        /// </summary>
        [BackStageSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.StackPanel),typeof(TeltaTroBackStageTabSection))]
        BackStageTabSection = 20,
        [BackStageSupport]
        [ControlTypeAttribute(typeof(BackStageSeparator), typeof(TeltaTroSeperator))]
        BackStageSeparator = 21,
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.StackPanel), typeof(TeltaTroStackPanel))]
        StackPanel = 22,
        [ControlTypeAttribute(typeof(RibbonCheckBox), typeof(TeltaTroRibbonCheckBox))]
        CheckBox=23,
        [ControlTypeAttribute(typeof(RibbonRadioButton), typeof(TeltaTroRibbonRadioButton))]
        RadioButton=24,
        [StatusBarSupport]
        [ControlTypeAttribute(typeof(System.Windows.Controls.WrapPanel), typeof(TeltaTroWrapPanel))]
        WrapPanel=25,
        [ControlTypeAttribute(typeof(RibbonMenuGroup), typeof(TeltaTroRibbonMenuGroup))]
        RibbonMenuGroup=26,
        /// <summary>
        /// Unknown carries no attributes at all, so it has neither a host nor a wrapper type,
        /// unlike the other members.
        /// </summary>
        Unknown = 27,
        /// <summary>
        /// None of the members from 28 to 34 carries a support marker.
        /// </summary>
        [ControlTypeAttribute(typeof(ContextTabGroup), typeof(TeltaTroRibbonContextualTabGroup))]
        ContextualTabGroup=28,
        [ControlTypeAttribute(typeof(Ribbon), typeof(TeltaTroRibbon))]
        Ribbon=29,
        [ControlTypeAttribute(typeof(RibbonTab), typeof(TeltaTroRibbonTab))]
        RibbonTab=30,
        /// <summary>
        /// The host type here is RibbonBar and the wrapper is TeltaTroRibbonControlGroup, so a
        /// member's name does not always match its host name.
        /// </summary>
        [ControlTypeAttribute(typeof(RibbonBar), typeof(TeltaTroRibbonControlGroup))]
        RibbonGroup=31,
        [ControlTypeAttribute(typeof(Backstage), typeof(TeltaTroRibbonBackStage))]
        RibbonBackStage=32,
        [ControlTypeAttribute(typeof(RibbonStatusBar), typeof(TeltaTroStatusBar))]
        StatusBar=33,
        [ControlTypeAttribute(typeof(System.Windows.Controls.Grid), typeof(TeltaTroGrid))]
        Grid = 34
    }
}
