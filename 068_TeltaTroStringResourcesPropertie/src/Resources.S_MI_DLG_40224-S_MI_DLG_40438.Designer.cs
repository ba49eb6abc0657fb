namespace TeltaTro.StringResources.Properties {
    public partial class Resources {

        public static string S_MI_DLG_40224 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40224", resourceCulture);
            }
        }

        public static string S_MI_DLG_40225 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40225", resourceCulture);
            }
        }

        public static string S_MI_DLG_40226 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40226", resourceCulture);
            }
        }

        public static string S_MI_DLG_40227 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40227", resourceCulture);
            }
        }

        public static string S_MI_DLG_40228 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40228", resourceCulture);
            }
        }

        public static string S_MI_DLG_40229 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40229", resourceCulture);
            }
        }

        public static string S_MI_DLG_40230 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40230", resourceCulture);
            }
        }

        public static string S_MI_DLG_40231 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40231", resourceCulture);
            }
        }

        public static string S_MI_DLG_40232 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40232", resourceCulture);
            }
        }

        public static string S_MI_DLG_40233 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40233", resourceCulture);
            }
        }

        public static string S_MI_DLG_40234 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40234", resourceCulture);
            }
        }

        public static string S_MI_DLG_40235 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40235", resourceCulture);
            }
        }

        public static string S_MI_DLG_40236 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40236", resourceCulture);
            }
        }

        public static string S_MI_DLG_40237 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40237", resourceCulture);
            }
        }

        public static string S_MI_DLG_40238 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40238", resourceCulture);
            }
        }

        public static string S_MI_DLG_40239 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40239", resourceCulture);
            }
        }

        public static string S_MI_DLG_40240 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40240", resourceCulture);
            }
        }

        public static string S_MI_DLG_40241 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40241", resourceCulture);
            }
        }

        public static string S_MI_DLG_40242 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40242", resourceCulture);
            }
        }

        public static string S_MI_DLG_40243 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40243", resourceCulture);
            }
        }

        public static string S_MI_DLG_40244 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40244", resourceCulture);
            }
        }

        public static string S_MI_DLG_40245 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40245", resourceCulture);
            }
        }

        public static string S_MI_DLG_40246 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40246", resourceCulture);
            }
        }

        public static string S_MI_DLG_40247 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40247", resourceCulture);
            }
        }

        public static string S_MI_DLG_40248 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40248", resourceCulture);
            }
        }

        public static string S_MI_DLG_40249 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40249", resourceCulture);
            }
        }

        public static string S_MI_DLG_40250 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40250", resourceCulture);
            }
        }

        public static string S_MI_DLG_40251 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40251", resourceCulture);
            }
        }

        public static string S_MI_DLG_40252 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40252", resourceCulture);
            }
        }

        public static string S_MI_DLG_40253 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40253", resourceCulture);
            }
        }

        public static string S_MI_DLG_40254 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40254", resourceCulture);
            }
        }

        public static string S_MI_DLG_40255 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40255", resourceCulture);
            }
        }

        public static string S_MI_DLG_40256 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40256", resourceCulture);
            }
        }

        public static string S_MI_DLG_40257 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40257", resourceCulture);
            }
        }

        public static string S_MI_DLG_40258 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40258", resourceCulture);
            }
        }

        public static string S_MI_DLG_40259 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40259", resourceCulture);
            }
        }

        public static string S_MI_DLG_40260 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40260", resourceCulture);
            }
        }

        public static string S_MI_DLG_40261 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40261", resourceCulture);
            }
        }

        public static string S_MI_DLG_40262 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40262", resourceCulture);
            }
        }

        public static string S_MI_DLG_40263 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40263", resourceCulture);
            }
        }

        public static string S_MI_DLG_40264 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40264", resourceCulture);
            }
        }

        public static string S_MI_DLG_40265 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40265", resourceCulture);
            }
        }

        public static string S_MI_DLG_40266 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40266", resourceCulture);
            }
        }

        public static string S_MI_DLG_40267 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40267", resourceCulture);
            }
        }

        public static string S_MI_DLG_40268 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40268", resourceCulture);
            }
        }

        public static string S_MI_DLG_40269 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40269", resourceCulture);
            }
        }

        public static string S_MI_DLG_40270 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40270", resourceCulture);
            }
        }

        public static string S_MI_DLG_40271 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40271", resourceCulture);
            }
        }

        public static string S_MI_DLG_40272 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40272", resourceCulture);
            }
        }

        public static string S_MI_DLG_40273 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40273", resourceCulture);
            }
        }

        public static string S_MI_DLG_40274 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40274", resourceCulture);
            }
        }

        public static string S_MI_DLG_40275 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40275", resourceCulture);
            }
        }

        public static string S_MI_DLG_40276 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40276", resourceCulture);
            }
        }

        public static string S_MI_DLG_40277 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40277", resourceCulture);
            }
        }

        public static string S_MI_DLG_40278 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40278", resourceCulture);
            }
        }

        public static string S_MI_DLG_40279 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40279", resourceCulture);
            }
        }

        public static string S_MI_DLG_40280 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40280", resourceCulture);
            }
        }

        public static string S_MI_DLG_40281 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40281", resourceCulture);
            }
        }

        public static string S_MI_DLG_40282 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40282", resourceCulture);
            }
        }

        public static string S_MI_DLG_40283 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40283", resourceCulture);
            }
        }

        public static string S_MI_DLG_40284 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40284", resourceCulture);
            }
        }

        public static string S_MI_DLG_40285 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40285", resourceCulture);
            }
        }

        public static string S_MI_DLG_40286 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40286", resourceCulture);
            }
        }

        public static string S_MI_DLG_40287 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40287", resourceCulture);
            }
        }

        public static string S_MI_DLG_40288 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40288", resourceCulture);
            }
        }

        public static string S_MI_DLG_40289 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40289", resourceCulture);
            }
        }

        public static string S_MI_DLG_40290 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40290", resourceCulture);
            }
        }

        public static string S_MI_DLG_40291 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40291", resourceCulture);
            }
        }

        public static string S_MI_DLG_40292 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40292", resourceCulture);
            }
        }

        public static string S_MI_DLG_40293 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40293", resourceCulture);
            }
        }

        public static string S_MI_DLG_40294 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40294", resourceCulture);
            }
        }

        public static string S_MI_DLG_40295 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40295", resourceCulture);
            }
        }

        public static string S_MI_DLG_40296 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40296", resourceCulture);
            }
        }

        public static string S_MI_DLG_40297 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40297", resourceCulture);
            }
        }

        public static string S_MI_DLG_40298 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40298", resourceCulture);
            }
        }

        public static string S_MI_DLG_40299 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40299", resourceCulture);
            }
        }

        public static string S_MI_DLG_40300 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40300", resourceCulture);
            }
        }

        public static string S_MI_DLG_40301 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40301", resourceCulture);
            }
        }

        public static string S_MI_DLG_40302 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40302", resourceCulture);
            }
        }

        public static string S_MI_DLG_40303 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40303", resourceCulture);
            }
        }

        public static string S_MI_DLG_40304 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40304", resourceCulture);
            }
        }

        public static string S_MI_DLG_40305 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40305", resourceCulture);
            }
        }

        public static string S_MI_DLG_40306 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40306", resourceCulture);
            }
        }

        public static string S_MI_DLG_40307 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40307", resourceCulture);
            }
        }

        public static string S_MI_DLG_40308 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40308", resourceCulture);
            }
        }

        public static string S_MI_DLG_40309 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40309", resourceCulture);
            }
        }

        public static string S_MI_DLG_40310 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40310", resourceCulture);
            }
        }

        public static string S_MI_DLG_40311 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40311", resourceCulture);
            }
        }

        public static string S_MI_DLG_40312 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40312", resourceCulture);
            }
        }

        public static string S_MI_DLG_40313 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40313", resourceCulture);
            }
        }

        public static string S_MI_DLG_40314 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40314", resourceCulture);
            }
        }

        public static string S_MI_DLG_40315 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40315", resourceCulture);
            }
        }

        public static string S_MI_DLG_40316 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40316", resourceCulture);
            }
        }

        public static string S_MI_DLG_40317 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40317", resourceCulture);
            }
        }

        public static string S_MI_DLG_40318 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40318", resourceCulture);
            }
        }

        public static string S_MI_DLG_40319 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40319", resourceCulture);
            }
        }

        public static string S_MI_DLG_40320 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40320", resourceCulture);
            }
        }

        public static string S_MI_DLG_40321 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40321", resourceCulture);
            }
        }

        public static string S_MI_DLG_40322 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40322", resourceCulture);
            }
        }

        public static string S_MI_DLG_40323 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40323", resourceCulture);
            }
        }

        public static string S_MI_DLG_40324 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40324", resourceCulture);
            }
        }

        public static string S_MI_DLG_40325 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40325", resourceCulture);
            }
        }

        public static string S_MI_DLG_40326 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40326", resourceCulture);
            }
        }

        public static string S_MI_DLG_40327 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40327", resourceCulture);
            }
        }

        public static string S_MI_DLG_40328 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40328", resourceCulture);
            }
        }

        public static string S_MI_DLG_40329 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40329", resourceCulture);
            }
        }

        public static string S_MI_DLG_40330 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40330", resourceCulture);
            }
        }

        public static string S_MI_DLG_40331 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40331", resourceCulture);
            }
        }

        public static string S_MI_DLG_40332 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40332", resourceCulture);
            }
        }

        public static string S_MI_DLG_40333 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40333", resourceCulture);
            }
        }

        public static string S_MI_DLG_40334 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40334", resourceCulture);
            }
        }

        public static string S_MI_DLG_40335 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40335", resourceCulture);
            }
        }

        public static string S_MI_DLG_40336 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40336", resourceCulture);
            }
        }

        public static string S_MI_DLG_40337 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40337", resourceCulture);
            }
        }

        public static string S_MI_DLG_40338 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40338", resourceCulture);
            }
        }

        public static string S_MI_DLG_40339 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40339", resourceCulture);
            }
        }

        public static string S_MI_DLG_40340 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40340", resourceCulture);
            }
        }

        public static string S_MI_DLG_40341 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40341", resourceCulture);
            }
        }

        public static string S_MI_DLG_40342 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40342", resourceCulture);
            }
        }

        public static string S_MI_DLG_40343 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40343", resourceCulture);
            }
        }

        public static string S_MI_DLG_40344 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40344", resourceCulture);
            }
        }

        public static string S_MI_DLG_40345 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40345", resourceCulture);
            }
        }

        public static string S_MI_DLG_40346 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40346", resourceCulture);
            }
        }

        public static string S_MI_DLG_40347 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40347", resourceCulture);
            }
        }

        public static string S_MI_DLG_40348 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40348", resourceCulture);
            }
        }

        public static string S_MI_DLG_40349 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40349", resourceCulture);
            }
        }

        public static string S_MI_DLG_40350 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40350", resourceCulture);
            }
        }

        public static string S_MI_DLG_40351 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40351", resourceCulture);
            }
        }

        public static string S_MI_DLG_40352 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40352", resourceCulture);
            }
        }

        public static string S_MI_DLG_40353 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40353", resourceCulture);
            }
        }

        public static string S_MI_DLG_40354 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40354", resourceCulture);
            }
        }

        public static string S_MI_DLG_40355 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40355", resourceCulture);
            }
        }

        public static string S_MI_DLG_40356 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40356", resourceCulture);
            }
        }

        public static string S_MI_DLG_40357 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40357", resourceCulture);
            }
        }

        public static string S_MI_DLG_40358 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40358", resourceCulture);
            }
        }

        public static string S_MI_DLG_40359 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40359", resourceCulture);
            }
        }

        public static string S_MI_DLG_40360 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40360", resourceCulture);
            }
        }

        public static string S_MI_DLG_40361 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40361", resourceCulture);
            }
        }

        public static string S_MI_DLG_40362 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40362", resourceCulture);
            }
        }

        public static string S_MI_DLG_40363 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40363", resourceCulture);
            }
        }

        public static string S_MI_DLG_40364 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40364", resourceCulture);
            }
        }

        public static string S_MI_DLG_40365 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40365", resourceCulture);
            }
        }

        public static string S_MI_DLG_40366 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40366", resourceCulture);
            }
        }

        public static string S_MI_DLG_40367 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40367", resourceCulture);
            }
        }

        public static string S_MI_DLG_40368 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40368", resourceCulture);
            }
        }

        public static string S_MI_DLG_40369 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40369", resourceCulture);
            }
        }

        public static string S_MI_DLG_40370 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40370", resourceCulture);
            }
        }

        public static string S_MI_DLG_40371 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40371", resourceCulture);
            }
        }

        public static string S_MI_DLG_40372 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40372", resourceCulture);
            }
        }

        public static string S_MI_DLG_40373 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40373", resourceCulture);
            }
        }

        public static string S_MI_DLG_40374 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40374", resourceCulture);
            }
        }

        public static string S_MI_DLG_40375 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40375", resourceCulture);
            }
        }

        public static string S_MI_DLG_40376 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40376", resourceCulture);
            }
        }

        public static string S_MI_DLG_40377 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40377", resourceCulture);
            }
        }

        public static string S_MI_DLG_40378 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40378", resourceCulture);
            }
        }

        public static string S_MI_DLG_40379 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40379", resourceCulture);
            }
        }

        public static string S_MI_DLG_40380 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40380", resourceCulture);
            }
        }

        public static string S_MI_DLG_40381 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40381", resourceCulture);
            }
        }

        public static string S_MI_DLG_40382 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40382", resourceCulture);
            }
        }

        public static string S_MI_DLG_40383 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40383", resourceCulture);
            }
        }

        public static string S_MI_DLG_40384 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40384", resourceCulture);
            }
        }

        public static string S_MI_DLG_40385 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40385", resourceCulture);
            }
        }

        public static string S_MI_DLG_40386 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40386", resourceCulture);
            }
        }

        public static string S_MI_DLG_40387 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40387", resourceCulture);
            }
        }

        public static string S_MI_DLG_40388 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40388", resourceCulture);
            }
        }

        public static string S_MI_DLG_40389 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40389", resourceCulture);
            }
        }

        public static string S_MI_DLG_40390 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40390", resourceCulture);
            }
        }

        public static string S_MI_DLG_40391 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40391", resourceCulture);
            }
        }

        public static string S_MI_DLG_40392 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40392", resourceCulture);
            }
        }

        public static string S_MI_DLG_40393 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40393", resourceCulture);
            }
        }

        public static string S_MI_DLG_40394 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40394", resourceCulture);
            }
        }

        public static string S_MI_DLG_40395 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40395", resourceCulture);
            }
        }

        public static string S_MI_DLG_40396 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40396", resourceCulture);
            }
        }

        public static string S_MI_DLG_40397 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40397", resourceCulture);
            }
        }

        public static string S_MI_DLG_40398 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40398", resourceCulture);
            }
        }

        public static string S_MI_DLG_40399 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40399", resourceCulture);
            }
        }

        public static string S_MI_DLG_40400 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40400", resourceCulture);
            }
        }

        public static string S_MI_DLG_40401 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40401", resourceCulture);
            }
        }

        public static string S_MI_DLG_40402 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40402", resourceCulture);
            }
        }

        public static string S_MI_DLG_40403 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40403", resourceCulture);
            }
        }

        public static string S_MI_DLG_40404 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40404", resourceCulture);
            }
        }

        public static string S_MI_DLG_40405 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40405", resourceCulture);
            }
        }

        public static string S_MI_DLG_40406 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40406", resourceCulture);
            }
        }

        public static string S_MI_DLG_40407 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40407", resourceCulture);
            }
        }

        public static string S_MI_DLG_40408 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40408", resourceCulture);
            }
        }

        public static string S_MI_DLG_40409 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40409", resourceCulture);
            }
        }

        public static string S_MI_DLG_40410 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40410", resourceCulture);
            }
        }

        public static string S_MI_DLG_40411 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40411", resourceCulture);
            }
        }

        public static string S_MI_DLG_40412 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40412", resourceCulture);
            }
        }

        public static string S_MI_DLG_40413 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40413", resourceCulture);
            }
        }

        public static string S_MI_DLG_40414 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40414", resourceCulture);
            }
        }

        public static string S_MI_DLG_40415 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40415", resourceCulture);
            }
        }

        public static string S_MI_DLG_40416 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40416", resourceCulture);
            }
        }

        public static string S_MI_DLG_40417 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40417", resourceCulture);
            }
        }

        public static string S_MI_DLG_40418 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40418", resourceCulture);
            }
        }

        public static string S_MI_DLG_40419 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40419", resourceCulture);
            }
        }

        public static string S_MI_DLG_40420 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40420", resourceCulture);
            }
        }

        public static string S_MI_DLG_40421 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40421", resourceCulture);
            }
        }

        public static string S_MI_DLG_40422 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40422", resourceCulture);
            }
        }

        public static string S_MI_DLG_40423 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40423", resourceCulture);
            }
        }

        public static string S_MI_DLG_40424 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40424", resourceCulture);
            }
        }

        public static string S_MI_DLG_40425 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40425", resourceCulture);
            }
        }

        public static string S_MI_DLG_40426 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40426", resourceCulture);
            }
        }

        public static string S_MI_DLG_40427 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40427", resourceCulture);
            }
        }

        public static string S_MI_DLG_40428 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40428", resourceCulture);
            }
        }

        public static string S_MI_DLG_40429 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40429", resourceCulture);
            }
        }

        public static string S_MI_DLG_40430 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40430", resourceCulture);
            }
        }

        public static string S_MI_DLG_40431 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40431", resourceCulture);
            }
        }

        public static string S_MI_DLG_40432 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40432", resourceCulture);
            }
        }

        public static string S_MI_DLG_40433 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40433", resourceCulture);
            }
        }

        public static string S_MI_DLG_40434 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40434", resourceCulture);
            }
        }

        public static string S_MI_DLG_40435 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40435", resourceCulture);
            }
        }

        public static string S_MI_DLG_40436 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40436", resourceCulture);
            }
        }

        public static string S_MI_DLG_40437 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40437", resourceCulture);
            }
        }

        public static string S_MI_DLG_40438 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40438", resourceCulture);
            }
        }
    }
}
