namespace TeltaTro.StringResources.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string S_MI_DLG_33534 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33534", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33535 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33535", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33536 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33536", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33537 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33537", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33538 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33538", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33539 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33539", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33540 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33540", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33541 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33541", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33542 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33542", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33543 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33543", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33544 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33544", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33545 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33545", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33546 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33546", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33547 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33547", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33548 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33548", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33549 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33549", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33550 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33550", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33551 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33551", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33552 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33552", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33553 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33553", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33554 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33554", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33555 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33555", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33556 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33556", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33557 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33557", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33558 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33558", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33559 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33559", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33560 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33560", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33561 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33561", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33562 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33562", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33563 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33563", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33564 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33564", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33565 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33565", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33566 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33566", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33567 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33567", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33568 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33568", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33569 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33569", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33570 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33570", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33571 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33571", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33572 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33572", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33573 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33573", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33574 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33574", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33575 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33575", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33576 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33576", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33577 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33577", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33578 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33578", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33579 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33579", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33580 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33580", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33581 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33581", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33582 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33582", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33583 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33583", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33584 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33584", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33585 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33585", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33586 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33586", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33587 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33587", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33588 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33588", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33589 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33589", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33590 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33590", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33591 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33591", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33592 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33592", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33593 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33593", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33594 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33594", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33595 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33595", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33596 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33596", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33597 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33597", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33598 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33598", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33599 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33599", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33600 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33600", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33601 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33601", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33602 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33602", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33603 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33603", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33604 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33604", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33605 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33605", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33606 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33606", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33607 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33607", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33608 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33608", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33609 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33609", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33610 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33610", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33611 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33611", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33612 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33612", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33613 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33613", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33614 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33614", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33615 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33615", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33616 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33616", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33617 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33617", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33618 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33618", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33619 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33619", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33620 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33620", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33621 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33621", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33622 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33622", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33623 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33623", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33624 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33624", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33625 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33625", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33626 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33626", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33627 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33627", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33628 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33628", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33629 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33629", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33630 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33630", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33631 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33631", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33632 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33632", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33633 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33633", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33634 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33634", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33635 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33635", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33636 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33636", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33637 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33637", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33638 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33638", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33639 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33639", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33640 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33640", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33641 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33641", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33642 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33642", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33643 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33643", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33644 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33644", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33645 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33645", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33646 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33646", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33647 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33647", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33648 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33648", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33649 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33649", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33650 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33650", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33651 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33651", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33652 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33652", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33653 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33653", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33654 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33654", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33655 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33655", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33656 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33656", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33657 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33657", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33658 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33658", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33659 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33659", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33660 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33660", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33661 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33661", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33662 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33662", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33663 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33663", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33664 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33664", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33665 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33665", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33666 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33666", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33667 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33667", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33668 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33668", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33669 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33669", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33670 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33670", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33671 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33671", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33672 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33672", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33673 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33673", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33674 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33674", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33675 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33675", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33676 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33676", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33677 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33677", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33678 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33678", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33679 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33679", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33680 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33680", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33681 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33681", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33682 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33682", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33683 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33683", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33684 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33684", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33685 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33685", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33686 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33686", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33687 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33687", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33688 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33688", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33689 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33689", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33690 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33690", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33691 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33691", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33692 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33692", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33693 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33693", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33694 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33694", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33695 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33695", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33696 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33696", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33697 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33697", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33698 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33698", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33699 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33699", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33700 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33700", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33701 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33701", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33702 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33702", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33703 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33703", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33704 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33704", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33705 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33705", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33706 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33706", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33707 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33707", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33708 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33708", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33709 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33709", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33710 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33710", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33711 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33711", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33712 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33712", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33713 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33713", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33714 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33714", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33715 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33715", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33716 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33716", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33717 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33717", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33718 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33718", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33719 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33719", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33720 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33720", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33721 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33721", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33722 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33722", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33723 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33723", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33724 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33724", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33725 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33725", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33726 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33726", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33727 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33727", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33728 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33728", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33729 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33729", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33730 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33730", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33731 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33731", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33732 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33732", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33733 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33733", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33734 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33734", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33735 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33735", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33736 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33736", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33737 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33737", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33738 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33738", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33739 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33739", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33740 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33740", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33741 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33741", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33742 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33742", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33743 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33743", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33744 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33744", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33745 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33745", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33746 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33746", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33747 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33747", resourceCulture);
            }
        }
        
        public static string S_MI_DLG_33748 {
            get {
                return ResourceManager.GetString("S_MI_DLG_33748", resourceCulture);
            }
        }
    }
}
