namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_33319 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33319", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33320 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33320", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33321 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33321", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33322 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33322", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33323 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33323", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33324 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33324", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33325 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33325", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33326 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33326", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33327 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33327", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33328 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33328", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33329 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33329", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33330 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33330", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33331 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33331", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33332 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33332", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33333 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33333", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33334 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33334", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33335 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33335", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33336 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33336", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33337 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33337", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33338 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33338", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33339 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33339", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33340 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33340", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33341 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33341", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33342 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33342", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33343 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33343", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33344 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33344", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33345 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33345", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33346 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33346", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33347 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33347", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33348 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33348", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33349 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33349", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33350 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33350", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33351 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33351", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33352 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33352", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33353 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33353", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33354 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33354", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33355 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33355", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33356 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33356", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33357 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33357", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33358 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33358", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33359 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33359", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33360 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33360", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33361 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33361", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33362 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33362", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33363 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33363", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33364 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33364", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33365 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33365", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33366 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33366", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33367 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33367", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33368 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33368", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33369 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33369", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33370 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33370", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33371 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33371", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33372 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33372", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33373 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33373", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33374 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33374", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33375 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33375", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33376 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33376", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33377 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33377", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33378 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33378", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33379 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33379", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33380 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33380", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33381 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33381", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33382 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33382", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33383 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33383", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33384 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33384", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33385 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33385", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33386 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33386", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33387 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33387", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33388 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33388", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33389 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33389", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33390 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33390", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33391 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33391", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33392 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33392", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33393 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33393", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33394 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33394", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33395 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33395", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33396 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33396", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33397 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33397", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33398 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33398", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33399 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33399", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33400 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33400", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33401 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33401", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33402 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33402", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33403 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33403", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33404 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33404", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33405 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33405", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33406 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33406", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33407 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33407", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33408 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33408", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33409 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33409", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33410 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33410", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33411 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33411", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33412 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33412", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33413 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33413", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33414 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33414", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33415 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33415", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33416 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33416", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33417 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33417", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33418 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33418", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33419 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33419", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33420 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33420", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33421 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33421", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33422 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33422", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33423 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33423", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33424 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33424", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33425 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33425", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33426 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33426", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33427 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33427", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33428 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33428", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33429 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33429", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33430 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33430", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33431 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33431", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33432 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33432", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33433 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33433", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33434 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33434", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33435 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33435", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33436 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33436", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33437 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33437", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33438 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33438", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33439 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33439", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33440 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33440", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33441 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33441", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33442 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33442", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33443 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33443", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33444 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33444", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33445 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33445", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33446 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33446", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33447 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33447", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33448 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33448", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33449 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33449", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33450 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33450", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33451 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33451", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33452 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33452", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33453 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33453", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33454 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33454", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33455 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33455", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33456 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33456", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33457 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33457", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33458 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33458", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33459 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33459", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33460 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33460", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33461 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33461", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33462 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33462", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33463 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33463", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33464 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33464", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33465 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33465", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33466 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33466", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33467 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33467", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33468 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33468", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33469 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33469", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33470 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33470", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33471 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33471", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33472 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33472", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33473 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33473", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33474 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33474", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33475 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33475", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33476 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33476", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33477 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33477", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33478 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33478", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33479 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33479", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33480 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33480", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33481 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33481", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33482 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33482", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33483 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33483", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33484 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33484", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33485 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33485", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33486 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33486", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33487 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33487", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33488 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33488", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33489 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33489", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33490 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33490", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33491 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33491", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33492 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33492", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33493 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33493", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33494 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33494", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33495 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33495", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33496 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33496", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33497 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33497", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33498 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33498", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33499 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33499", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33500 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33500", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33501 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33501", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33502 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33502", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33503 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33503", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33504 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33504", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33505 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33505", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33506 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33506", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33507 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33507", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33508 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33508", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33509 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33509", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33510 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33510", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33511 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33511", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33512 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33512", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33513 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33513", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33514 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33514", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33515 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33515", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33516 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33516", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33517 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33517", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33518 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33518", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33519 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33519", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33520 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33520", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33521 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33521", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33522 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33522", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33523 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33523", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33524 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33524", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33525 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33525", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33526 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33526", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33527 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33527", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33528 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33528", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33529 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33529", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33530 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33530", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33531 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33531", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33532 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33532", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33533 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33533", resourceCulture);
            }
        }
    }
}
