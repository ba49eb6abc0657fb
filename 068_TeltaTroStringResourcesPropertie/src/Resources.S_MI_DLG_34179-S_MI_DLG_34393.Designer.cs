namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_34179 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34179", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34180 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34180", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34181 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34181", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34182 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34182", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34183 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34183", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34184 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34184", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34185 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34185", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34186 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34186", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34187 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34187", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34188 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34188", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34189 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34189", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34190 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34190", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34191 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34191", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34192 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34192", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34193 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34193", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34194 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34194", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34195 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34195", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34196 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34196", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34197 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34197", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34198 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34198", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34199 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34199", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34200 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34200", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34201 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34201", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34202 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34202", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34203 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34203", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34204 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34204", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34205 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34205", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34206 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34206", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34207 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34207", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34208 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34208", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34209 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34209", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34210 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34210", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34211 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34211", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34212 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34212", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34213 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34213", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34214 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34214", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34215 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34215", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34216 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34216", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34217 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34217", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34218 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34218", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34219 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34219", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34220 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34220", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34221 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34221", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34222 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34222", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34223 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34223", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34224 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34224", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34225 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34225", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34226 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34226", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34227 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34227", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34228 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34228", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34229 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34229", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34230 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34230", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34231 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34231", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34232 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34232", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34233 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34233", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34234 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34234", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34235 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34235", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34236 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34236", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34237 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34237", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34238 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34238", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34239 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34239", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34240 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34240", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34241 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34241", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34242 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34242", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34243 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34243", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34244 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34244", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34245 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34245", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34246 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34246", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34247 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34247", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34248 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34248", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34249 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34249", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34250 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34250", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34251 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34251", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34252 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34252", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34253 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34253", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34254 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34254", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34255 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34255", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34256 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34256", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34257 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34257", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34258 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34258", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34259 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34259", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34260 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34260", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34261 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34261", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34262 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34262", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34263 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34263", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34264 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34264", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34265 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34265", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34266 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34266", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34267 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34267", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34268 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34268", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34269 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34269", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34270 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34270", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34271 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34271", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34272 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34272", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34273 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34273", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34274 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34274", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34275 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34275", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34276 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34276", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34277 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34277", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34278 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34278", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34279 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34279", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34280 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34280", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34281 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34281", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34282 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34282", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34283 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34283", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34284 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34284", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34285 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34285", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34286 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34286", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34287 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34287", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34288 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34288", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34289 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34289", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34290 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34290", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34291 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34291", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34292 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34292", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34293 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34293", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34294 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34294", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34295 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34295", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34296 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34296", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34297 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34297", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34298 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34298", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34299 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34299", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34300 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34300", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34301 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34301", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34302 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34302", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34303 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34303", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34304 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34304", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34305 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34305", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34306 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34306", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34307 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34307", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34308 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34308", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34309 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34309", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34310 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34310", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34311 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34311", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34312 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34312", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34313 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34313", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34314 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34314", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34315 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34315", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34316 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34316", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34317 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34317", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34318 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34318", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34319 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34319", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34320 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34320", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34321 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34321", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34322 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34322", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34323 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34323", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34324 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34324", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34325 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34325", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34326 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34326", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34327 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34327", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34328 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34328", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34329 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34329", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34330 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34330", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34331 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34331", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34332 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34332", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34333 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34333", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34334 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34334", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34335 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34335", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34336 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34336", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34337 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34337", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34338 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34338", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34339 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34339", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34340 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34340", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34341 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34341", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34342 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34342", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34343 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34343", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34344 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34344", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34345 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34345", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34346 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34346", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34347 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34347", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34348 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34348", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34349 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34349", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34350 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34350", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34351 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34351", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34352 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34352", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34353 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34353", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34354 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34354", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34355 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34355", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34356 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34356", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34357 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34357", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34358 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34358", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34359 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34359", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34360 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34360", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34361 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34361", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34362 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34362", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34363 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34363", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34364 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34364", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34365 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34365", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34366 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34366", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34367 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34367", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34368 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34368", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34369 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34369", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34370 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34370", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34371 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34371", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34372 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34372", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34373 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34373", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34374 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34374", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34375 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34375", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34376 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34376", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34377 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34377", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34378 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34378", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34379 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34379", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34380 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34380", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34381 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34381", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34382 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34382", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34383 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34383", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34384 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34384", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34385 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34385", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34386 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34386", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34387 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34387", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34388 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34388", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34389 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34389", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34390 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34390", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34391 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34391", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34392 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34392", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34393 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34393", resourceCulture);
            }
        }
    }
}
