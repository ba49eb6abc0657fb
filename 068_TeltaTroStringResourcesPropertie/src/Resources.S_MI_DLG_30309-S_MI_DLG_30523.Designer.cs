namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_30309 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30309", resourceCulture);
            }
        }

        public static string S_MI_DLG_30310 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30310", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30311 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30311", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30312 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30312", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30313 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30313", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30314 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30314", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30315 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30315", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30316 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30316", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30317 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30317", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30318 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30318", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30319 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30319", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30320 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30320", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30321 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30321", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30322 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30322", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30323 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30323", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30324 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30324", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30325 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30325", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30326 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30326", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30327 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30327", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30328 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30328", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30329 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30329", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30330 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30330", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30331 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30331", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30332 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30332", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30333 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30333", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30334 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30334", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30335 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30335", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30336 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30336", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30337 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30337", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30338 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30338", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30339 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30339", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30340 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30340", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30341 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30341", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30342 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30342", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30343 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30343", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30344 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30344", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30345 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30345", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30346 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30346", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30347 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30347", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30348 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30348", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30349 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30349", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30350 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30350", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30351 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30351", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30352 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30352", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30353 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30353", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30354 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30354", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30355 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30355", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30356 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30356", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30357 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30357", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30358 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30358", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30359 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30359", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30360 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30360", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30361 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30361", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30362 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30362", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30363 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30363", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30364 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30364", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30365 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30365", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30366 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30366", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30367 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30367", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30368 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30368", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30369 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30369", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30370 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30370", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30371 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30371", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30372 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30372", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30373 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30373", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30374 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30374", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30375 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30375", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30376 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30376", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30377 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30377", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30378 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30378", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30379 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30379", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30380 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30380", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30381 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30381", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30382 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30382", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30383 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30383", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30384 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30384", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30385 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30385", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30386 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30386", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30387 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30387", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30388 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30388", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30389 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30389", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30390 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30390", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30391 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30391", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30392 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30392", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30393 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30393", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30394 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30394", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30395 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30395", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30396 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30396", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30397 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30397", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30398 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30398", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30399 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30399", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30400 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30400", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30401 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30401", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30402 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30402", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30403 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30403", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30404 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30404", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30405 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30405", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30406 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30406", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30407 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30407", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30408 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30408", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30409 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30409", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30410 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30410", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30411 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30411", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30412 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30412", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30413 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30413", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30414 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30414", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30415 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30415", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30416 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30416", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30417 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30417", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30418 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30418", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30419 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30419", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30420 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30420", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30421 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30421", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30422 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30422", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30423 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30423", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30424 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30424", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30425 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30425", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30426 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30426", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30427 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30427", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30428 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30428", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30429 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30429", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30430 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30430", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30431 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30431", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30432 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30432", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30433 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30433", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30434 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30434", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30435 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30435", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30436 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30436", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30437 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30437", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30438 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30438", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30439 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30439", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30440 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30440", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30441 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30441", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30442 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30442", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30443 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30443", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30444 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30444", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30445 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30445", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30446 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30446", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30447 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30447", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30448 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30448", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30449 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30449", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30450 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30450", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30451 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30451", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30452 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30452", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30453 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30453", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30454 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30454", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30455 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30455", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30456 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30456", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30457 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30457", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30458 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30458", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30459 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30459", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30460 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30460", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30461 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30461", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30462 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30462", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30463 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30463", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30464 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30464", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30465 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30465", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30466 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30466", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30467 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30467", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30468 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30468", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30469 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30469", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30470 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30470", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30471 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30471", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30472 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30472", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30473 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30473", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30474 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30474", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30475 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30475", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30476 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30476", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30477 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30477", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30478 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30478", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30479 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30479", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30480 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30480", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30481 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30481", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30482 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30482", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30483 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30483", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30484 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30484", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30485 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30485", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30486 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30486", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30487 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30487", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30488 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30488", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30489 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30489", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30490 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30490", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30491 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30491", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30492 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30492", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30493 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30493", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30494 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30494", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30495 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30495", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30496 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30496", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30497 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30497", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30498 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30498", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30499 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30499", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30500 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30500", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30501 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30501", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30502 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30502", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30503 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30503", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30504 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30504", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30505 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30505", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30506 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30506", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30507 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30507", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30508 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30508", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30509 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30509", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30510 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30510", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30511 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30511", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30512 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30512", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30513 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30513", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30514 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30514", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30515 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30515", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30516 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30516", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30517 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30517", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30518 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30518", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30519 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30519", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30520 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30520", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30521 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30521", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30522 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30522", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_30523 {
            get {
                return ResourceManager.GetString("S_MI_DLG_30523", resourceCulture);
            }
        }
    }
}
