namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        public static string S_MI_DLG_33104 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33104", resourceCulture);
            }
        }
        public static string S_MI_DLG_33105 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33105", resourceCulture);
            }
        }
        public static string S_MI_DLG_33106 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33106", resourceCulture);
            }
        }
        public static string S_MI_DLG_33107 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33107", resourceCulture);
            }
        }
        public static string S_MI_DLG_33108 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33108", resourceCulture);
            }
        }
        public static string S_MI_DLG_33109 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33109", resourceCulture);
            }
        }
        public static string S_MI_DLG_33110 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33110", resourceCulture);
            }
        }
        public static string S_MI_DLG_33111 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33111", resourceCulture);
            }
        }
        public static string S_MI_DLG_33112 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33112", resourceCulture);
            }
        }
        public static string S_MI_DLG_33113 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33113", resourceCulture);
            }
        }
        public static string S_MI_DLG_33114 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33114", resourceCulture);
            }
        }
        public static string S_MI_DLG_33115 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33115", resourceCulture);
            }
        }
        public static string S_MI_DLG_33116 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33116", resourceCulture);
            }
        }
        public static string S_MI_DLG_33117 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33117", resourceCulture);
            }
        }
        public static string S_MI_DLG_33118 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33118", resourceCulture);
            }
        }
        public static string S_MI_DLG_33119 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33119", resourceCulture);
            }
        }
        public static string S_MI_DLG_33120 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33120", resourceCulture);
            }
        }
        public static string S_MI_DLG_33121 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33121", resourceCulture);
            }
        }
        public static string S_MI_DLG_33122 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33122", resourceCulture);
            }
        }
        public static string S_MI_DLG_33123 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33123", resourceCulture);
            }
        }
        public static string S_MI_DLG_33124 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33124", resourceCulture);
            }
        }
        public static string S_MI_DLG_33125 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33125", resourceCulture);
            }
        }
        public static string S_MI_DLG_33126 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33126", resourceCulture);
            }
        }
        public static string S_MI_DLG_33127 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33127", resourceCulture);
            }
        }
        public static string S_MI_DLG_33128 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33128", resourceCulture);
            }
        }
        public static string S_MI_DLG_33129 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33129", resourceCulture);
            }
        }
        public static string S_MI_DLG_33130 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33130", resourceCulture);
            }
        }
        public static string S_MI_DLG_33131 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33131", resourceCulture);
            }
        }
        public static string S_MI_DLG_33132 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33132", resourceCulture);
            }
        }
        public static string S_MI_DLG_33133 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33133", resourceCulture);
            }
        }
        public static string S_MI_DLG_33134 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33134", resourceCulture);
            }
        }
        public static string S_MI_DLG_33135 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33135", resourceCulture);
            }
        }
        public static string S_MI_DLG_33136 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33136", resourceCulture);
            }
        }
        public static string S_MI_DLG_33137 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33137", resourceCulture);
            }
        }
        public static string S_MI_DLG_33138 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33138", resourceCulture);
            }
        }
        public static string S_MI_DLG_33139 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33139", resourceCulture);
            }
        }
        public static string S_MI_DLG_33140 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33140", resourceCulture);
            }
        }
        public static string S_MI_DLG_33141 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33141", resourceCulture);
            }
        }
        public static string S_MI_DLG_33142 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33142", resourceCulture);
            }
        }
        public static string S_MI_DLG_33143 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33143", resourceCulture);
            }
        }
        public static string S_MI_DLG_33144 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33144", resourceCulture);
            }
        }
        public static string S_MI_DLG_33145 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33145", resourceCulture);
            }
        }
        public static string S_MI_DLG_33146 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33146", resourceCulture);
            }
        }
        public static string S_MI_DLG_33147 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33147", resourceCulture);
            }
        }
        public static string S_MI_DLG_33148 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33148", resourceCulture);
            }
        }
        public static string S_MI_DLG_33149 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33149", resourceCulture);
            }
        }
        public static string S_MI_DLG_33150 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33150", resourceCulture);
            }
        }
        public static string S_MI_DLG_33151 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33151", resourceCulture);
            }
        }
        public static string S_MI_DLG_33152 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33152", resourceCulture);
            }
        }
        public static string S_MI_DLG_33153 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33153", resourceCulture);
            }
        }
        public static string S_MI_DLG_33154 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33154", resourceCulture);
            }
        }
        public static string S_MI_DLG_33155 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33155", resourceCulture);
            }
        }
        public static string S_MI_DLG_33156 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33156", resourceCulture);
            }
        }
        public static string S_MI_DLG_33157 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33157", resourceCulture);
            }
        }
        public static string S_MI_DLG_33158 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33158", resourceCulture);
            }
        }
        public static string S_MI_DLG_33159 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33159", resourceCulture);
            }
        }
        public static string S_MI_DLG_33160 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33160", resourceCulture);
            }
        }
        public static string S_MI_DLG_33161 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33161", resourceCulture);
            }
        }
        public static string S_MI_DLG_33162 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33162", resourceCulture);
            }
        }
        public static string S_MI_DLG_33163 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33163", resourceCulture);
            }
        }
        public static string S_MI_DLG_33164 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33164", resourceCulture);
            }
        }
        public static string S_MI_DLG_33165 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33165", resourceCulture);
            }
        }
        public static string S_MI_DLG_33166 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33166", resourceCulture);
            }
        }
        public static string S_MI_DLG_33167 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33167", resourceCulture);
            }
        }
        public static string S_MI_DLG_33168 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33168", resourceCulture);
            }
        }
        public static string S_MI_DLG_33169 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33169", resourceCulture);
            }
        }
        public static string S_MI_DLG_33170 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33170", resourceCulture);
            }
        }
        public static string S_MI_DLG_33171 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33171", resourceCulture);
            }
        }
        public static string S_MI_DLG_33172 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33172", resourceCulture);
            }
        }
        public static string S_MI_DLG_33173 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33173", resourceCulture);
            }
        }
        public static string S_MI_DLG_33174 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33174", resourceCulture);
            }
        }
        public static string S_MI_DLG_33175 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33175", resourceCulture);
            }
        }
        public static string S_MI_DLG_33176 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33176", resourceCulture);
            }
        }
        public static string S_MI_DLG_33177 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33177", resourceCulture);
            }
        }
        public static string S_MI_DLG_33178 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33178", resourceCulture);
            }
        }
        public static string S_MI_DLG_33179 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33179", resourceCulture);
            }
        }
        public static string S_MI_DLG_33180 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33180", resourceCulture);
            }
        }
        public static string S_MI_DLG_33181 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33181", resourceCulture);
            }
        }
        public static string S_MI_DLG_33182 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33182", resourceCulture);
            }
        }
        public static string S_MI_DLG_33183 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33183", resourceCulture);
            }
        }
        public static string S_MI_DLG_33184 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33184", resourceCulture);
            }
        }
        public static string S_MI_DLG_33185 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33185", resourceCulture);
            }
        }
        public static string S_MI_DLG_33186 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33186", resourceCulture);
            }
        }
        public static string S_MI_DLG_33187 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33187", resourceCulture);
            }
        }
        public static string S_MI_DLG_33188 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33188", resourceCulture);
            }
        }
        public static string S_MI_DLG_33189 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33189", resourceCulture);
            }
        }
        public static string S_MI_DLG_33190 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33190", resourceCulture);
            }
        }
        public static string S_MI_DLG_33191 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33191", resourceCulture);
            }
        }
        public static string S_MI_DLG_33192 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33192", resourceCulture);
            }
        }
        public static string S_MI_DLG_33193 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33193", resourceCulture);
            }
        }
        public static string S_MI_DLG_33194 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33194", resourceCulture);
            }
        }
        public static string S_MI_DLG_33195 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33195", resourceCulture);
            }
        }
        public static string S_MI_DLG_33196 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33196", resourceCulture);
            }
        }
        public static string S_MI_DLG_33197 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33197", resourceCulture);
            }
        }
        public static string S_MI_DLG_33198 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33198", resourceCulture);
            }
        }
        public static string S_MI_DLG_33199 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33199", resourceCulture);
            }
        }
        public static string S_MI_DLG_33200 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33200", resourceCulture);
            }
        }
        public static string S_MI_DLG_33201 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33201", resourceCulture);
            }
        }
        public static string S_MI_DLG_33202 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33202", resourceCulture);
            }
        }
        public static string S_MI_DLG_33203 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33203", resourceCulture);
            }
        }
        public static string S_MI_DLG_33204 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33204", resourceCulture);
            }
        }
        public static string S_MI_DLG_33205 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33205", resourceCulture);
            }
        }
        public static string S_MI_DLG_33206 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33206", resourceCulture);
            }
        }
        public static string S_MI_DLG_33207 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33207", resourceCulture);
            }
        }
        public static string S_MI_DLG_33208 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33208", resourceCulture);
            }
        }
        public static string S_MI_DLG_33209 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33209", resourceCulture);
            }
        }
        public static string S_MI_DLG_33210 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33210", resourceCulture);
            }
        }
        public static string S_MI_DLG_33211 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33211", resourceCulture);
            }
        }
        public static string S_MI_DLG_33212 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33212", resourceCulture);
            }
        }
        public static string S_MI_DLG_33213 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33213", resourceCulture);
            }
        }
        public static string S_MI_DLG_33214 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33214", resourceCulture);
            }
        }
        public static string S_MI_DLG_33215 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33215", resourceCulture);
            }
        }
        public static string S_MI_DLG_33216 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33216", resourceCulture);
            }
        }
        public static string S_MI_DLG_33217 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33217", resourceCulture);
            }
        }
        public static string S_MI_DLG_33218 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33218", resourceCulture);
            }
        }
        public static string S_MI_DLG_33219 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33219", resourceCulture);
            }
        }
        public static string S_MI_DLG_33220 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33220", resourceCulture);
            }
        }
        public static string S_MI_DLG_33221 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33221", resourceCulture);
            }
        }
        public static string S_MI_DLG_33222 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33222", resourceCulture);
            }
        }
        public static string S_MI_DLG_33223 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33223", resourceCulture);
            }
        }
        public static string S_MI_DLG_33224 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33224", resourceCulture);
            }
        }
        public static string S_MI_DLG_33225 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33225", resourceCulture);
            }
        }
        public static string S_MI_DLG_33226 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33226", resourceCulture);
            }
        }
        public static string S_MI_DLG_33227 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33227", resourceCulture);
            }
        }
        public static string S_MI_DLG_33228 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33228", resourceCulture);
            }
        }
        public static string S_MI_DLG_33229 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33229", resourceCulture);
            }
        }
        public static string S_MI_DLG_33230 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33230", resourceCulture);
            }
        }
        public static string S_MI_DLG_33231 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33231", resourceCulture);
            }
        }
        public static string S_MI_DLG_33232 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33232", resourceCulture);
            }
        }
        public static string S_MI_DLG_33233 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33233", resourceCulture);
            }
        }
        public static string S_MI_DLG_33234 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33234", resourceCulture);
            }
        }
        public static string S_MI_DLG_33235 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33235", resourceCulture);
            }
        }
        public static string S_MI_DLG_33236 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33236", resourceCulture);
            }
        }
        public static string S_MI_DLG_33237 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33237", resourceCulture);
            }
        }
        public static string S_MI_DLG_33238 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33238", resourceCulture);
            }
        }
        public static string S_MI_DLG_33239 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33239", resourceCulture);
            }
        }
        public static string S_MI_DLG_33240 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33240", resourceCulture);
            }
        }
        public static string S_MI_DLG_33241 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33241", resourceCulture);
            }
        }
        public static string S_MI_DLG_33242 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33242", resourceCulture);
            }
        }
        public static string S_MI_DLG_33243 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33243", resourceCulture);
            }
        }
        public static string S_MI_DLG_33244 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33244", resourceCulture);
            }
        }
        public static string S_MI_DLG_33245 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33245", resourceCulture);
            }
        }
        public static string S_MI_DLG_33246 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33246", resourceCulture);
            }
        }
        public static string S_MI_DLG_33247 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33247", resourceCulture);
            }
        }
        public static string S_MI_DLG_33248 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33248", resourceCulture);
            }
        }
        public static string S_MI_DLG_33249 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33249", resourceCulture);
            }
        }
        public static string S_MI_DLG_33250 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33250", resourceCulture);
            }
        }
        public static string S_MI_DLG_33251 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33251", resourceCulture);
            }
        }
        public static string S_MI_DLG_33252 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33252", resourceCulture);
            }
        }
        public static string S_MI_DLG_33253 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33253", resourceCulture);
            }
        }
        public static string S_MI_DLG_33254 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33254", resourceCulture);
            }
        }
        public static string S_MI_DLG_33255 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33255", resourceCulture);
            }
        }
        public static string S_MI_DLG_33256 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33256", resourceCulture);
            }
        }
        public static string S_MI_DLG_33257 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33257", resourceCulture);
            }
        }
        public static string S_MI_DLG_33258 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33258", resourceCulture);
            }
        }
        public static string S_MI_DLG_33259 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33259", resourceCulture);
            }
        }
        public static string S_MI_DLG_33260 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33260", resourceCulture);
            }
        }
        public static string S_MI_DLG_33261 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33261", resourceCulture);
            }
        }
        public static string S_MI_DLG_33262 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33262", resourceCulture);
            }
        }
        public static string S_MI_DLG_33263 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33263", resourceCulture);
            }
        }
        public static string S_MI_DLG_33264 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33264", resourceCulture);
            }
        }
        public static string S_MI_DLG_33265 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33265", resourceCulture);
            }
        }
        public static string S_MI_DLG_33266 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33266", resourceCulture);
            }
        }
        public static string S_MI_DLG_33267 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33267", resourceCulture);
            }
        }
        public static string S_MI_DLG_33268 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33268", resourceCulture);
            }
        }
        public static string S_MI_DLG_33269 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33269", resourceCulture);
            }
        }
        public static string S_MI_DLG_33270 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33270", resourceCulture);
            }
        }
        public static string S_MI_DLG_33271 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33271", resourceCulture);
            }
        }
        public static string S_MI_DLG_33272 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33272", resourceCulture);
            }
        }
        public static string S_MI_DLG_33273 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33273", resourceCulture);
            }
        }
        public static string S_MI_DLG_33274 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33274", resourceCulture);
            }
        }
        public static string S_MI_DLG_33275 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33275", resourceCulture);
            }
        }
        public static string S_MI_DLG_33276 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33276", resourceCulture);
            }
        }
        public static string S_MI_DLG_33277 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33277", resourceCulture);
            }
        }
        public static string S_MI_DLG_33278 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33278", resourceCulture);
            }
        }
        public static string S_MI_DLG_33279 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33279", resourceCulture);
            }
        }
        public static string S_MI_DLG_33280 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33280", resourceCulture);
            }
        }
        public static string S_MI_DLG_33281 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33281", resourceCulture);
            }
        }
        public static string S_MI_DLG_33282 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33282", resourceCulture);
            }
        }
        public static string S_MI_DLG_33283 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33283", resourceCulture);
            }
        }
        public static string S_MI_DLG_33284 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33284", resourceCulture);
            }
        }
        public static string S_MI_DLG_33285 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33285", resourceCulture);
            }
        }
        public static string S_MI_DLG_33286 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33286", resourceCulture);
            }
        }
        public static string S_MI_DLG_33287 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33287", resourceCulture);
            }
        }
        public static string S_MI_DLG_33288 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33288", resourceCulture);
            }
        }
        public static string S_MI_DLG_33289 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33289", resourceCulture);
            }
        }
        public static string S_MI_DLG_33290 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33290", resourceCulture);
            }
        }
        public static string S_MI_DLG_33291 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33291", resourceCulture);
            }
        }
        public static string S_MI_DLG_33292 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33292", resourceCulture);
            }
        }
        public static string S_MI_DLG_33293 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33293", resourceCulture);
            }
        }
        public static string S_MI_DLG_33294 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33294", resourceCulture);
            }
        }
        public static string S_MI_DLG_33295 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33295", resourceCulture);
            }
        }
        public static string S_MI_DLG_33296 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33296", resourceCulture);
            }
        }
        public static string S_MI_DLG_33297 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33297", resourceCulture);
            }
        }
        public static string S_MI_DLG_33298 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33298", resourceCulture);
            }
        }
        public static string S_MI_DLG_33299 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33299", resourceCulture);
            }
        }
        public static string S_MI_DLG_33300 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33300", resourceCulture);
            }
        }
        public static string S_MI_DLG_33301 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33301", resourceCulture);
            }
        }
        public static string S_MI_DLG_33302 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33302", resourceCulture);
            }
        }
        public static string S_MI_DLG_33303 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33303", resourceCulture);
            }
        }
        public static string S_MI_DLG_33304 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33304", resourceCulture);
            }
        }
        public static string S_MI_DLG_33305 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33305", resourceCulture);
            }
        }
        public static string S_MI_DLG_33306 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33306", resourceCulture);
            }
        }
        public static string S_MI_DLG_33307 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33307", resourceCulture);
            }
        }
        public static string S_MI_DLG_33308 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33308", resourceCulture);
            }
        }
        public static string S_MI_DLG_33309 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33309", resourceCulture);
            }
        }
        public static string S_MI_DLG_33310 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33310", resourceCulture);
            }
        }
        public static string S_MI_DLG_33311 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33311", resourceCulture);
            }
        }
        public static string S_MI_DLG_33312 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33312", resourceCulture);
            }
        }
        public static string S_MI_DLG_33313 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33313", resourceCulture);
            }
        }
        public static string S_MI_DLG_33314 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33314", resourceCulture);
            }
        }
        public static string S_MI_DLG_33315 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33315", resourceCulture);
            }
        }
        public static string S_MI_DLG_33316 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33316", resourceCulture);
            }
        }
        public static string S_MI_DLG_33317 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33317", resourceCulture);
            }
        }
        public static string S_MI_DLG_33318 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33318", resourceCulture);
            }
        }
    }
}
