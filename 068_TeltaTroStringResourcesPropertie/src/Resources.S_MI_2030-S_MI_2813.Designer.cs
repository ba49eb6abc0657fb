namespace TeltaTro.StringResources.Properties
{
    public partial class Resources
    {

        public static string S_MI_2030
        {
            get
            {
                return ResourceManager.GetString("S_MI_2030", resourceCulture);
            }
        }

        public static string S_MI_2031
        {
            get
            {
                return ResourceManager.GetString("S_MI_2031", resourceCulture);
            }
        }

        public static string S_MI_2032
        {
            get
            {
                return ResourceManager.GetString("S_MI_2032", resourceCulture);
            }
        }

        public static string S_MI_2033
        {
            get
            {
                return ResourceManager.GetString("S_MI_2033", resourceCulture);
            }
        }

        public static string S_MI_2034
        {
            get
            {
                return ResourceManager.GetString("S_MI_2034", resourceCulture);
            }
        }

        public static string S_MI_2035
        {
            get
            {
                return ResourceManager.GetString("S_MI_2035", resourceCulture);
            }
        }

        public static string S_MI_2036
        {
            get
            {
                return ResourceManager.GetString("S_MI_2036", resourceCulture);
            }
        }

        public static string S_MI_2037
        {
            get
            {
                return ResourceManager.GetString("S_MI_2037", resourceCulture);
            }
        }

        public static string S_MI_2038
        {
            get
            {
                return ResourceManager.GetString("S_MI_2038", resourceCulture);
            }
        }

        public static string S_MI_2039
        {
            get
            {
                return ResourceManager.GetString("S_MI_2039", resourceCulture);
            }
        }

        public static string S_MI_2040
        {
            get
            {
                return ResourceManager.GetString("S_MI_2040", resourceCulture);
            }
        }

        public static string S_MI_2041
        {
            get
            {
                return ResourceManager.GetString("S_MI_2041", resourceCulture);
            }
        }

        public static string S_MI_2042
        {
            get
            {
                return ResourceManager.GetString("S_MI_2042", resourceCulture);
            }
        }

        public static string S_MI_2043
        {
            get
            {
                return ResourceManager.GetString("S_MI_2043", resourceCulture);
            }
        }

        public static string S_MI_2044
        {
            get
            {
                return ResourceManager.GetString("S_MI_2044", resourceCulture);
            }
        }

        public static string S_MI_2045
        {
            get
            {
                return ResourceManager.GetString("S_MI_2045", resourceCulture);
            }
        }

        public static string S_MI_2046
        {
            get
            {
                return ResourceManager.GetString("S_MI_2046", resourceCulture);
            }
        }

        public static string S_MI_2047
        {
            get
            {
                return ResourceManager.GetString("S_MI_2047", resourceCulture);
            }
        }

        public static string S_MI_2050
        {
            get
            {
                return ResourceManager.GetString("S_MI_2050", resourceCulture);
            }
        }

        public static string S_MI_2051
        {
            get
            {
                return ResourceManager.GetString("S_MI_2051", resourceCulture);
            }
        }

        public static string S_MI_2052
        {
            get
            {
                return ResourceManager.GetString("S_MI_2052", resourceCulture);
            }
        }

        public static string S_MI_2053
        {
            get
            {
                return ResourceManager.GetString("S_MI_2053", resourceCulture);
            }
        }

        public static string S_MI_2054
        {
            get
            {
                return ResourceManager.GetString("S_MI_2054", resourceCulture);
            }
        }

        public static string S_MI_2055
        {
            get
            {
                return ResourceManager.GetString("S_MI_2055", resourceCulture);
            }
        }

        public static string S_MI_2056
        {
            get
            {
                return ResourceManager.GetString("S_MI_2056", resourceCulture);
            }
        }

        public static string S_MI_2057
        {
            get
            {
                return ResourceManager.GetString("S_MI_2057", resourceCulture);
            }
        }

        public static string S_MI_2058
        {
            get
            {
                return ResourceManager.GetString("S_MI_2058", resourceCulture);
            }
        }

        public static string S_MI_2059
        {
            get
            {
                return ResourceManager.GetString("S_MI_2059", resourceCulture);
            }
        }

        public static string S_MI_2060
        {
            get
            {
                return ResourceManager.GetString("S_MI_2060", resourceCulture);
            }
        }

        public static string S_MI_2061
        {
            get
            {
                return ResourceManager.GetString("S_MI_2061", resourceCulture);
            }
        }

        public static string S_MI_2062
        {
            get
            {
                return ResourceManager.GetString("S_MI_2062", resourceCulture);
            }
        }

        public static string S_MI_2063
        {
            get
            {
                return ResourceManager.GetString("S_MI_2063", resourceCulture);
            }
        }

        public static string S_MI_2064
        {
            get
            {
                return ResourceManager.GetString("S_MI_2064", resourceCulture);
            }
        }

        public static string S_MI_2065
        {
            get
            {
                return ResourceManager.GetString("S_MI_2065", resourceCulture);
            }
        }

        public static string S_MI_2066
        {
            get
            {
                return ResourceManager.GetString("S_MI_2066", resourceCulture);
            }
        }

        public static string S_MI_2067
        {
            get
            {
                return ResourceManager.GetString("S_MI_2067", resourceCulture);
            }
        }

        public static string S_MI_2068
        {
            get
            {
                return ResourceManager.GetString("S_MI_2068", resourceCulture);
            }
        }

        public static string S_MI_2069
        {
            get
            {
                return ResourceManager.GetString("S_MI_2069", resourceCulture);
            }
        }

        public static string S_MI_2070
        {
            get
            {
                return ResourceManager.GetString("S_MI_2070", resourceCulture);
            }
        }

        public static string S_MI_2071
        {
            get
            {
                return ResourceManager.GetString("S_MI_2071", resourceCulture);
            }
        }

        public static string S_MI_2072
        {
            get
            {
                return ResourceManager.GetString("S_MI_2072", resourceCulture);
            }
        }

        public static string S_MI_2073
        {
            get
            {
                return ResourceManager.GetString("S_MI_2073", resourceCulture);
            }
        }

        public static string S_MI_2074
        {
            get
            {
                return ResourceManager.GetString("S_MI_2074", resourceCulture);
            }
        }

        public static string S_MI_2075
        {
            get
            {
                return ResourceManager.GetString("S_MI_2075", resourceCulture);
            }
        }

        public static string S_MI_2076
        {
            get
            {
                return ResourceManager.GetString("S_MI_2076", resourceCulture);
            }
        }

        public static string S_MI_2077
        {
            get
            {
                return ResourceManager.GetString("S_MI_2077", resourceCulture);
            }
        }

        public static string S_MI_2078
        {
            get
            {
                return ResourceManager.GetString("S_MI_2078", resourceCulture);
            }
        }

        public static string S_MI_2079
        {
            get
            {
                return ResourceManager.GetString("S_MI_2079", resourceCulture);
            }
        }

        public static string S_MI_2080
        {
            get
            {
                return ResourceManager.GetString("S_MI_2080", resourceCulture);
            }
        }

        public static string S_MI_2081
        {
            get
            {
                return ResourceManager.GetString("S_MI_2081", resourceCulture);
            }
        }

        public static string S_MI_2082
        {
            get
            {
                return ResourceManager.GetString("S_MI_2082", resourceCulture);
            }
        }

        public static string S_MI_2083
        {
            get
            {
                return ResourceManager.GetString("S_MI_2083", resourceCulture);
            }
        }

        public static string S_MI_2084
        {
            get
            {
                return ResourceManager.GetString("S_MI_2084", resourceCulture);
            }
        }

        public static string S_MI_2085
        {
            get
            {
                return ResourceManager.GetString("S_MI_2085", resourceCulture);
            }
        }

        public static string S_MI_2086
        {
            get
            {
                return ResourceManager.GetString("S_MI_2086", resourceCulture);
            }
        }

        public static string S_MI_2090
        {
            get
            {
                return ResourceManager.GetString("S_MI_2090", resourceCulture);
            }
        }

        public static string S_MI_2091
        {
            get
            {
                return ResourceManager.GetString("S_MI_2091", resourceCulture);
            }
        }

        public static string S_MI_2092
        {
            get
            {
                return ResourceManager.GetString("S_MI_2092", resourceCulture);
            }
        }

        public static string S_MI_2093
        {
            get
            {
                return ResourceManager.GetString("S_MI_2093", resourceCulture);
            }
        }

        public static string S_MI_2094
        {
            get
            {
                return ResourceManager.GetString("S_MI_2094", resourceCulture);
            }
        }

        public static string S_MI_2095
        {
            get
            {
                return ResourceManager.GetString("S_MI_2095", resourceCulture);
            }
        }

        public static string S_MI_2096
        {
            get
            {
                return ResourceManager.GetString("S_MI_2096", resourceCulture);
            }
        }

        public static string S_MI_2097
        {
            get
            {
                return ResourceManager.GetString("S_MI_2097", resourceCulture);
            }
        }

        public static string S_MI_2098
        {
            get
            {
                return ResourceManager.GetString("S_MI_2098", resourceCulture);
            }
        }

        public static string S_MI_2099
        {
            get
            {
                return ResourceManager.GetString("S_MI_2099", resourceCulture);
            }
        }

        public static string S_MI_2100
        {
            get
            {
                return ResourceManager.GetString("S_MI_2100", resourceCulture);
            }
        }

        public static string S_MI_2101
        {
            get
            {
                return ResourceManager.GetString("S_MI_2101", resourceCulture);
            }
        }

        public static string S_MI_2102
        {
            get
            {
                return ResourceManager.GetString("S_MI_2102", resourceCulture);
            }
        }

        public static string S_MI_2103
        {
            get
            {
                return ResourceManager.GetString("S_MI_2103", resourceCulture);
            }
        }

        public static string S_MI_2104
        {
            get
            {
                return ResourceManager.GetString("S_MI_2104", resourceCulture);
            }
        }

        public static string S_MI_2105
        {
            get
            {
                return ResourceManager.GetString("S_MI_2105", resourceCulture);
            }
        }

        public static string S_MI_2106
        {
            get
            {
                return ResourceManager.GetString("S_MI_2106", resourceCulture);
            }
        }

        public static string S_MI_2107
        {
            get
            {
                return ResourceManager.GetString("S_MI_2107", resourceCulture);
            }
        }

        public static string S_MI_2108
        {
            get
            {
                return ResourceManager.GetString("S_MI_2108", resourceCulture);
            }
        }

        public static string S_MI_2109
        {
            get
            {
                return ResourceManager.GetString("S_MI_2109", resourceCulture);
            }
        }

        public static string S_MI_2110
        {
            get
            {
                return ResourceManager.GetString("S_MI_2110", resourceCulture);
            }
        }

        public static string S_MI_2111
        {
            get
            {
                return ResourceManager.GetString("S_MI_2111", resourceCulture);
            }
        }

        public static string S_MI_2112
        {
            get
            {
                return ResourceManager.GetString("S_MI_2112", resourceCulture);
            }
        }

        public static string S_MI_2113
        {
            get
            {
                return ResourceManager.GetString("S_MI_2113", resourceCulture);
            }
        }

        public static string S_MI_2114
        {
            get
            {
                return ResourceManager.GetString("S_MI_2114", resourceCulture);
            }
        }

        public static string S_MI_2115
        {
            get
            {
                return ResourceManager.GetString("S_MI_2115", resourceCulture);
            }
        }

        public static string S_MI_2116
        {
            get
            {
                return ResourceManager.GetString("S_MI_2116", resourceCulture);
            }
        }

        public static string S_MI_2117
        {
            get
            {
                return ResourceManager.GetString("S_MI_2117", resourceCulture);
            }
        }

        public static string S_MI_2118
        {
            get
            {
                return ResourceManager.GetString("S_MI_2118", resourceCulture);
            }
        }

        public static string S_MI_2121
        {
            get
            {
                return ResourceManager.GetString("S_MI_2121", resourceCulture);
            }
        }

        public static string S_MI_2122
        {
            get
            {
                return ResourceManager.GetString("S_MI_2122", resourceCulture);
            }
        }

        public static string S_MI_2123
        {
            get
            {
                return ResourceManager.GetString("S_MI_2123", resourceCulture);
            }
        }

        public static string S_MI_2124
        {
            get
            {
                return ResourceManager.GetString("S_MI_2124", resourceCulture);
            }
        }

        public static string S_MI_2125
        {
            get
            {
                return ResourceManager.GetString("S_MI_2125", resourceCulture);
            }
        }

        public static string S_MI_2126
        {
            get
            {
                return ResourceManager.GetString("S_MI_2126", resourceCulture);
            }
        }

        public static string S_MI_2127
        {
            get
            {
                return ResourceManager.GetString("S_MI_2127", resourceCulture);
            }
        }

        public static string S_MI_2128
        {
            get
            {
                return ResourceManager.GetString("S_MI_2128", resourceCulture);
            }
        }

        public static string S_MI_2129
        {
            get
            {
                return ResourceManager.GetString("S_MI_2129", resourceCulture);
            }
        }

        public static string S_MI_2130
        {
            get
            {
                return ResourceManager.GetString("S_MI_2130", resourceCulture);
            }
        }

        public static string S_MI_2131
        {
            get
            {
                return ResourceManager.GetString("S_MI_2131", resourceCulture);
            }
        }

        public static string S_MI_2132
        {
            get
            {
                return ResourceManager.GetString("S_MI_2132", resourceCulture);
            }
        }

        public static string S_MI_2133
        {
            get
            {
                return ResourceManager.GetString("S_MI_2133", resourceCulture);
            }
        }

        public static string S_MI_2134
        {
            get
            {
                return ResourceManager.GetString("S_MI_2134", resourceCulture);
            }
        }

        public static string S_MI_2139
        {
            get
            {
                return ResourceManager.GetString("S_MI_2139", resourceCulture);
            }
        }

        public static string S_MI_2140
        {
            get
            {
                return ResourceManager.GetString("S_MI_2140", resourceCulture);
            }
        }

        public static string S_MI_2141
        {
            get
            {
                return ResourceManager.GetString("S_MI_2141", resourceCulture);
            }
        }

        public static string S_MI_2142
        {
            get
            {
                return ResourceManager.GetString("S_MI_2142", resourceCulture);
            }
        }

        public static string S_MI_2143
        {
            get
            {
                return ResourceManager.GetString("S_MI_2143", resourceCulture);
            }
        }

        public static string S_MI_2144
        {
            get
            {
                return ResourceManager.GetString("S_MI_2144", resourceCulture);
            }
        }

        public static string S_MI_2145
        {
            get
            {
                return ResourceManager.GetString("S_MI_2145", resourceCulture);
            }
        }

        public static string S_MI_2146
        {
            get
            {
                return ResourceManager.GetString("S_MI_2146", resourceCulture);
            }
        }

        public static string S_MI_2147
        {
            get
            {
                return ResourceManager.GetString("S_MI_2147", resourceCulture);
            }
        }

        public static string S_MI_2148
        {
            get
            {
                return ResourceManager.GetString("S_MI_2148", resourceCulture);
            }
        }

        public static string S_MI_2149
        {
            get
            {
                return ResourceManager.GetString("S_MI_2149", resourceCulture);
            }
        }

        public static string S_MI_2150
        {
            get
            {
                return ResourceManager.GetString("S_MI_2150", resourceCulture);
            }
        }

        public static string S_MI_2151
        {
            get
            {
                return ResourceManager.GetString("S_MI_2151", resourceCulture);
            }
        }

        public static string S_MI_2152
        {
            get
            {
                return ResourceManager.GetString("S_MI_2152", resourceCulture);
            }
        }

        public static string S_MI_2202
        {
            get
            {
                return ResourceManager.GetString("S_MI_2202", resourceCulture);
            }
        }

        public static string S_MI_2203
        {
            get
            {
                return ResourceManager.GetString("S_MI_2203", resourceCulture);
            }
        }

        public static string S_MI_2205
        {
            get
            {
                return ResourceManager.GetString("S_MI_2205", resourceCulture);
            }
        }

        public static string S_MI_2206
        {
            get
            {
                return ResourceManager.GetString("S_MI_2206", resourceCulture);
            }
        }

        public static string S_MI_2207
        {
            get
            {
                return ResourceManager.GetString("S_MI_2207", resourceCulture);
            }
        }

        public static string S_MI_2208
        {
            get
            {
                return ResourceManager.GetString("S_MI_2208", resourceCulture);
            }
        }

        public static string S_MI_2209
        {
            get
            {
                return ResourceManager.GetString("S_MI_2209", resourceCulture);
            }
        }

        public static string S_MI_2211
        {
            get
            {
                return ResourceManager.GetString("S_MI_2211", resourceCulture);
            }
        }

        public static string S_MI_2212
        {
            get
            {
                return ResourceManager.GetString("S_MI_2212", resourceCulture);
            }
        }

        public static string S_MI_2219
        {
            get
            {
                return ResourceManager.GetString("S_MI_2219", resourceCulture);
            }
        }

        public static string S_MI_2221
        {
            get
            {
                return ResourceManager.GetString("S_MI_2221", resourceCulture);
            }
        }

        public static string S_MI_2222
        {
            get
            {
                return ResourceManager.GetString("S_MI_2222", resourceCulture);
            }
        }

        public static string S_MI_2223
        {
            get
            {
                return ResourceManager.GetString("S_MI_2223", resourceCulture);
            }
        }

        public static string S_MI_2224
        {
            get
            {
                return ResourceManager.GetString("S_MI_2224", resourceCulture);
            }
        }

        public static string S_MI_2225
        {
            get
            {
                return ResourceManager.GetString("S_MI_2225", resourceCulture);
            }
        }

        public static string S_MI_2226
        {
            get
            {
                return ResourceManager.GetString("S_MI_2226", resourceCulture);
            }
        }

        public static string S_MI_2227
        {
            get
            {
                return ResourceManager.GetString("S_MI_2227", resourceCulture);
            }
        }

        public static string S_MI_2228
        {
            get
            {
                return ResourceManager.GetString("S_MI_2228", resourceCulture);
            }
        }

        public static string S_MI_2229
        {
            get
            {
                return ResourceManager.GetString("S_MI_2229", resourceCulture);
            }
        }

        public static string S_MI_2230
        {
            get
            {
                return ResourceManager.GetString("S_MI_2230", resourceCulture);
            }
        }

        public static string S_MI_2231
        {
            get
            {
                return ResourceManager.GetString("S_MI_2231", resourceCulture);
            }
        }

        public static string S_MI_2232
        {
            get
            {
                return ResourceManager.GetString("S_MI_2232", resourceCulture);
            }
        }

        public static string S_MI_2233
        {
            get
            {
                return ResourceManager.GetString("S_MI_2233", resourceCulture);
            }
        }

        public static string S_MI_2234
        {
            get
            {
                return ResourceManager.GetString("S_MI_2234", resourceCulture);
            }
        }

        public static string S_MI_2235
        {
            get
            {
                return ResourceManager.GetString("S_MI_2235", resourceCulture);
            }
        }

        public static string S_MI_2236
        {
            get
            {
                return ResourceManager.GetString("S_MI_2236", resourceCulture);
            }
        }

        public static string S_MI_2237
        {
            get
            {
                return ResourceManager.GetString("S_MI_2237", resourceCulture);
            }
        }

        public static string S_MI_2238
        {
            get
            {
                return ResourceManager.GetString("S_MI_2238", resourceCulture);
            }
        }

        public static string S_MI_2300
        {
            get
            {
                return ResourceManager.GetString("S_MI_2300", resourceCulture);
            }
        }

        public static string S_MI_2301
        {
            get
            {
                return ResourceManager.GetString("S_MI_2301", resourceCulture);
            }
        }

        public static string S_MI_2302
        {
            get
            {
                return ResourceManager.GetString("S_MI_2302", resourceCulture);
            }
        }

        public static string S_MI_2303
        {
            get
            {
                return ResourceManager.GetString("S_MI_2303", resourceCulture);
            }
        }

        public static string S_MI_2304
        {
            get
            {
                return ResourceManager.GetString("S_MI_2304", resourceCulture);
            }
        }

        public static string S_MI_2305
        {
            get
            {
                return ResourceManager.GetString("S_MI_2305", resourceCulture);
            }
        }

        public static string S_MI_2306
        {
            get
            {
                return ResourceManager.GetString("S_MI_2306", resourceCulture);
            }
        }

        public static string S_MI_2307
        {
            get
            {
                return ResourceManager.GetString("S_MI_2307", resourceCulture);
            }
        }

        public static string S_MI_2308
        {
            get
            {
                return ResourceManager.GetString("S_MI_2308", resourceCulture);
            }
        }

        public static string S_MI_2309
        {
            get
            {
                return ResourceManager.GetString("S_MI_2309", resourceCulture);
            }
        }

        public static string S_MI_2310
        {
            get
            {
                return ResourceManager.GetString("S_MI_2310", resourceCulture);
            }
        }

        public static string S_MI_2311
        {
            get
            {
                return ResourceManager.GetString("S_MI_2311", resourceCulture);
            }
        }

        public static string S_MI_2312
        {
            get
            {
                return ResourceManager.GetString("S_MI_2312", resourceCulture);
            }
        }

        public static string S_MI_2313
        {
            get
            {
                return ResourceManager.GetString("S_MI_2313", resourceCulture);
            }
        }

        public static string S_MI_2500
        {
            get
            {
                return ResourceManager.GetString("S_MI_2500", resourceCulture);
            }
        }

        public static string S_MI_2501
        {
            get
            {
                return ResourceManager.GetString("S_MI_2501", resourceCulture);
            }
        }

        public static string S_MI_2502
        {
            get
            {
                return ResourceManager.GetString("S_MI_2502", resourceCulture);
            }
        }

        public static string S_MI_2503
        {
            get
            {
                return ResourceManager.GetString("S_MI_2503", resourceCulture);
            }
        }

        public static string S_MI_2504
        {
            get
            {
                return ResourceManager.GetString("S_MI_2504", resourceCulture);
            }
        }

        public static string S_MI_2505
        {
            get
            {
                return ResourceManager.GetString("S_MI_2505", resourceCulture);
            }
        }

        public static string S_MI_2506
        {
            get
            {
                return ResourceManager.GetString("S_MI_2506", resourceCulture);
            }
        }

        public static string S_MI_2507
        {
            get
            {
                return ResourceManager.GetString("S_MI_2507", resourceCulture);
            }
        }

        public static string S_MI_2508
        {
            get
            {
                return ResourceManager.GetString("S_MI_2508", resourceCulture);
            }
        }

        public static string S_MI_2509
        {
            get
            {
                return ResourceManager.GetString("S_MI_2509", resourceCulture);
            }
        }

        public static string S_MI_2510
        {
            get
            {
                return ResourceManager.GetString("S_MI_2510", resourceCulture);
            }
        }

        public static string S_MI_2511
        {
            get
            {
                return ResourceManager.GetString("S_MI_2511", resourceCulture);
            }
        }

        public static string S_MI_2512
        {
            get
            {
                return ResourceManager.GetString("S_MI_2512", resourceCulture);
            }
        }

        public static string S_MI_2513
        {
            get
            {
                return ResourceManager.GetString("S_MI_2513", resourceCulture);
            }
        }

        public static string S_MI_2514
        {
            get
            {
                return ResourceManager.GetString("S_MI_2514", resourceCulture);
            }
        }

        public static string S_MI_2515
        {
            get
            {
                return ResourceManager.GetString("S_MI_2515", resourceCulture);
            }
        }

        public static string S_MI_2516
        {
            get
            {
                return ResourceManager.GetString("S_MI_2516", resourceCulture);
            }
        }

        public static string S_MI_2517
        {
            get
            {
                return ResourceManager.GetString("S_MI_2517", resourceCulture);
            }
        }

        public static string S_MI_2518
        {
            get
            {
                return ResourceManager.GetString("S_MI_2518", resourceCulture);
            }
        }

        public static string S_MI_2519
        {
            get
            {
                return ResourceManager.GetString("S_MI_2519", resourceCulture);
            }
        }

        public static string S_MI_2520
        {
            get
            {
                return ResourceManager.GetString("S_MI_2520", resourceCulture);
            }
        }

        public static string S_MI_2554
        {
            get
            {
                return ResourceManager.GetString("S_MI_2554", resourceCulture);
            }
        }

        public static string S_MI_2555
        {
            get
            {
                return ResourceManager.GetString("S_MI_2555", resourceCulture);
            }
        }

        public static string S_MI_2556
        {
            get
            {
                return ResourceManager.GetString("S_MI_2556", resourceCulture);
            }
        }

        public static string S_MI_2600
        {
            get
            {
                return ResourceManager.GetString("S_MI_2600", resourceCulture);
            }
        }

        public static string S_MI_2601
        {
            get
            {
                return ResourceManager.GetString("S_MI_2601", resourceCulture);
            }
        }

        public static string S_MI_2602
        {
            get
            {
                return ResourceManager.GetString("S_MI_2602", resourceCulture);
            }
        }

        public static string S_MI_2603
        {
            get
            {
                return ResourceManager.GetString("S_MI_2603", resourceCulture);
            }
        }

        public static string S_MI_2604
        {
            get
            {
                return ResourceManager.GetString("S_MI_2604", resourceCulture);
            }
        }

        public static string S_MI_2605
        {
            get
            {
                return ResourceManager.GetString("S_MI_2605", resourceCulture);
            }
        }

        public static string S_MI_2606
        {
            get
            {
                return ResourceManager.GetString("S_MI_2606", resourceCulture);
            }
        }

        public static string S_MI_2607
        {
            get
            {
                return ResourceManager.GetString("S_MI_2607", resourceCulture);
            }
        }

        public static string S_MI_2608
        {
            get
            {
                return ResourceManager.GetString("S_MI_2608", resourceCulture);
            }
        }

        public static string S_MI_2609
        {
            get
            {
                return ResourceManager.GetString("S_MI_2609", resourceCulture);
            }
        }

        public static string S_MI_2610
        {
            get
            {
                return ResourceManager.GetString("S_MI_2610", resourceCulture);
            }
        }

        public static string S_MI_2611
        {
            get
            {
                return ResourceManager.GetString("S_MI_2611", resourceCulture);
            }
        }

        public static string S_MI_2612
        {
            get
            {
                return ResourceManager.GetString("S_MI_2612", resourceCulture);
            }
        }

        public static string S_MI_2613
        {
            get
            {
                return ResourceManager.GetString("S_MI_2613", resourceCulture);
            }
        }

        public static string S_MI_2614
        {
            get
            {
                return ResourceManager.GetString("S_MI_2614", resourceCulture);
            }
        }

        public static string S_MI_2615
        {
            get
            {
                return ResourceManager.GetString("S_MI_2615", resourceCulture);
            }
        }

        public static string S_MI_2616
        {
            get
            {
                return ResourceManager.GetString("S_MI_2616", resourceCulture);
            }
        }

        public static string S_MI_2617
        {
            get
            {
                return ResourceManager.GetString("S_MI_2617", resourceCulture);
            }
        }

        public static string S_MI_2618
        {
            get
            {
                return ResourceManager.GetString("S_MI_2618", resourceCulture);
            }
        }

        public static string S_MI_2619
        {
            get
            {
                return ResourceManager.GetString("S_MI_2619", resourceCulture);
            }
        }

        public static string S_MI_2620
        {
            get
            {
                return ResourceManager.GetString("S_MI_2620", resourceCulture);
            }
        }

        public static string S_MI_2621
        {
            get
            {
                return ResourceManager.GetString("S_MI_2621", resourceCulture);
            }
        }

        public static string S_MI_2622
        {
            get
            {
                return ResourceManager.GetString("S_MI_2622", resourceCulture);
            }
        }

        public static string S_MI_2623
        {
            get
            {
                return ResourceManager.GetString("S_MI_2623", resourceCulture);
            }
        }

        public static string S_MI_2624
        {
            get
            {
                return ResourceManager.GetString("S_MI_2624", resourceCulture);
            }
        }

        public static string S_MI_2625
        {
            get
            {
                return ResourceManager.GetString("S_MI_2625", resourceCulture);
            }
        }

        public static string S_MI_2626
        {
            get
            {
                return ResourceManager.GetString("S_MI_2626", resourceCulture);
            }
        }

        public static string S_MI_2627
        {
            get
            {
                return ResourceManager.GetString("S_MI_2627", resourceCulture);
            }
        }

        public static string S_MI_2628
        {
            get
            {
                return ResourceManager.GetString("S_MI_2628", resourceCulture);
            }
        }

        public static string S_MI_2629
        {
            get
            {
                return ResourceManager.GetString("S_MI_2629", resourceCulture);
            }
        }

        public static string S_MI_2630
        {
            get
            {
                return ResourceManager.GetString("S_MI_2630", resourceCulture);
            }
        }

        public static string S_MI_2631
        {
            get
            {
                return ResourceManager.GetString("S_MI_2631", resourceCulture);
            }
        }

        public static string S_MI_2632
        {
            get
            {
                return ResourceManager.GetString("S_MI_2632", resourceCulture);
            }
        }

        public static string S_MI_2633
        {
            get
            {
                return ResourceManager.GetString("S_MI_2633", resourceCulture);
            }
        }

        public static string S_MI_2650
        {
            get
            {
                return ResourceManager.GetString("S_MI_2650", resourceCulture);
            }
        }

        public static string S_MI_2651
        {
            get
            {
                return ResourceManager.GetString("S_MI_2651", resourceCulture);
            }
        }

        public static string S_MI_2652
        {
            get
            {
                return ResourceManager.GetString("S_MI_2652", resourceCulture);
            }
        }

        public static string S_MI_2653
        {
            get
            {
                return ResourceManager.GetString("S_MI_2653", resourceCulture);
            }
        }

        public static string S_MI_2654
        {
            get
            {
                return ResourceManager.GetString("S_MI_2654", resourceCulture);
            }
        }

        public static string S_MI_2655
        {
            get
            {
                return ResourceManager.GetString("S_MI_2655", resourceCulture);
            }
        }

        public static string S_MI_2656
        {
            get
            {
                return ResourceManager.GetString("S_MI_2656", resourceCulture);
            }
        }

        public static string S_MI_2700
        {
            get
            {
                return ResourceManager.GetString("S_MI_2700", resourceCulture);
            }
        }

        public static string S_MI_2710
        {
            get
            {
                return ResourceManager.GetString("S_MI_2710", resourceCulture);
            }
        }

        public static string S_MI_2711
        {
            get
            {
                return ResourceManager.GetString("S_MI_2711", resourceCulture);
            }
        }

        public static string S_MI_2712
        {
            get
            {
                return ResourceManager.GetString("S_MI_2712", resourceCulture);
            }
        }

        public static string S_MI_2713
        {
            get
            {
                return ResourceManager.GetString("S_MI_2713", resourceCulture);
            }
        }

        public static string S_MI_2714
        {
            get
            {
                return ResourceManager.GetString("S_MI_2714", resourceCulture);
            }
        }

        public static string S_MI_2715
        {
            get
            {
                return ResourceManager.GetString("S_MI_2715", resourceCulture);
            }
        }

        public static string S_MI_2716
        {
            get
            {
                return ResourceManager.GetString("S_MI_2716", resourceCulture);
            }
        }

        public static string S_MI_2717
        {
            get
            {
                return ResourceManager.GetString("S_MI_2717", resourceCulture);
            }
        }

        public static string S_MI_2718
        {
            get
            {
                return ResourceManager.GetString("S_MI_2718", resourceCulture);
            }
        }

        public static string S_MI_2719
        {
            get
            {
                return ResourceManager.GetString("S_MI_2719", resourceCulture);
            }
        }

        public static string S_MI_2720
        {
            get
            {
                return ResourceManager.GetString("S_MI_2720", resourceCulture);
            }
        }

        public static string S_MI_2754
        {
            get
            {
                return ResourceManager.GetString("S_MI_2754", resourceCulture);
            }
        }

        public static string S_MI_2755
        {
            get
            {
                return ResourceManager.GetString("S_MI_2755", resourceCulture);
            }
        }

        public static string S_MI_2756
        {
            get
            {
                return ResourceManager.GetString("S_MI_2756", resourceCulture);
            }
        }

        public static string S_MI_2800
        {
            get
            {
                return ResourceManager.GetString("S_MI_2800", resourceCulture);
            }
        }

        public static string S_MI_2801
        {
            get
            {
                return ResourceManager.GetString("S_MI_2801", resourceCulture);
            }
        }

        public static string S_MI_2802
        {
            get
            {
                return ResourceManager.GetString("S_MI_2802", resourceCulture);
            }
        }

        public static string S_MI_2803
        {
            get
            {
                return ResourceManager.GetString("S_MI_2803", resourceCulture);
            }
        }

        public static string S_MI_2804
        {
            get
            {
                return ResourceManager.GetString("S_MI_2804", resourceCulture);
            }
        }

        public static string S_MI_2805
        {
            get
            {
                return ResourceManager.GetString("S_MI_2805", resourceCulture);
            }
        }

        public static string S_MI_2806
        {
            get
            {
                return ResourceManager.GetString("S_MI_2806", resourceCulture);
            }
        }

        public static string S_MI_2807
        {
            get
            {
                return ResourceManager.GetString("S_MI_2807", resourceCulture);
            }
        }

        public static string S_MI_2808
        {
            get
            {
                return ResourceManager.GetString("S_MI_2808", resourceCulture);
            }
        }

        public static string S_MI_2809
        {
            get
            {
                return ResourceManager.GetString("S_MI_2809", resourceCulture);
            }
        }

        public static string S_MI_2810
        {
            get
            {
                return ResourceManager.GetString("S_MI_2810", resourceCulture);
            }
        }

        public static string S_MI_2811
        {
            get
            {
                return ResourceManager.GetString("S_MI_2811", resourceCulture);
            }
        }

        public static string S_MI_2812
        {
            get
            {
                return ResourceManager.GetString("S_MI_2812", resourceCulture);
            }
        }

        public static string S_MI_2813
        {
            get
            {
                return ResourceManager.GetString("S_MI_2813", resourceCulture);
            }
        }
    }
}
