namespace TeltaTro.StringResources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string S_MI_DLG_32674 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32674", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32675 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32675", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32676 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32676", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32677 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32677", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32678 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32678", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32679 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32679", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32680 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32680", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32681 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32681", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32682 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32682", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32683 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32683", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32684 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32684", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32685 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32685", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32686 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32686", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32687 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32687", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32688 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32688", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32689 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32689", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32690 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32690", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32691 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32691", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32692 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32692", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32693 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32693", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32694 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32694", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32695 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32695", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32696 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32696", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32697 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32697", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32698 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32698", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32699 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32699", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32700 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32700", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32701 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32701", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32702 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32702", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32703 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32703", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32704 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32704", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32705 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32705", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32706 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32706", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32707 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32707", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32708 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32708", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32709 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32709", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32710 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32710", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32711 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32711", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32712 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32712", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32713 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32713", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32714 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32714", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32715 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32715", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32716 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32716", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32717 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32717", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32718 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32718", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32719 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32719", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32720 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32720", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32721 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32721", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32722 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32722", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32723 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32723", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32724 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32724", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32725 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32725", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32726 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32726", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32727 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32727", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32728 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32728", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32729 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32729", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32730 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32730", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32731 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32731", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32732 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32732", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32733 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32733", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32734 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32734", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32735 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32735", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32736 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32736", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32737 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32737", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32738 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32738", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32739 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32739", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32740 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32740", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32741 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32741", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32742 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32742", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32743 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32743", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32744 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32744", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32745 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32745", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32746 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32746", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32747 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32747", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32748 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32748", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32749 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32749", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32750 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32750", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32751 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32751", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32752 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32752", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32753 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32753", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32754 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32754", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32755 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32755", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32756 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32756", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32757 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32757", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32758 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32758", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32759 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32759", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32760 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32760", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32761 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32761", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32762 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32762", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32763 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32763", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32764 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32764", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32765 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32765", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32766 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32766", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32767 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32767", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32768 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32768", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32769 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32769", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32770 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32770", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32771 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32771", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32772 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32772", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32773 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32773", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32774 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32774", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32775 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32775", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32776 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32776", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32777 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32777", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32778 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32778", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32779 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32779", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32780 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32780", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32781 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32781", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32782 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32782", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32783 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32783", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32784 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32784", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32785 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32785", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32786 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32786", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32787 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32787", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32788 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32788", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32789 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32789", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32790 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32790", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32791 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32791", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32792 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32792", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32793 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32793", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32794 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32794", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32795 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32795", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32796 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32796", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32797 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32797", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32798 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32798", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32799 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32799", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32800 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32800", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32801 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32801", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32802 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32802", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32803 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32803", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32804 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32804", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32805 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32805", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32806 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32806", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32807 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32807", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32808 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32808", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32809 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32809", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32810 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32810", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32811 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32811", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32812 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32812", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32813 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32813", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32814 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32814", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32815 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32815", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32816 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32816", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32817 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32817", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32818 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32818", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32819 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32819", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32820 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32820", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32821 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32821", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32822 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32822", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32823 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32823", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32824 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32824", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32825 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32825", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32826 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32826", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32827 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32827", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32828 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32828", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32829 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32829", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32830 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32830", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32831 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32831", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32832 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32832", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32833 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32833", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32834 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32834", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32835 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32835", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32836 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32836", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32837 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32837", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32838 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32838", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32839 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32839", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32840 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32840", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32841 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32841", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32842 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32842", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32843 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32843", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32844 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32844", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32845 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32845", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32846 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32846", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32847 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32847", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32848 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32848", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32849 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32849", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32850 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32850", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32851 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32851", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32852 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32852", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32853 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32853", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32854 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32854", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32855 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32855", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32856 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32856", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32857 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32857", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32858 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32858", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32859 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32859", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32860 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32860", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32861 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32861", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32862 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32862", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32863 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32863", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32864 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32864", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32865 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32865", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32866 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32866", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32867 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32867", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32868 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32868", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32869 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32869", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32870 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32870", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32871 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32871", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32872 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32872", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32873 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32873", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32874 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32874", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32875 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32875", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32876 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32876", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32877 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32877", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32878 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32878", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32879 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32879", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32880 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32880", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32881 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32881", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32882 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32882", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32883 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32883", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32884 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32884", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32885 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32885", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32886 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32886", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32887 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32887", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32888 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32888", resourceCulture);
            }
        }
    }
}
