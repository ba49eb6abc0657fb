namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_33749 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33749", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33750 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33750", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33751 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33751", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33752 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33752", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33753 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33753", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33754 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33754", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33755 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33755", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33756 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33756", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33757 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33757", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33758 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33758", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33759 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33759", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33760 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33760", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33761 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33761", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33762 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33762", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33763 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33763", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33764 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33764", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33765 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33765", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33766 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33766", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33767 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33767", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33768 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33768", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33769 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33769", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33770 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33770", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33771 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33771", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33772 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33772", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33773 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33773", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33774 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33774", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33775 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33775", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33776 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33776", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33777 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33777", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33778 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33778", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33779 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33779", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33780 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33780", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33781 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33781", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33782 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33782", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33783 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33783", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33784 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33784", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33785 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33785", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33786 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33786", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33787 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33787", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33788 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33788", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33789 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33789", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33790 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33790", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33791 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33791", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33792 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33792", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33793 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33793", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33794 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33794", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33795 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33795", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33796 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33796", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33797 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33797", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33798 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33798", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33799 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33799", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33800 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33800", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33801 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33801", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33802 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33802", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33803 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33803", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33804 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33804", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33805 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33805", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33806 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33806", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33807 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33807", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33808 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33808", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33809 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33809", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33810 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33810", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33811 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33811", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33812 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33812", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33813 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33813", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33814 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33814", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33815 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33815", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33816 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33816", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33817 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33817", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33818 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33818", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33819 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33819", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33820 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33820", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33821 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33821", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33822 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33822", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33823 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33823", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33824 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33824", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33825 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33825", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33826 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33826", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33827 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33827", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33828 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33828", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33829 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33829", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33830 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33830", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33831 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33831", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33832 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33832", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33833 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33833", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33834 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33834", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33835 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33835", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33836 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33836", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33837 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33837", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33838 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33838", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33839 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33839", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33840 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33840", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33841 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33841", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33842 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33842", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33843 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33843", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33844 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33844", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33845 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33845", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33846 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33846", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33847 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33847", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33848 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33848", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33849 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33849", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33850 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33850", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33851 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33851", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33852 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33852", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33853 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33853", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33854 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33854", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33855 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33855", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33856 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33856", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33857 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33857", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33858 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33858", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33859 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33859", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33860 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33860", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33861 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33861", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33862 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33862", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33863 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33863", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33864 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33864", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33865 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33865", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33866 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33866", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33867 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33867", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33868 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33868", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33869 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33869", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33870 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33870", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33871 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33871", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33872 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33872", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33873 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33873", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33874 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33874", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33875 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33875", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33876 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33876", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33877 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33877", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33878 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33878", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33879 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33879", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33880 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33880", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33881 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33881", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33882 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33882", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33883 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33883", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33884 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33884", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33885 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33885", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33886 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33886", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33887 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33887", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33888 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33888", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33889 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33889", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33890 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33890", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33891 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33891", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33892 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33892", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33893 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33893", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33894 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33894", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33895 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33895", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33896 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33896", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33897 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33897", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33898 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33898", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33899 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33899", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33900 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33900", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33901 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33901", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33902 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33902", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33903 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33903", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33904 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33904", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33905 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33905", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33906 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33906", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33907 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33907", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33908 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33908", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33909 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33909", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33910 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33910", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33911 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33911", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33912 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33912", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33913 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33913", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33914 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33914", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33915 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33915", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33916 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33916", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33917 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33917", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33918 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33918", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33919 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33919", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33920 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33920", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33921 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33921", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33922 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33922", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33923 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33923", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33924 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33924", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33925 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33925", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33926 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33926", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33927 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33927", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33928 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33928", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33929 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33929", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33930 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33930", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33931 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33931", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33932 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33932", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33933 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33933", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33934 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33934", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33935 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33935", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33936 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33936", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33937 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33937", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33938 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33938", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33939 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33939", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33940 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33940", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33941 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33941", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33942 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33942", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33943 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33943", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33944 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33944", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33945 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33945", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33946 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33946", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33947 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33947", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33948 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33948", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33949 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33949", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33950 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33950", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33951 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33951", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33952 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33952", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33953 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33953", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33954 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33954", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33955 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33955", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33956 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33956", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33957 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33957", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33958 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33958", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33959 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33959", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33960 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33960", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33961 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33961", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33962 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33962", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33963 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33963", resourceCulture);
            }
        }
    }
}
