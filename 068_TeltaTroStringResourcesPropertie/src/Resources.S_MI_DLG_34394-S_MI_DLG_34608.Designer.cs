namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_34394 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34394", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34395 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34395", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34396 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34396", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34397 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34397", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34398 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34398", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34399 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34399", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34400 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34400", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34401 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34401", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34402 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34402", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34403 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34403", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34404 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34404", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34405 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34405", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34406 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34406", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34407 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34407", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34408 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34408", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34409 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34409", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34410 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34410", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34411 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34411", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34412 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34412", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34413 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34413", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34414 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34414", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34415 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34415", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34416 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34416", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34417 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34417", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34418 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34418", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34419 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34419", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34420 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34420", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34421 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34421", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34422 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34422", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34423 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34423", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34424 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34424", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34425 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34425", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34426 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34426", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34427 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34427", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34428 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34428", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34429 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34429", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34430 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34430", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34431 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34431", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34432 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34432", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34433 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34433", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34434 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34434", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34435 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34435", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34436 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34436", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34437 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34437", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34438 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34438", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34439 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34439", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34440 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34440", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34441 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34441", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34442 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34442", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34443 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34443", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34444 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34444", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34445 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34445", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34446 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34446", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34447 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34447", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34448 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34448", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34449 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34449", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34450 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34450", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34451 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34451", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34452 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34452", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34453 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34453", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34454 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34454", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34455 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34455", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34456 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34456", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34457 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34457", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34458 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34458", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34459 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34459", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34460 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34460", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34461 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34461", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34462 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34462", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34463 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34463", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34464 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34464", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34465 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34465", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34466 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34466", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34467 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34467", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34468 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34468", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34469 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34469", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34470 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34470", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34471 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34471", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34472 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34472", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34473 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34473", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34474 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34474", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34475 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34475", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34476 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34476", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34477 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34477", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34478 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34478", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34479 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34479", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34480 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34480", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34481 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34481", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34482 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34482", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34483 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34483", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34484 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34484", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34485 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34485", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34486 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34486", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34487 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34487", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34488 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34488", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34489 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34489", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34490 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34490", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34491 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34491", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34492 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34492", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34493 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34493", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34494 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34494", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34495 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34495", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34496 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34496", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34497 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34497", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34498 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34498", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34499 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34499", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34500 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34500", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34501 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34501", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34502 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34502", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34503 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34503", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34504 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34504", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34505 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34505", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34506 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34506", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34507 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34507", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34508 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34508", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34509 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34509", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34510 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34510", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34511 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34511", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34512 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34512", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34513 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34513", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34514 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34514", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34515 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34515", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34516 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34516", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34517 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34517", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34518 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34518", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34519 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34519", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34520 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34520", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34521 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34521", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34522 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34522", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34523 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34523", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34524 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34524", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34525 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34525", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34526 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34526", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34527 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34527", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34528 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34528", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34529 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34529", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34530 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34530", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34531 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34531", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34532 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34532", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34533 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34533", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34534 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34534", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34535 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34535", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34536 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34536", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34537 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34537", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34538 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34538", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34539 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34539", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34540 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34540", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34541 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34541", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34542 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34542", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34543 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34543", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34544 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34544", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34545 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34545", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34546 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34546", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34547 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34547", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34548 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34548", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34549 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34549", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34550 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34550", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34551 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34551", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34552 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34552", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34553 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34553", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34554 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34554", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34555 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34555", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34556 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34556", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34557 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34557", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34558 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34558", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34559 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34559", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34560 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34560", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34561 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34561", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34562 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34562", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34563 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34563", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34564 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34564", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34565 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34565", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34566 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34566", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34567 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34567", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34568 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34568", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34569 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34569", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34570 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34570", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34571 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34571", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34572 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34572", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34573 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34573", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34574 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34574", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34575 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34575", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34576 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34576", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34577 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34577", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34578 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34578", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34579 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34579", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34580 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34580", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34581 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34581", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34582 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34582", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34583 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34583", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34584 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34584", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34585 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34585", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34586 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34586", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34587 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34587", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34588 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34588", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34589 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34589", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34590 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34590", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34591 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34591", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34592 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34592", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34593 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34593", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34594 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34594", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34595 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34595", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34596 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34596", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34597 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34597", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34598 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34598", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34599 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34599", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34600 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34600", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34601 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34601", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34602 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34602", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34603 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34603", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34604 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34604", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34605 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34605", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34606 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34606", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34607 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34607", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_34608 {
            get {
                return ResourceManager.GetString("S_MI_DLG_34608", resourceCulture);
            }
        }
    }
}
