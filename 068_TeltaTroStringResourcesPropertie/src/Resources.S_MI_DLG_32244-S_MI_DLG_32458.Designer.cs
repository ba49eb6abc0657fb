namespace TeltaTro.StringResources.Properties {
    
    
    public partial class Resources {

        public static string S_MI_DLG_32244 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32244", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32245 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32245", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32246 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32246", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32247 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32247", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32248 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32248", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32249 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32249", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32250 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32250", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32251 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32251", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32252 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32252", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32253 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32253", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32254 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32254", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32255 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32255", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32256 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32256", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32257 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32257", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32258 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32258", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32259 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32259", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32260 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32260", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32261 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32261", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32262 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32262", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32263 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32263", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32264 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32264", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32265 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32265", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32266 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32266", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32267 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32267", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32268 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32268", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32269 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32269", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32270 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32270", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32271 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32271", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32272 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32272", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32273 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32273", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32274 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32274", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32275 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32275", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32276 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32276", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32277 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32277", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32278 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32278", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32279 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32279", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32280 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32280", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32281 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32281", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32282 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32282", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32283 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32283", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32284 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32284", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32285 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32285", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32286 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32286", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32287 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32287", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32288 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32288", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32289 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32289", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32290 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32290", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32291 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32291", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32292 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32292", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32293 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32293", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32294 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32294", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32295 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32295", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32296 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32296", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32297 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32297", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32298 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32298", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32299 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32299", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32300 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32300", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32301 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32301", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32302 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32302", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32303 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32303", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32304 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32304", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32305 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32305", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32306 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32306", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32307 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32307", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32308 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32308", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32309 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32309", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32310 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32310", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32311 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32311", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32312 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32312", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32313 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32313", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32314 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32314", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32315 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32315", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32316 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32316", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32317 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32317", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32318 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32318", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32319 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32319", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32320 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32320", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32321 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32321", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32322 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32322", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32323 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32323", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32324 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32324", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32325 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32325", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32326 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32326", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32327 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32327", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32328 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32328", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32329 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32329", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32330 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32330", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32331 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32331", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32332 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32332", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32333 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32333", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32334 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32334", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32335 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32335", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32336 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32336", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32337 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32337", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32338 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32338", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32339 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32339", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32340 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32340", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32341 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32341", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32342 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32342", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32343 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32343", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32344 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32344", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32345 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32345", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32346 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32346", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32347 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32347", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32348 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32348", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32349 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32349", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32350 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32350", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32351 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32351", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32352 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32352", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32353 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32353", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32354 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32354", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32355 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32355", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32356 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32356", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32357 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32357", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32358 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32358", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32359 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32359", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32360 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32360", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32361 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32361", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32362 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32362", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32363 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32363", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32364 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32364", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32365 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32365", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32366 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32366", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32367 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32367", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32368 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32368", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32369 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32369", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32370 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32370", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32371 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32371", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32372 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32372", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32373 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32373", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32374 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32374", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32375 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32375", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32376 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32376", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32377 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32377", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32378 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32378", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32379 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32379", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32380 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32380", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32381 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32381", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32382 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32382", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32383 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32383", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32384 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32384", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32385 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32385", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32386 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32386", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32387 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32387", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32388 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32388", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32389 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32389", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32390 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32390", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32391 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32391", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32392 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32392", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32393 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32393", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32394 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32394", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32395 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32395", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32396 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32396", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32397 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32397", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32398 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32398", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32399 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32399", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32400 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32400", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32401 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32401", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32402 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32402", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32403 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32403", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32404 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32404", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32405 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32405", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32406 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32406", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32407 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32407", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32408 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32408", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32409 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32409", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32410 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32410", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32411 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32411", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32412 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32412", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32413 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32413", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32414 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32414", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32415 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32415", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32416 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32416", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32417 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32417", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32418 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32418", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32419 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32419", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32420 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32420", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32421 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32421", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32422 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32422", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32423 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32423", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32424 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32424", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32425 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32425", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32426 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32426", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32427 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32427", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32428 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32428", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32429 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32429", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32430 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32430", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32431 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32431", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32432 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32432", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32433 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32433", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32434 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32434", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32435 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32435", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32436 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32436", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32437 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32437", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32438 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32438", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32439 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32439", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32440 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32440", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32441 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32441", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32442 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32442", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32443 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32443", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32444 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32444", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32445 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32445", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32446 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32446", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32447 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32447", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32448 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32448", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32449 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32449", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32450 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32450", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32451 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32451", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32452 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32452", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32453 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32453", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32454 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32454", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32455 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32455", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32456 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32456", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32457 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32457", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_32458 {
            get {
                return ResourceManager.GetString("S_MI_DLG_32458", resourceCulture);
            }
        }
    }
}
