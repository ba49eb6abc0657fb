namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_31814 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31814", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31815 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31815", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31816 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31816", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31817 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31817", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31818 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31818", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31819 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31819", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31820 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31820", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31821 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31821", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31822 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31822", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31823 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31823", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31824 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31824", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31825 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31825", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31826 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31826", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31827 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31827", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31828 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31828", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31829 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31829", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31830 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31830", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31831 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31831", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31832 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31832", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31833 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31833", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31834 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31834", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31835 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31835", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31836 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31836", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31837 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31837", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31838 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31838", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31839 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31839", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31840 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31840", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31841 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31841", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31842 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31842", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31843 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31843", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31844 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31844", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31845 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31845", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31846 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31846", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31847 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31847", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31848 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31848", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31849 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31849", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31850 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31850", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31851 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31851", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31852 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31852", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31853 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31853", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31854 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31854", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31855 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31855", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31856 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31856", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31857 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31857", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31858 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31858", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31859 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31859", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31860 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31860", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31861 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31861", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31862 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31862", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31863 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31863", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31864 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31864", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31865 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31865", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31866 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31866", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31867 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31867", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31868 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31868", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31869 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31869", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31870 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31870", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31871 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31871", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31872 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31872", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31873 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31873", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31874 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31874", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31875 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31875", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31876 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31876", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31877 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31877", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31878 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31878", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31879 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31879", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31880 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31880", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31881 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31881", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31882 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31882", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31883 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31883", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31884 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31884", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31885 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31885", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31886 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31886", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31887 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31887", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31888 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31888", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31889 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31889", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31890 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31890", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31891 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31891", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31892 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31892", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31893 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31893", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31894 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31894", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31895 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31895", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31896 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31896", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31897 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31897", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31898 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31898", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31899 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31899", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31900 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31900", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31901 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31901", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31902 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31902", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31903 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31903", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31904 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31904", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31905 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31905", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31906 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31906", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31907 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31907", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31908 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31908", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31909 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31909", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31910 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31910", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31911 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31911", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31912 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31912", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31913 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31913", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31914 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31914", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31915 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31915", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31916 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31916", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31917 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31917", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31918 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31918", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31919 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31919", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31920 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31920", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31921 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31921", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31922 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31922", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31923 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31923", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31924 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31924", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31925 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31925", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31926 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31926", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31927 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31927", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31928 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31928", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31929 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31929", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31930 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31930", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31931 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31931", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31932 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31932", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31933 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31933", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31934 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31934", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31935 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31935", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31936 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31936", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31937 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31937", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31938 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31938", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31939 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31939", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31940 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31940", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31941 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31941", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31942 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31942", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31943 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31943", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31944 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31944", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31945 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31945", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31946 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31946", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31947 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31947", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31948 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31948", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31949 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31949", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31950 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31950", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31951 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31951", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31952 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31952", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31953 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31953", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31954 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31954", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31955 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31955", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31956 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31956", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31957 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31957", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31958 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31958", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31959 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31959", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31960 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31960", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31961 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31961", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31962 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31962", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31963 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31963", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31964 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31964", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31965 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31965", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31966 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31966", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31967 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31967", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31968 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31968", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31969 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31969", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31970 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31970", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31971 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31971", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31972 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31972", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31973 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31973", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31974 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31974", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31975 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31975", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31976 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31976", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31977 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31977", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31978 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31978", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31979 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31979", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31980 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31980", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31981 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31981", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31982 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31982", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31983 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31983", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31984 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31984", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31985 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31985", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31986 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31986", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31987 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31987", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31988 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31988", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31989 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31989", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31990 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31990", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31991 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31991", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31992 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31992", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31993 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31993", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31994 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31994", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31995 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31995", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31996 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31996", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31997 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31997", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31998 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31998", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31999 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31999", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32000 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32000", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32001 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32001", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32002 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32002", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32003 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32003", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32004 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32004", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32005 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32005", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32006 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32006", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32007 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32007", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32008 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32008", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32009 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32009", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32010 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32010", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32011 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32011", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32012 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32012", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32013 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32013", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32014 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32014", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32015 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32015", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32016 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32016", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32017 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32017", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32018 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32018", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32019 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32019", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32020 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32020", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32021 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32021", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32022 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32022", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32023 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32023", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32024 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32024", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32025 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32025", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32026 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32026", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32027 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32027", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32028 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32028", resourceCulture);
            }
        }
    }
}
