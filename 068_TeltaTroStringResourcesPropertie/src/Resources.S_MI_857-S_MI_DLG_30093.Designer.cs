namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_857 {
            get {
                return ResourceManager.GetString("S_MI_857", resourceCulture);
            }
        }
        
        public static string S_MI_858 {
            get {
                return ResourceManager.GetString("S_MI_858", resourceCulture);
            }
        }
        
        public static string S_MI_859 {
            get {
                return ResourceManager.GetString("S_MI_859", resourceCulture);
            }
        }
        
        public static string S_MI_860 {
            get {
                return ResourceManager.GetString("S_MI_860", resourceCulture);
            }
        }
        
        public static string S_MI_861 {
            get {
                return ResourceManager.GetString("S_MI_861", resourceCulture);
            }
        }
        
        public static string S_MI_862 {
            get {
                return ResourceManager.GetString("S_MI_862", resourceCulture);
            }
        }
        
        public static string S_MI_863 {
            get {
                return ResourceManager.GetString("S_MI_863", resourceCulture);
            }
        }
        
        public static string S_MI_864 {
            get {
                return ResourceManager.GetString("S_MI_864", resourceCulture);
            }
        }
        
        public static string S_MI_865 {
            get {
                return ResourceManager.GetString("S_MI_865", resourceCulture);
            }
        }
        
        public static string S_MI_866 {
            get {
                return ResourceManager.GetString("S_MI_866", resourceCulture);
            }
        }
        
        public static string S_MI_867 {
            get {
                return ResourceManager.GetString("S_MI_867", resourceCulture);
            }
        }
        
        public static string S_MI_868 {
            get {
                return ResourceManager.GetString("S_MI_868", resourceCulture);
            }
        }
        
        public static string S_MI_869 {
            get {
                return ResourceManager.GetString("S_MI_869", resourceCulture);
            }
        }
        
        public static string S_MI_870 {
            get {
                return ResourceManager.GetString("S_MI_870", resourceCulture);
            }
        }
        
        public static string S_MI_871 {
            get {
                return ResourceManager.GetString("S_MI_871", resourceCulture);
            }
        }
        
        public static string S_MI_872 {
            get {
                return ResourceManager.GetString("S_MI_872", resourceCulture);
            }
        }
        
        public static string S_MI_873 {
            get {
                return ResourceManager.GetString("S_MI_873", resourceCulture);
            }
        }
        
        public static string S_MI_874 {
            get {
                return ResourceManager.GetString("S_MI_874", resourceCulture);
            }
        }
        
        public static string S_MI_875 {
            get {
                return ResourceManager.GetString("S_MI_875", resourceCulture);
            }
        }
        
        public static string S_MI_876 {
            get {
                return ResourceManager.GetString("S_MI_876", resourceCulture);
            }
        }
        
        public static string S_MI_877 {
            get {
                return ResourceManager.GetString("S_MI_877", resourceCulture);
            }
        }
        
        public static string S_MI_878 {
            get {
                return ResourceManager.GetString("S_MI_878", resourceCulture);
            }
        }
        
        public static string S_MI_879 {
            get {
                return ResourceManager.GetString("S_MI_879", resourceCulture);
            }
        }
        
        public static string S_MI_880 {
            get {
                return ResourceManager.GetString("S_MI_880", resourceCulture);
            }
        }
        
        public static string S_MI_881 {
            get {
                return ResourceManager.GetString("S_MI_881", resourceCulture);
            }
        }
        
        public static string S_MI_882 {
            get {
                return ResourceManager.GetString("S_MI_882", resourceCulture);
            }
        }
        
        public static string S_MI_883 {
            get {
                return ResourceManager.GetString("S_MI_883", resourceCulture);
            }
        }
        
        public static string S_MI_884 {
            get {
                return ResourceManager.GetString("S_MI_884", resourceCulture);
            }
        }
        
        public static string S_MI_885 {
            get {
                return ResourceManager.GetString("S_MI_885", resourceCulture);
            }
        }
        
        public static string S_MI_886 {
            get {
                return ResourceManager.GetString("S_MI_886", resourceCulture);
            }
        }
        
        public static string S_MI_887 {
            get {
                return ResourceManager.GetString("S_MI_887", resourceCulture);
            }
        }
        
        public static string S_MI_888 {
            get {
                return ResourceManager.GetString("S_MI_888", resourceCulture);
            }
        }
        
        public static string S_MI_889 {
            get {
                return ResourceManager.GetString("S_MI_889", resourceCulture);
            }
        }
        
        public static string S_MI_890 {
            get {
                return ResourceManager.GetString("S_MI_890", resourceCulture);
            }
        }
        
        public static string S_MI_891 {
            get {
                return ResourceManager.GetString("S_MI_891", resourceCulture);
            }
        }
        
        public static string S_MI_892 {
            get {
                return ResourceManager.GetString("S_MI_892", resourceCulture);
            }
        }
        
        public static string S_MI_893 {
            get {
                return ResourceManager.GetString("S_MI_893", resourceCulture);
            }
        }
        
        public static string S_MI_894 {
            get {
                return ResourceManager.GetString("S_MI_894", resourceCulture);
            }
        }
        
        public static string S_MI_895 {
            get {
                return ResourceManager.GetString("S_MI_895", resourceCulture);
            }
        }
        
        public static string S_MI_896 {
            get {
                return ResourceManager.GetString("S_MI_896", resourceCulture);
            }
        }
        
        public static string S_MI_897 {
            get {
                return ResourceManager.GetString("S_MI_897", resourceCulture);
            }
        }
        
        public static string S_MI_898 {
            get {
                return ResourceManager.GetString("S_MI_898", resourceCulture);
            }
        }
        
        public static string S_MI_899 {
            get {
                return ResourceManager.GetString("S_MI_899", resourceCulture);
            }
        }
        
        public static string S_MI_900 {
            get {
                return ResourceManager.GetString("S_MI_900", resourceCulture);
            }
        }
        
        public static string S_MI_901 {
            get {
                return ResourceManager.GetString("S_MI_901", resourceCulture);
            }
        }
        
        public static string S_MI_902 {
            get {
                return ResourceManager.GetString("S_MI_902", resourceCulture);
            }
        }
        
        public static string S_MI_903 {
            get {
                return ResourceManager.GetString("S_MI_903", resourceCulture);
            }
        }
        
        public static string S_MI_904 {
            get {
                return ResourceManager.GetString("S_MI_904", resourceCulture);
            }
        }
        
        public static string S_MI_905 {
            get {
                return ResourceManager.GetString("S_MI_905", resourceCulture);
            }
        }
        
        public static string S_MI_906 {
            get {
                return ResourceManager.GetString("S_MI_906", resourceCulture);
            }
        }
        
        public static string S_MI_907 {
            get {
                return ResourceManager.GetString("S_MI_907", resourceCulture);
            }
        }
        
        public static string S_MI_908 {
            get {
                return ResourceManager.GetString("S_MI_908", resourceCulture);
            }
        }
        
        public static string S_MI_909 {
            get {
                return ResourceManager.GetString("S_MI_909", resourceCulture);
            }
        }
        
        public static string S_MI_910 {
            get {
                return ResourceManager.GetString("S_MI_910", resourceCulture);
            }
        }
        
        public static string S_MI_9100 {
            get {
                return ResourceManager.GetString("S_MI_9100", resourceCulture);
            }
        }
        
        public static string S_MI_9101 {
            get {
                return ResourceManager.GetString("S_MI_9101", resourceCulture);
            }
        }
        
        public static string S_MI_911 {
            get {
                return ResourceManager.GetString("S_MI_911", resourceCulture);
            }
        }
        
        public static string S_MI_912 {
            get {
                return ResourceManager.GetString("S_MI_912", resourceCulture);
            }
        }
        
        public static string S_MI_913 {
            get {
                return ResourceManager.GetString("S_MI_913", resourceCulture);
            }
        }
        
        public static string S_MI_914 {
            get {
                return ResourceManager.GetString("S_MI_914", resourceCulture);
            }
        }
        
        public static string S_MI_915 {
            get {
                return ResourceManager.GetString("S_MI_915", resourceCulture);
            }
        }
        
        public static string S_MI_916 {
            get {
                return ResourceManager.GetString("S_MI_916", resourceCulture);
            }
        }
        
        public static string S_MI_917 {
            get {
                return ResourceManager.GetString("S_MI_917", resourceCulture);
            }
        }
        
        public static string S_MI_918 {
            get {
                return ResourceManager.GetString("S_MI_918", resourceCulture);
            }
        }
        
        public static string S_MI_919 {
            get {
                return ResourceManager.GetString("S_MI_919", resourceCulture);
            }
        }
        
        public static string S_MI_920 {
            get {
                return ResourceManager.GetString("S_MI_920", resourceCulture);
            }
        }
        
        public static string S_MI_921 {
            get {
                return ResourceManager.GetString("S_MI_921", resourceCulture);
            }
        }
        
        public static string S_MI_922 {
            get {
                return ResourceManager.GetString("S_MI_922", resourceCulture);
            }
        }
        
        public static string S_MI_923 {
            get {
                return ResourceManager.GetString("S_MI_923", resourceCulture);
            }
        }
        
        public static string S_MI_924 {
            get {
                return ResourceManager.GetString("S_MI_924", resourceCulture);
            }
        }
        
        public static string S_MI_925 {
            get {
                return ResourceManager.GetString("S_MI_925", resourceCulture);
            }
        }
        
        public static string S_MI_926 {
            get {
                return ResourceManager.GetString("S_MI_926", resourceCulture);
            }
        }
        
        public static string S_MI_927 {
            get {
                return ResourceManager.GetString("S_MI_927", resourceCulture);
            }
        }
        
        public static string S_MI_928 {
            get {
                return ResourceManager.GetString("S_MI_928", resourceCulture);
            }
        }
        
        public static string S_MI_929 {
            get {
                return ResourceManager.GetString("S_MI_929", resourceCulture);
            }
        }
        
        public static string S_MI_930 {
            get {
                return ResourceManager.GetString("S_MI_930", resourceCulture);
            }
        }
        
        public static string S_MI_931 {
            get {
                return ResourceManager.GetString("S_MI_931", resourceCulture);
            }
        }
        
        public static string S_MI_932 {
            get {
                return ResourceManager.GetString("S_MI_932", resourceCulture);
            }
        }
        
        public static string S_MI_933 {
            get {
                return ResourceManager.GetString("S_MI_933", resourceCulture);
            }
        }
        
        public static string S_MI_934 {
            get {
                return ResourceManager.GetString("S_MI_934", resourceCulture);
            }
        }
        
        public static string S_MI_935 {
            get {
                return ResourceManager.GetString("S_MI_935", resourceCulture);
            }
        }
        
        public static string S_MI_936 {
            get {
                return ResourceManager.GetString("S_MI_936", resourceCulture);
            }
        }
        
        public static string S_MI_937 {
            get {
                return ResourceManager.GetString("S_MI_937", resourceCulture);
            }
        }
        
        public static string S_MI_938 {
            get {
                return ResourceManager.GetString("S_MI_938", resourceCulture);
            }
        }
        
        public static string S_MI_939 {
            get {
                return ResourceManager.GetString("S_MI_939", resourceCulture);
            }
        }
        
        public static string S_MI_940 {
            get {
                return ResourceManager.GetString("S_MI_940", resourceCulture);
            }
        }
        
        public static string S_MI_941 {
            get {
                return ResourceManager.GetString("S_MI_941", resourceCulture);
            }
        }
        
        public static string S_MI_942 {
            get {
                return ResourceManager.GetString("S_MI_942", resourceCulture);
            }
        }
        
        public static string S_MI_943 {
            get {
                return ResourceManager.GetString("S_MI_943", resourceCulture);
            }
        }
        
        public static string S_MI_944 {
            get {
                return ResourceManager.GetString("S_MI_944", resourceCulture);
            }
        }
        
        public static string S_MI_945 {
            get {
                return ResourceManager.GetString("S_MI_945", resourceCulture);
            }
        }
        
        public static string S_MI_946 {
            get {
                return ResourceManager.GetString("S_MI_946", resourceCulture);
            }
        }
        
        public static string S_MI_947 {
            get {
                return ResourceManager.GetString("S_MI_947", resourceCulture);
            }
        }
        
        public static string S_MI_948 {
            get {
                return ResourceManager.GetString("S_MI_948", resourceCulture);
            }
        }
        
        public static string S_MI_949 {
            get {
                return ResourceManager.GetString("S_MI_949", resourceCulture);
            }
        }
        
        public static string S_MI_950 {
            get {
                return ResourceManager.GetString("S_MI_950", resourceCulture);
            }
        }
        
        public static string S_MI_951 {
            get {
                return ResourceManager.GetString("S_MI_951", resourceCulture);
            }
        }
        
        public static string S_MI_952 {
            get {
                return ResourceManager.GetString("S_MI_952", resourceCulture);
            }
        }
        
        public static string S_MI_953 {
            get {
                return ResourceManager.GetString("S_MI_953", resourceCulture);
            }
        }
        
        public static string S_MI_954 {
            get {
                return ResourceManager.GetString("S_MI_954", resourceCulture);
            }
        }
        
        public static string S_MI_955 {
            get {
                return ResourceManager.GetString("S_MI_955", resourceCulture);
            }
        }
        
        public static string S_MI_956 {
            get {
                return ResourceManager.GetString("S_MI_956", resourceCulture);
            }
        }
        
        public static string S_MI_957 {
            get {
                return ResourceManager.GetString("S_MI_957", resourceCulture);
            }
        }
        
        public static string S_MI_958 {
            get {
                return ResourceManager.GetString("S_MI_958", resourceCulture);
            }
        }
        
        public static string S_MI_959 {
            get {
                return ResourceManager.GetString("S_MI_959", resourceCulture);
            }
        }
        
        public static string S_MI_960 {
            get {
                return ResourceManager.GetString("S_MI_960", resourceCulture);
            }
        }
        
        public static string S_MI_961 {
            get {
                return ResourceManager.GetString("S_MI_961", resourceCulture);
            }
        }
        
        public static string S_MI_962 {
            get {
                return ResourceManager.GetString("S_MI_962", resourceCulture);
            }
        }
        
        public static string S_MI_963 {
            get {
                return ResourceManager.GetString("S_MI_963", resourceCulture);
            }
        }
        
        public static string S_MI_964 {
            get {
                return ResourceManager.GetString("S_MI_964", resourceCulture);
            }
        }
        
        public static string S_MI_965 {
            get {
                return ResourceManager.GetString("S_MI_965", resourceCulture);
            }
        }
        
        public static string S_MI_966 {
            get {
                return ResourceManager.GetString("S_MI_966", resourceCulture);
            }
        }
        
        public static string S_MI_967 {
            get {
                return ResourceManager.GetString("S_MI_967", resourceCulture);
            }
        }
        
        public static string S_MI_968 {
            get {
                return ResourceManager.GetString("S_MI_968", resourceCulture);
            }
        }
        
        public static string S_MI_969 {
            get {
                return ResourceManager.GetString("S_MI_969", resourceCulture);
            }
        }
        
        public static string S_MI_970 {
            get {
                return ResourceManager.GetString("S_MI_970", resourceCulture);
            }
        }
        
        public static string S_MI_971 {
            get {
                return ResourceManager.GetString("S_MI_971", resourceCulture);
            }
        }
        
        public static string S_MI_972 {
            get {
                return ResourceManager.GetString("S_MI_972", resourceCulture);
            }
        }
        
        public static string S_MI_973 {
            get {
                return ResourceManager.GetString("S_MI_973", resourceCulture);
            }
        }
        
        public static string S_MI_974 {
            get {
                return ResourceManager.GetString("S_MI_974", resourceCulture);
            }
        }
        
        public static string S_MI_975 {
            get {
                return ResourceManager.GetString("S_MI_975", resourceCulture);
            }
        }
        
        public static string S_MI_976 {
            get {
                return ResourceManager.GetString("S_MI_976", resourceCulture);
            }
        }
        
        public static string S_MI_977 {
            get {
                return ResourceManager.GetString("S_MI_977", resourceCulture);
            }
        }
        
        public static string S_MI_978 {
            get {
                return ResourceManager.GetString("S_MI_978", resourceCulture);
            }
        }
        
        public static string S_MI_979 {
            get {
                return ResourceManager.GetString("S_MI_979", resourceCulture);
            }
        }
        
        public static string S_MI_980 {
            get {
                return ResourceManager.GetString("S_MI_980", resourceCulture);
            }
        }
        
        public static string S_MI_981 {
            get {
                return ResourceManager.GetString("S_MI_981", resourceCulture);
            }
        }
        
        public static string S_MI_982 {
            get {
                return ResourceManager.GetString("S_MI_982", resourceCulture);
            }
        }
        
        public static string S_MI_983 {
            get {
                return ResourceManager.GetString("S_MI_983", resourceCulture);
            }
        }
        
        public static string S_MI_984 {
            get {
                return ResourceManager.GetString("S_MI_984", resourceCulture);
            }
        }
        
        public static string S_MI_985 {
            get {
                return ResourceManager.GetString("S_MI_985", resourceCulture);
            }
        }
        
        public static string S_MI_986 {
            get {
                return ResourceManager.GetString("S_MI_986", resourceCulture);
            }
        }
        
        public static string S_MI_987 {
            get {
                return ResourceManager.GetString("S_MI_987", resourceCulture);
            }
        }
        
        public static string S_MI_988 {
            get {
                return ResourceManager.GetString("S_MI_988", resourceCulture);
            }
        }
        
        public static string S_MI_989 {
            get {
                return ResourceManager.GetString("S_MI_989", resourceCulture);
            }
        }
        
        public static string S_MI_990 {
            get {
                return ResourceManager.GetString("S_MI_990", resourceCulture);
            }
        }
        
        public static string S_MI_991 {
            get {
                return ResourceManager.GetString("S_MI_991", resourceCulture);
            }
        }
        
        public static string S_MI_992 {
            get {
                return ResourceManager.GetString("S_MI_992", resourceCulture);
            }
        }
        
        public static string S_MI_993 {
            get {
                return ResourceManager.GetString("S_MI_993", resourceCulture);
            }
        }
        
        public static string S_MI_994 {
            get {
                return ResourceManager.GetString("S_MI_994", resourceCulture);
            }
        }
        
        public static string S_MI_995 {
            get {
                return ResourceManager.GetString("S_MI_995", resourceCulture);
            }
        }
        
        public static string S_MI_996 {
            get {
                return ResourceManager.GetString("S_MI_996", resourceCulture);
            }
        }
        
        public static string S_MI_997 {
            get {
                return ResourceManager.GetString("S_MI_997", resourceCulture);
            }
        }
        
        public static string S_MI_998 {
            get {
                return ResourceManager.GetString("S_MI_998", resourceCulture);
            }
        }
        
        public static string S_MI_999 {
            get {
                return ResourceManager.GetString("S_MI_999", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30000 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30000", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30001 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30001", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30002 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30002", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30003 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30003", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30004 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30004", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30005 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30005", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30006 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30006", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30007 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30007", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30008 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30008", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30009 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30009", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30010 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30010", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30011 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30011", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30012 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30012", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30013 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30013", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30014 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30014", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30015 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30015", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30016 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30016", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30017 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30017", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30018 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30018", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30019 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30019", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30020 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30020", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30021 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30021", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30022 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30022", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30023 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30023", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30024 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30024", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30025 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30025", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30026 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30026", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30027 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30027", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30028 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30028", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30029 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30029", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30030 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30030", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30031 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30031", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30032 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30032", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30033 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30033", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30034 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30034", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30035 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30035", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30036 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30036", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30037 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30037", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30038 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30038", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30039 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30039", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30040 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30040", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30041 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30041", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30042 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30042", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30043 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30043", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30044 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30044", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30045 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30045", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30046 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30046", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30047 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30047", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30048 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30048", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30049 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30049", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30050 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30050", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30051 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30051", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30052 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30052", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30053 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30053", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30054 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30054", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30055 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30055", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30056 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30056", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30057 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30057", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30058 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30058", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30059 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30059", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30060 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30060", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30061 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30061", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30062 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30062", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30063 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30063", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30064 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30064", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30065 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30065", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30066 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30066", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30067 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30067", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30068 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30068", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30069 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30069", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30070 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30070", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30071 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30071", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30072 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30072", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30073 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30073", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30074 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30074", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30075 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30075", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30076 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30076", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30077 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30077", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30078 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30078", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30079 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30079", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30080 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30080", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30081 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30081", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30082 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30082", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30083 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30083", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30084 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30084", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30085 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30085", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30086 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30086", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30087 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30087", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30088 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30088", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30089 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30089", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30090 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30090", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30091 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30091", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30092 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30092", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30093 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30093", resourceCulture);
            }
        }
    }
}
