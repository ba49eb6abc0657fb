namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_31599 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31599", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31600 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31600", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31601 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31601", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31602 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31602", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31603 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31603", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31604 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31604", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31605 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31605", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31606 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31606", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31607 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31607", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31608 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31608", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31609 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31609", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31610 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31610", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31611 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31611", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31612 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31612", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31613 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31613", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31614 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31614", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31615 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31615", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31616 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31616", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31617 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31617", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31618 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31618", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31619 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31619", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31620 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31620", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31621 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31621", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31622 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31622", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31623 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31623", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31624 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31624", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31625 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31625", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31626 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31626", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31627 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31627", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31628 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31628", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31629 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31629", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31630 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31630", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31631 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31631", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31632 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31632", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31633 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31633", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31634 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31634", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31635 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31635", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31636 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31636", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31637 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31637", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31638 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31638", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31639 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31639", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31640 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31640", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31641 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31641", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31642 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31642", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31643 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31643", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31644 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31644", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31645 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31645", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31646 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31646", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31647 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31647", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31648 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31648", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31649 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31649", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31650 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31650", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31651 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31651", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31652 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31652", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31653 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31653", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31654 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31654", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31655 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31655", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31656 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31656", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31657 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31657", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31658 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31658", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31659 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31659", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31660 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31660", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31661 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31661", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31662 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31662", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31663 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31663", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31664 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31664", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31665 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31665", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31666 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31666", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31667 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31667", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31668 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31668", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31669 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31669", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31670 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31670", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31671 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31671", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31672 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31672", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31673 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31673", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31674 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31674", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31675 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31675", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31676 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31676", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31677 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31677", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31678 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31678", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31679 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31679", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31680 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31680", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31681 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31681", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31682 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31682", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31683 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31683", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31684 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31684", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31685 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31685", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31686 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31686", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31687 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31687", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31688 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31688", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31689 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31689", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31690 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31690", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31691 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31691", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31692 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31692", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31693 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31693", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31694 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31694", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31695 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31695", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31696 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31696", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31697 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31697", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31698 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31698", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31699 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31699", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31700 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31700", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31701 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31701", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31702 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31702", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31703 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31703", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31704 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31704", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31705 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31705", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31706 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31706", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31707 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31707", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31708 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31708", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31709 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31709", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31710 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31710", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31711 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31711", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31712 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31712", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31713 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31713", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31714 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31714", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31715 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31715", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31716 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31716", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31717 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31717", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31718 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31718", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31719 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31719", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31720 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31720", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31721 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31721", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31722 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31722", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31723 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31723", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31724 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31724", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31725 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31725", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31726 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31726", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31727 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31727", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31728 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31728", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31729 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31729", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31730 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31730", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31731 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31731", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31732 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31732", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31733 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31733", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31734 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31734", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31735 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31735", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31736 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31736", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31737 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31737", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31738 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31738", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31739 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31739", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31740 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31740", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31741 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31741", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31742 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31742", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31743 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31743", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31744 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31744", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31745 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31745", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31746 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31746", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31747 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31747", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31748 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31748", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31749 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31749", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31750 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31750", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31751 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31751", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31752 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31752", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31753 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31753", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31754 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31754", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31755 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31755", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31756 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31756", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31757 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31757", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31758 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31758", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31759 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31759", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31760 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31760", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31761 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31761", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31762 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31762", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31763 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31763", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31764 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31764", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31765 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31765", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31766 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31766", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31767 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31767", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31768 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31768", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31769 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31769", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31770 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31770", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31771 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31771", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31772 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31772", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31773 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31773", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31774 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31774", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31775 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31775", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31776 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31776", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31777 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31777", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31778 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31778", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31779 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31779", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31780 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31780", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31781 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31781", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31782 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31782", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31783 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31783", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31784 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31784", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31785 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31785", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31786 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31786", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31787 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31787", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31788 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31788", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31789 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31789", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31790 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31790", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31791 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31791", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31792 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31792", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31793 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31793", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31794 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31794", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31795 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31795", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31796 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31796", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31797 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31797", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31798 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31798", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31799 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31799", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31800 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31800", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31801 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31801", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31802 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31802", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31803 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31803", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31804 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31804", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31805 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31805", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31806 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31806", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31807 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31807", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31808 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31808", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31809 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31809", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31810 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31810", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31811 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31811", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31812 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31812", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31813 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31813", resourceCulture);
            }
        }
    }
}
