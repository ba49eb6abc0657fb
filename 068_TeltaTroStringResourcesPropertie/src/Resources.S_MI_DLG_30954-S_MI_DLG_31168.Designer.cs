namespace TeltaTro.StringResources.Properties {
    
    
    public partial class Resources {
        
        public static string S_MI_DLG_30954 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30954", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30955 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30955", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30956 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30956", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30957 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30957", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30958 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30958", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30959 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30959", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30960 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30960", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30961 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30961", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30962 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30962", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30963 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30963", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30964 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30964", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30965 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30965", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30966 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30966", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30967 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30967", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30968 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30968", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30969 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30969", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30970 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30970", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30971 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30971", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30972 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30972", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30973 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30973", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30974 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30974", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30975 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30975", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30976 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30976", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30977 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30977", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30978 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30978", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30979 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30979", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30980 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30980", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30981 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30981", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30982 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30982", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30983 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30983", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30984 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30984", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30985 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30985", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30986 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30986", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30987 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30987", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30988 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30988", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30989 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30989", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30990 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30990", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30991 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30991", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30992 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30992", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30993 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30993", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30994 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30994", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30995 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30995", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30996 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30996", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30997 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30997", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30998 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30998", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30999 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30999", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31000 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31000", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31001 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31001", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31002 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31002", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31003 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31003", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31004 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31004", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31005 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31005", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31006 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31006", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31007 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31007", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31008 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31008", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31009 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31009", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31010 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31010", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31011 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31011", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31012 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31012", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31013 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31013", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31014 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31014", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31015 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31015", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31016 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31016", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31017 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31017", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31018 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31018", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31019 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31019", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31020 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31020", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31021 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31021", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31022 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31022", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31023 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31023", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31024 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31024", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31025 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31025", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31026 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31026", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31027 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31027", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31028 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31028", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31029 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31029", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31030 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31030", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31031 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31031", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31032 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31032", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31033 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31033", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31034 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31034", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31035 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31035", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31036 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31036", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31037 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31037", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31038 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31038", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31039 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31039", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31040 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31040", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31041 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31041", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31042 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31042", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31043 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31043", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31044 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31044", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31045 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31045", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31046 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31046", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31047 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31047", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31048 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31048", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31049 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31049", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31050 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31050", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31051 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31051", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31052 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31052", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31053 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31053", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31054 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31054", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31055 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31055", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31056 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31056", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31057 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31057", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31058 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31058", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31059 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31059", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31060 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31060", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31061 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31061", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31062 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31062", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31063 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31063", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31064 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31064", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31065 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31065", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31066 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31066", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31067 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31067", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31068 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31068", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31069 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31069", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31070 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31070", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31071 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31071", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31072 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31072", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31073 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31073", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31074 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31074", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31075 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31075", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31076 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31076", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31077 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31077", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31078 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31078", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31079 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31079", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31080 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31080", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31081 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31081", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31082 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31082", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31083 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31083", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31084 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31084", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31085 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31085", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31086 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31086", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31087 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31087", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31088 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31088", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31089 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31089", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31090 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31090", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31091 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31091", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31092 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31092", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31093 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31093", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31094 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31094", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31095 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31095", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31096 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31096", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31097 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31097", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31098 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31098", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31099 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31099", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31100 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31100", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31101 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31101", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31102 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31102", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31103 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31103", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31104 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31104", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31105 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31105", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31106 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31106", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31107 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31107", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31108 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31108", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31109 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31109", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31110 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31110", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31111 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31111", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31112 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31112", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31113 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31113", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31114 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31114", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31115 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31115", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31116 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31116", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31117 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31117", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31118 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31118", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31119 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31119", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31120 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31120", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31121 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31121", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31122 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31122", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31123 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31123", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31124 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31124", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31125 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31125", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31126 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31126", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31127 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31127", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31128 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31128", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31129 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31129", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31130 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31130", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31131 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31131", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31132 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31132", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31133 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31133", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31134 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31134", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31135 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31135", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31136 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31136", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31137 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31137", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31138 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31138", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31139 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31139", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31140 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31140", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31141 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31141", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31142 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31142", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31143 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31143", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31144 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31144", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31145 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31145", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31146 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31146", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31147 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31147", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31148 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31148", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31149 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31149", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31150 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31150", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31151 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31151", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31152 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31152", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31153 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31153", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31154 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31154", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31155 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31155", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31156 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31156", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31157 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31157", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31158 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31158", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31159 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31159", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31160 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31160", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31161 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31161", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31162 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31162", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31163 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31163", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31164 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31164", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31165 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31165", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31166 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31166", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31167 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31167", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_31168 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31168", resourceCulture);
            }
        }
    }
}
