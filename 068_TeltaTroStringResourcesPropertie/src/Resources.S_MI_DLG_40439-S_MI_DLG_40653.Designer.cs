namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_DLG_40439 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40439", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40440 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40440", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40441 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40441", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40442 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40442", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40443 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40443", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40444 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40444", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40445 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40445", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40446 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40446", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40447 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40447", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40448 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40448", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40449 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40449", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40450 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40450", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40451 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40451", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40452 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40452", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40453 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40453", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40454 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40454", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40455 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40455", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40456 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40456", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40457 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40457", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40458 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40458", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40459 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40459", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40460 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40460", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40461 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40461", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40462 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40462", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40463 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40463", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40464 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40464", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40465 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40465", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40466 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40466", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40467 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40467", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40468 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40468", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40469 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40469", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40470 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40470", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40471 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40471", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40472 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40472", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40473 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40473", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40474 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40474", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40475 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40475", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40476 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40476", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40477 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40477", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40478 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40478", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40479 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40479", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40480 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40480", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40481 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40481", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40482 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40482", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40483 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40483", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40484 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40484", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40485 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40485", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40486 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40486", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40487 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40487", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40488 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40488", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40489 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40489", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40490 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40490", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40491 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40491", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40492 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40492", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40493 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40493", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40494 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40494", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40495 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40495", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40496 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40496", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40497 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40497", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40498 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40498", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40499 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40499", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40500 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40500", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40501 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40501", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40502 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40502", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40503 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40503", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40504 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40504", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40505 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40505", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40506 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40506", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40507 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40507", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40508 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40508", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40509 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40509", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40510 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40510", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40511 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40511", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40512 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40512", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40513 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40513", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40514 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40514", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40515 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40515", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40516 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40516", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40517 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40517", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40518 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40518", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40519 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40519", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40520 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40520", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40521 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40521", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40522 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40522", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40523 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40523", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40524 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40524", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40525 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40525", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40526 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40526", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40527 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40527", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40528 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40528", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40529 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40529", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40530 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40530", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40531 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40531", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40532 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40532", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40533 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40533", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40534 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40534", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40535 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40535", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40536 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40536", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40537 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40537", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40538 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40538", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40539 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40539", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40540 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40540", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40541 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40541", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40542 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40542", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40543 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40543", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40544 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40544", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40545 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40545", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40546 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40546", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40547 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40547", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40548 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40548", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40549 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40549", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40550 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40550", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40551 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40551", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40552 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40552", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40553 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40553", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40554 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40554", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40555 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40555", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40556 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40556", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40557 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40557", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40558 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40558", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40559 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40559", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40560 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40560", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40561 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40561", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40562 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40562", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40563 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40563", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40564 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40564", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40565 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40565", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40566 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40566", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40567 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40567", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40568 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40568", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40569 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40569", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40570 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40570", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40571 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40571", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40572 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40572", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40573 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40573", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40574 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40574", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40575 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40575", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40576 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40576", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40577 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40577", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40578 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40578", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40579 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40579", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40580 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40580", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40581 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40581", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40582 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40582", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40583 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40583", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40584 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40584", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40585 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40585", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40586 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40586", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40587 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40587", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40588 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40588", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40589 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40589", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40590 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40590", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40591 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40591", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40592 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40592", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40593 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40593", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40594 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40594", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40595 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40595", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40596 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40596", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40597 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40597", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40598 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40598", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40599 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40599", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40600 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40600", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40601 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40601", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40602 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40602", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40603 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40603", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40604 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40604", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40605 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40605", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40606 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40606", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40607 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40607", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40608 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40608", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40609 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40609", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40610 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40610", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40611 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40611", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40612 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40612", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40613 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40613", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40614 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40614", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40615 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40615", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40616 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40616", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40617 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40617", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40618 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40618", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40619 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40619", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40620 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40620", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40621 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40621", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40622 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40622", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40623 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40623", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40624 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40624", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40625 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40625", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40626 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40626", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40627 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40627", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40628 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40628", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40629 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40629", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40630 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40630", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40631 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40631", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40632 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40632", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40633 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40633", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40634 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40634", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40635 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40635", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40636 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40636", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40637 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40637", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40638 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40638", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40639 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40639", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40640 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40640", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40641 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40641", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40642 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40642", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40643 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40643", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40644 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40644", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40645 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40645", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40646 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40646", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40647 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40647", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40648 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40648", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40649 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40649", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40650 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40650", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40651 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40651", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40652 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40652", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_40653 {
            get {
                return ResourceManager.GetString("S_MI_DLG_40653", resourceCulture);
            }
        }
    }
}
