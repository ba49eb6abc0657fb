namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_32889 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32889", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32890 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32890", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32891 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32891", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32892 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32892", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32893 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32893", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32894 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32894", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32895 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32895", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32896 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32896", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32897 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32897", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32898 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32898", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32899 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32899", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32900 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32900", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32901 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32901", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32902 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32902", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32903 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32903", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32904 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32904", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32905 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32905", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32906 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32906", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32907 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32907", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32908 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32908", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32909 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32909", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32910 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32910", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32911 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32911", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32912 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32912", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32913 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32913", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32914 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32914", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32915 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32915", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32916 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32916", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32917 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32917", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32918 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32918", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32919 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32919", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32920 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32920", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32921 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32921", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32922 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32922", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32923 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32923", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32924 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32924", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32925 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32925", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32926 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32926", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32927 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32927", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32928 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32928", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32929 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32929", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32930 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32930", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32931 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32931", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32932 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32932", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32933 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32933", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32934 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32934", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32935 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32935", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32936 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32936", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32937 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32937", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32938 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32938", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32939 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32939", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32940 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32940", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32941 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32941", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32942 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32942", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32943 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32943", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32944 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32944", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32945 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32945", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32946 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32946", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32947 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32947", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32948 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32948", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32949 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32949", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32950 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32950", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32951 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32951", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32952 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32952", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32953 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32953", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32954 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32954", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32955 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32955", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32956 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32956", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32957 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32957", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32958 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32958", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32959 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32959", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32960 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32960", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32961 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32961", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32962 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32962", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32963 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32963", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32964 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32964", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32965 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32965", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32966 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32966", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32967 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32967", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32968 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32968", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32969 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32969", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32970 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32970", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32971 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32971", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32972 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32972", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32973 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32973", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32974 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32974", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32975 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32975", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32976 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32976", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32977 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32977", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32978 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32978", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32979 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32979", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32980 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32980", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32981 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32981", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32982 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32982", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32983 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32983", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32984 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32984", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32985 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32985", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32986 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32986", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32987 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32987", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32988 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32988", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32989 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32989", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32990 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32990", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32991 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32991", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32992 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32992", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32993 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32993", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32994 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32994", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32995 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32995", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32996 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32996", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32997 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32997", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32998 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32998", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32999 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32999", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33000 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33000", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33001 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33001", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33002 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33002", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33003 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33003", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33004 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33004", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33005 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33005", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33006 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33006", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33007 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33007", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33008 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33008", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33009 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33009", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33010 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33010", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33011 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33011", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33012 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33012", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33013 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33013", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33014 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33014", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33015 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33015", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33016 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33016", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33017 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33017", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33018 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33018", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33019 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33019", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33020 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33020", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33021 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33021", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33022 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33022", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33023 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33023", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33024 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33024", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33025 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33025", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33026 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33026", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33027 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33027", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33028 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33028", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33029 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33029", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33030 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33030", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33031 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33031", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33032 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33032", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33033 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33033", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33034 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33034", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33035 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33035", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33036 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33036", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33037 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33037", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33038 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33038", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33039 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33039", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33040 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33040", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33041 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33041", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33042 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33042", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33043 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33043", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33044 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33044", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33045 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33045", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33046 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33046", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33047 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33047", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33048 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33048", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33049 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33049", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33050 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33050", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33051 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33051", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33052 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33052", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33053 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33053", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33054 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33054", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33055 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33055", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33056 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33056", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33057 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33057", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33058 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33058", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33059 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33059", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33060 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33060", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33061 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33061", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33062 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33062", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33063 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33063", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33064 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33064", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33065 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33065", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33066 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33066", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33067 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33067", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33068 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33068", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33069 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33069", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33070 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33070", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33071 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33071", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33072 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33072", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33073 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33073", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33074 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33074", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33075 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33075", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33076 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33076", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33077 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33077", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33078 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33078", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33079 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33079", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33080 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33080", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33081 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33081", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33082 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33082", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33083 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33083", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33084 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33084", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33085 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33085", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33086 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33086", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33087 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33087", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33088 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33088", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33089 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33089", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33090 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33090", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33091 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33091", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33092 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33092", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33093 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33093", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33094 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33094", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33095 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33095", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33096 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33096", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33097 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33097", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33098 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33098", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33099 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33099", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33100 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33100", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33101 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33101", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33102 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33102", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33103 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33103", resourceCulture);
            }
        }
    }
}
