namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_533 {
            get {
                return ResourceManager.GetString("S_MI_533", resourceCulture);
            }
        }
        
        public static string S_MI_534 {
            get {
                return ResourceManager.GetString("S_MI_534", resourceCulture);
            }
        }
        
        public static string S_MI_535 {
            get {
                return ResourceManager.GetString("S_MI_535", resourceCulture);
            }
        }
        
        public static string S_MI_536 {
            get {
                return ResourceManager.GetString("S_MI_536", resourceCulture);
            }
        }
        
        public static string S_MI_537 {
            get {
                return ResourceManager.GetString("S_MI_537", resourceCulture);
            }
        }
        
        public static string S_MI_538 {
            get {
                return ResourceManager.GetString("S_MI_538", resourceCulture);
            }
        }
        
        public static string S_MI_539 {
            get {
                return ResourceManager.GetString("S_MI_539", resourceCulture);
            }
        }
        
        public static string S_MI_540 {
            get {
                return ResourceManager.GetString("S_MI_540", resourceCulture);
            }
        }
        
        public static string S_MI_541 {
            get {
                return ResourceManager.GetString("S_MI_541", resourceCulture);
            }
        }
        
        public static string S_MI_542 {
            get {
                return ResourceManager.GetString("S_MI_542", resourceCulture);
            }
        }
        
        public static string S_MI_543 {
            get {
                return ResourceManager.GetString("S_MI_543", resourceCulture);
            }
        }
        
        public static string S_MI_544 {
            get {
                return ResourceManager.GetString("S_MI_544", resourceCulture);
            }
        }
        
        public static string S_MI_545 {
            get {
                return ResourceManager.GetString("S_MI_545", resourceCulture);
            }
        }
        
        public static string S_MI_546 {
            get {
                return ResourceManager.GetString("S_MI_546", resourceCulture);
            }
        }
        
        public static string S_MI_547 {
            get {
                return ResourceManager.GetString("S_MI_547", resourceCulture);
            }
        }
        
        public static string S_MI_548 {
            get {
                return ResourceManager.GetString("S_MI_548", resourceCulture);
            }
        }
        
        public static string S_MI_549 {
            get {
                return ResourceManager.GetString("S_MI_549", resourceCulture);
            }
        }
        
        public static string S_MI_550 {
            get {
                return ResourceManager.GetString("S_MI_550", resourceCulture);
            }
        }
        
        public static string S_MI_551 {
            get {
                return ResourceManager.GetString("S_MI_551", resourceCulture);
            }
        }
        
        public static string S_MI_552 {
            get {
                return ResourceManager.GetString("S_MI_552", resourceCulture);
            }
        }
        
        public static string S_MI_553 {
            get {
                return ResourceManager.GetString("S_MI_553", resourceCulture);
            }
        }
        
        public static string S_MI_554 {
            get {
                return ResourceManager.GetString("S_MI_554", resourceCulture);
            }
        }
        
        public static string S_MI_555 {
            get {
                return ResourceManager.GetString("S_MI_555", resourceCulture);
            }
        }
        
        public static string S_MI_556 {
            get {
                return ResourceManager.GetString("S_MI_556", resourceCulture);
            }
        }
        
        public static string S_MI_557 {
            get {
                return ResourceManager.GetString("S_MI_557", resourceCulture);
            }
        }
        
        public static string S_MI_558 {
            get {
                return ResourceManager.GetString("S_MI_558", resourceCulture);
            }
        }
        
        public static string S_MI_559 {
            get {
                return ResourceManager.GetString("S_MI_559", resourceCulture);
            }
        }
        
        public static string S_MI_560 {
            get {
                return ResourceManager.GetString("S_MI_560", resourceCulture);
            }
        }
        
        public static string S_MI_561 {
            get {
                return ResourceManager.GetString("S_MI_561", resourceCulture);
            }
        }
        
        public static string S_MI_562 {
            get {
                return ResourceManager.GetString("S_MI_562", resourceCulture);
            }
        }
        
        public static string S_MI_563 {
            get {
                return ResourceManager.GetString("S_MI_563", resourceCulture);
            }
        }
        
        public static string S_MI_564 {
            get {
                return ResourceManager.GetString("S_MI_564", resourceCulture);
            }
        }
        
        public static string S_MI_565 {
            get {
                return ResourceManager.GetString("S_MI_565", resourceCulture);
            }
        }
        
        public static string S_MI_566 {
            get {
                return ResourceManager.GetString("S_MI_566", resourceCulture);
            }
        }
        
        public static string S_MI_567 {
            get {
                return ResourceManager.GetString("S_MI_567", resourceCulture);
            }
        }
        
        public static string S_MI_568 {
            get {
                return ResourceManager.GetString("S_MI_568", resourceCulture);
            }
        }
        
        public static string S_MI_569 {
            get {
                return ResourceManager.GetString("S_MI_569", resourceCulture);
            }
        }
        
        public static string S_MI_570 {
            get {
                return ResourceManager.GetString("S_MI_570", resourceCulture);
            }
        }
        
        public static string S_MI_571 {
            get {
                return ResourceManager.GetString("S_MI_571", resourceCulture);
            }
        }
        
        public static string S_MI_572 {
            get {
                return ResourceManager.GetString("S_MI_572", resourceCulture);
            }
        }
        
        public static string S_MI_573 {
            get {
                return ResourceManager.GetString("S_MI_573", resourceCulture);
            }
        }
        
        public static string S_MI_574 {
            get {
                return ResourceManager.GetString("S_MI_574", resourceCulture);
            }
        }
        
        public static string S_MI_575 {
            get {
                return ResourceManager.GetString("S_MI_575", resourceCulture);
            }
        }
        
        public static string S_MI_576 {
            get {
                return ResourceManager.GetString("S_MI_576", resourceCulture);
            }
        }
        
        public static string S_MI_577 {
            get {
                return ResourceManager.GetString("S_MI_577", resourceCulture);
            }
        }
        
        public static string S_MI_578 {
            get {
                return ResourceManager.GetString("S_MI_578", resourceCulture);
            }
        }
        
        public static string S_MI_579 {
            get {
                return ResourceManager.GetString("S_MI_579", resourceCulture);
            }
        }
        
        public static string S_MI_580 {
            get {
                return ResourceManager.GetString("S_MI_580", resourceCulture);
            }
        }
        
        public static string S_MI_581 {
            get {
                return ResourceManager.GetString("S_MI_581", resourceCulture);
            }
        }
        
        public static string S_MI_582 {
            get {
                return ResourceManager.GetString("S_MI_582", resourceCulture);
            }
        }
        
        public static string S_MI_583 {
            get {
                return ResourceManager.GetString("S_MI_583", resourceCulture);
            }
        }
        
        public static string S_MI_584 {
            get {
                return ResourceManager.GetString("S_MI_584", resourceCulture);
            }
        }
        
        public static string S_MI_585 {
            get {
                return ResourceManager.GetString("S_MI_585", resourceCulture);
            }
        }
        
        public static string S_MI_586 {
            get {
                return ResourceManager.GetString("S_MI_586", resourceCulture);
            }
        }
        
        public static string S_MI_587 {
            get {
                return ResourceManager.GetString("S_MI_587", resourceCulture);
            }
        }
        
        public static string S_MI_588 {
            get {
                return ResourceManager.GetString("S_MI_588", resourceCulture);
            }
        }
        
        public static string S_MI_589 {
            get {
                return ResourceManager.GetString("S_MI_589", resourceCulture);
            }
        }
        
        public static string S_MI_590 {
            get {
                return ResourceManager.GetString("S_MI_590", resourceCulture);
            }
        }
        
        public static string S_MI_591 {
            get {
                return ResourceManager.GetString("S_MI_591", resourceCulture);
            }
        }
        
        public static string S_MI_592 {
            get {
                return ResourceManager.GetString("S_MI_592", resourceCulture);
            }
        }
        
        public static string S_MI_593 {
            get {
                return ResourceManager.GetString("S_MI_593", resourceCulture);
            }
        }
        
        public static string S_MI_594 {
            get {
                return ResourceManager.GetString("S_MI_594", resourceCulture);
            }
        }
        
        public static string S_MI_595 {
            get {
                return ResourceManager.GetString("S_MI_595", resourceCulture);
            }
        }
        
        public static string S_MI_596 {
            get {
                return ResourceManager.GetString("S_MI_596", resourceCulture);
            }
        }
        
        public static string S_MI_597 {
            get {
                return ResourceManager.GetString("S_MI_597", resourceCulture);
            }
        }
        
        public static string S_MI_598 {
            get {
                return ResourceManager.GetString("S_MI_598", resourceCulture);
            }
        }
        
        public static string S_MI_599 {
            get {
                return ResourceManager.GetString("S_MI_599", resourceCulture);
            }
        }
        
        public static string S_MI_600 {
            get {
                return ResourceManager.GetString("S_MI_600", resourceCulture);
            }
        }
        
        public static string S_MI_601 {
            get {
                return ResourceManager.GetString("S_MI_601", resourceCulture);
            }
        }
        
        public static string S_MI_602 {
            get {
                return ResourceManager.GetString("S_MI_602", resourceCulture);
            }
        }
        
        public static string S_MI_603 {
            get {
                return ResourceManager.GetString("S_MI_603", resourceCulture);
            }
        }
        
        public static string S_MI_604 {
            get {
                return ResourceManager.GetString("S_MI_604", resourceCulture);
            }
        }
        
        public static string S_MI_605 {
            get {
                return ResourceManager.GetString("S_MI_605", resourceCulture);
            }
        }
        
        public static string S_MI_606 {
            get {
                return ResourceManager.GetString("S_MI_606", resourceCulture);
            }
        }
        
        public static string S_MI_607 {
            get {
                return ResourceManager.GetString("S_MI_607", resourceCulture);
            }
        }
        
        public static string S_MI_608 {
            get {
                return ResourceManager.GetString("S_MI_608", resourceCulture);
            }
        }
        
        public static string S_MI_609 {
            get {
                return ResourceManager.GetString("S_MI_609", resourceCulture);
            }
        }
        
        public static string S_MI_610 {
            get {
                return ResourceManager.GetString("S_MI_610", resourceCulture);
            }
        }
        
        public static string S_MI_611 {
            get {
                return ResourceManager.GetString("S_MI_611", resourceCulture);
            }
        }
        
        public static string S_MI_612 {
            get {
                return ResourceManager.GetString("S_MI_612", resourceCulture);
            }
        }
        
        public static string S_MI_613 {
            get {
                return ResourceManager.GetString("S_MI_613", resourceCulture);
            }
        }
        
        public static string S_MI_614 {
            get {
                return ResourceManager.GetString("S_MI_614", resourceCulture);
            }
        }
        
        public static string S_MI_615 {
            get {
                return ResourceManager.GetString("S_MI_615", resourceCulture);
            }
        }
        
        public static string S_MI_616 {
            get {
                return ResourceManager.GetString("S_MI_616", resourceCulture);
            }
        }
        
        public static string S_MI_617 {
            get {
                return ResourceManager.GetString("S_MI_617", resourceCulture);
            }
        }
        
        public static string S_MI_618 {
            get {
                return ResourceManager.GetString("S_MI_618", resourceCulture);
            }
        }
        
        public static string S_MI_619 {
            get {
                return ResourceManager.GetString("S_MI_619", resourceCulture);
            }
        }
        
        public static string S_MI_620 {
            get {
                return ResourceManager.GetString("S_MI_620", resourceCulture);
            }
        }
        
        public static string S_MI_621 {
            get {
                return ResourceManager.GetString("S_MI_621", resourceCulture);
            }
        }
        
        public static string S_MI_622 {
            get {
                return ResourceManager.GetString("S_MI_622", resourceCulture);
            }
        }
        
        public static string S_MI_623 {
            get {
                return ResourceManager.GetString("S_MI_623", resourceCulture);
            }
        }
        
        public static string S_MI_624 {
            get {
                return ResourceManager.GetString("S_MI_624", resourceCulture);
            }
        }
        
        public static string S_MI_625 {
            get {
                return ResourceManager.GetString("S_MI_625", resourceCulture);
            }
        }
        
        public static string S_MI_626 {
            get {
                return ResourceManager.GetString("S_MI_626", resourceCulture);
            }
        }
        
        public static string S_MI_627 {
            get {
                return ResourceManager.GetString("S_MI_627", resourceCulture);
            }
        }
        
        public static string S_MI_628 {
            get {
                return ResourceManager.GetString("S_MI_628", resourceCulture);
            }
        }
        
        public static string S_MI_629 {
            get {
                return ResourceManager.GetString("S_MI_629", resourceCulture);
            }
        }
        
        public static string S_MI_630 {
            get {
                return ResourceManager.GetString("S_MI_630", resourceCulture);
            }
        }
        
        public static string S_MI_631 {
            get {
                return ResourceManager.GetString("S_MI_631", resourceCulture);
            }
        }
        
        public static string S_MI_632 {
            get {
                return ResourceManager.GetString("S_MI_632", resourceCulture);
            }
        }
        
        public static string S_MI_633 {
            get {
                return ResourceManager.GetString("S_MI_633", resourceCulture);
            }
        }
        
        public static string S_MI_634 {
            get {
                return ResourceManager.GetString("S_MI_634", resourceCulture);
            }
        }
        
        public static string S_MI_635 {
            get {
                return ResourceManager.GetString("S_MI_635", resourceCulture);
            }
        }
        
        public static string S_MI_636 {
            get {
                return ResourceManager.GetString("S_MI_636", resourceCulture);
            }
        }
        
        public static string S_MI_637 {
            get {
                return ResourceManager.GetString("S_MI_637", resourceCulture);
            }
        }
        
        public static string S_MI_638 {
            get {
                return ResourceManager.GetString("S_MI_638", resourceCulture);
            }
        }
        
        public static string S_MI_639 {
            get {
                return ResourceManager.GetString("S_MI_639", resourceCulture);
            }
        }
        
        public static string S_MI_640 {
            get {
                return ResourceManager.GetString("S_MI_640", resourceCulture);
            }
        }
        
        public static string S_MI_641 {
            get {
                return ResourceManager.GetString("S_MI_641", resourceCulture);
            }
        }
        
        public static string S_MI_642 {
            get {
                return ResourceManager.GetString("S_MI_642", resourceCulture);
            }
        }
        
        public static string S_MI_643 {
            get {
                return ResourceManager.GetString("S_MI_643", resourceCulture);
            }
        }
        
        public static string S_MI_644 {
            get {
                return ResourceManager.GetString("S_MI_644", resourceCulture);
            }
        }
        
        public static string S_MI_645 {
            get {
                return ResourceManager.GetString("S_MI_645", resourceCulture);
            }
        }
        
        public static string S_MI_646 {
            get {
                return ResourceManager.GetString("S_MI_646", resourceCulture);
            }
        }
        
        public static string S_MI_647 {
            get {
                return ResourceManager.GetString("S_MI_647", resourceCulture);
            }
        }
        
        public static string S_MI_648 {
            get {
                return ResourceManager.GetString("S_MI_648", resourceCulture);
            }
        }
        
        public static string S_MI_649 {
            get {
                return ResourceManager.GetString("S_MI_649", resourceCulture);
            }
        }
        
        public static string S_MI_650 {
            get {
                return ResourceManager.GetString("S_MI_650", resourceCulture);
            }
        }
        
        public static string S_MI_651 {
            get {
                return ResourceManager.GetString("S_MI_651", resourceCulture);
            }
        }
        
        public static string S_MI_652 {
            get {
                return ResourceManager.GetString("S_MI_652", resourceCulture);
            }
        }
        
        public static string S_MI_653 {
            get {
                return ResourceManager.GetString("S_MI_653", resourceCulture);
            }
        }
        
        public static string S_MI_654 {
            get {
                return ResourceManager.GetString("S_MI_654", resourceCulture);
            }
        }
        
        public static string S_MI_655 {
            get {
                return ResourceManager.GetString("S_MI_655", resourceCulture);
            }
        }
        
        public static string S_MI_656 {
            get {
                return ResourceManager.GetString("S_MI_656", resourceCulture);
            }
        }
        
        public static string S_MI_657 {
            get {
                return ResourceManager.GetString("S_MI_657", resourceCulture);
            }
        }
        
        public static string S_MI_658 {
            get {
                return ResourceManager.GetString("S_MI_658", resourceCulture);
            }
        }
        
        public static string S_MI_659 {
            get {
                return ResourceManager.GetString("S_MI_659", resourceCulture);
            }
        }
        
        public static string S_MI_660 {
            get {
                return ResourceManager.GetString("S_MI_660", resourceCulture);
            }
        }
        
        public static string S_MI_661 {
            get {
                return ResourceManager.GetString("S_MI_661", resourceCulture);
            }
        }
        
        public static string S_MI_662 {
            get {
                return ResourceManager.GetString("S_MI_662", resourceCulture);
            }
        }
        
        public static string S_MI_663 {
            get {
                return ResourceManager.GetString("S_MI_663", resourceCulture);
            }
        }
        
        public static string S_MI_664 {
            get {
                return ResourceManager.GetString("S_MI_664", resourceCulture);
            }
        }
        
        public static string S_MI_665 {
            get {
                return ResourceManager.GetString("S_MI_665", resourceCulture);
            }
        }
        
        public static string S_MI_666 {
            get {
                return ResourceManager.GetString("S_MI_666", resourceCulture);
            }
        }
        
        public static string S_MI_667 {
            get {
                return ResourceManager.GetString("S_MI_667", resourceCulture);
            }
        }
        
        public static string S_MI_668 {
            get {
                return ResourceManager.GetString("S_MI_668", resourceCulture);
            }
        }
        
        public static string S_MI_669 {
            get {
                return ResourceManager.GetString("S_MI_669", resourceCulture);
            }
        }
        
        public static string S_MI_670 {
            get {
                return ResourceManager.GetString("S_MI_670", resourceCulture);
            }
        }
        
        public static string S_MI_671 {
            get {
                return ResourceManager.GetString("S_MI_671", resourceCulture);
            }
        }
        
        public static string S_MI_672 {
            get {
                return ResourceManager.GetString("S_MI_672", resourceCulture);
            }
        }
        
        public static string S_MI_673 {
            get {
                return ResourceManager.GetString("S_MI_673", resourceCulture);
            }
        }
        
        public static string S_MI_674 {
            get {
                return ResourceManager.GetString("S_MI_674", resourceCulture);
            }
        }
        
        public static string S_MI_675 {
            get {
                return ResourceManager.GetString("S_MI_675", resourceCulture);
            }
        }
        
        public static string S_MI_676 {
            get {
                return ResourceManager.GetString("S_MI_676", resourceCulture);
            }
        }
        
        public static string S_MI_677 {
            get {
                return ResourceManager.GetString("S_MI_677", resourceCulture);
            }
        }
        
        public static string S_MI_678 {
            get {
                return ResourceManager.GetString("S_MI_678", resourceCulture);
            }
        }
        
        public static string S_MI_679 {
            get {
                return ResourceManager.GetString("S_MI_679", resourceCulture);
            }
        }
        
        public static string S_MI_680 {
            get {
                return ResourceManager.GetString("S_MI_680", resourceCulture);
            }
        }
        
        public static string S_MI_681 {
            get {
                return ResourceManager.GetString("S_MI_681", resourceCulture);
            }
        }
        
        public static string S_MI_682 {
            get {
                return ResourceManager.GetString("S_MI_682", resourceCulture);
            }
        }
        
        public static string S_MI_683 {
            get {
                return ResourceManager.GetString("S_MI_683", resourceCulture);
            }
        }
        
        public static string S_MI_684 {
            get {
                return ResourceManager.GetString("S_MI_684", resourceCulture);
            }
        }
        
        public static string S_MI_685 {
            get {
                return ResourceManager.GetString("S_MI_685", resourceCulture);
            }
        }
        
        public static string S_MI_686 {
            get {
                return ResourceManager.GetString("S_MI_686", resourceCulture);
            }
        }
        
        public static string S_MI_687 {
            get {
                return ResourceManager.GetString("S_MI_687", resourceCulture);
            }
        }
        
        public static string S_MI_688 {
            get {
                return ResourceManager.GetString("S_MI_688", resourceCulture);
            }
        }
        
        public static string S_MI_689 {
            get {
                return ResourceManager.GetString("S_MI_689", resourceCulture);
            }
        }
        
        public static string S_MI_690 {
            get {
                return ResourceManager.GetString("S_MI_690", resourceCulture);
            }
        }
        
        public static string S_MI_691 {
            get {
                return ResourceManager.GetString("S_MI_691", resourceCulture);
            }
        }
        
        public static string S_MI_692 {
            get {
                return ResourceManager.GetString("S_MI_692", resourceCulture);
            }
        }
        
        public static string S_MI_693 {
            get {
                return ResourceManager.GetString("S_MI_693", resourceCulture);
            }
        }
        
        public static string S_MI_694 {
            get {
                return ResourceManager.GetString("S_MI_694", resourceCulture);
            }
        }
        
        public static string S_MI_695 {
            get {
                return ResourceManager.GetString("S_MI_695", resourceCulture);
            }
        }
        
        public static string S_MI_696 {
            get {
                return ResourceManager.GetString("S_MI_696", resourceCulture);
            }
        }
        
        public static string S_MI_697 {
            get {
                return ResourceManager.GetString("S_MI_697", resourceCulture);
            }
        }
        
        public static string S_MI_698 {
            get {
                return ResourceManager.GetString("S_MI_698", resourceCulture);
            }
        }
        
        public static string S_MI_699 {
            get {
                return ResourceManager.GetString("S_MI_699", resourceCulture);
            }
        }
        
        public static string S_MI_700 {
            get {
                return ResourceManager.GetString("S_MI_700", resourceCulture);
            }
        }
        
        public static string S_MI_701 {
            get {
                return ResourceManager.GetString("S_MI_701", resourceCulture);
            }
        }
        
        public static string S_MI_702 {
            get {
                return ResourceManager.GetString("S_MI_702", resourceCulture);
            }
        }
        
        public static string S_MI_703 {
            get {
                return ResourceManager.GetString("S_MI_703", resourceCulture);
            }
        }
        
        public static string S_MI_704 {
            get {
                return ResourceManager.GetString("S_MI_704", resourceCulture);
            }
        }
        
        public static string S_MI_705 {
            get {
                return ResourceManager.GetString("S_MI_705", resourceCulture);
            }
        }
        
        public static string S_MI_706 {
            get {
                return ResourceManager.GetString("S_MI_706", resourceCulture);
            }
        }
        
        public static string S_MI_707 {
            get {
                return ResourceManager.GetString("S_MI_707", resourceCulture);
            }
        }
        
        public static string S_MI_708 {
            get {
                return ResourceManager.GetString("S_MI_708", resourceCulture);
            }
        }
        
        public static string S_MI_709 {
            get {
                return ResourceManager.GetString("S_MI_709", resourceCulture);
            }
        }
        
        public static string S_MI_710 {
            get {
                return ResourceManager.GetString("S_MI_710", resourceCulture);
            }
        }
        
        public static string S_MI_711 {
            get {
                return ResourceManager.GetString("S_MI_711", resourceCulture);
            }
        }
        
        public static string S_MI_712 {
            get {
                return ResourceManager.GetString("S_MI_712", resourceCulture);
            }
        }
        
        public static string S_MI_713 {
            get {
                return ResourceManager.GetString("S_MI_713", resourceCulture);
            }
        }
        
        public static string S_MI_714 {
            get {
                return ResourceManager.GetString("S_MI_714", resourceCulture);
            }
        }
        
        public static string S_MI_715 {
            get {
                return ResourceManager.GetString("S_MI_715", resourceCulture);
            }
        }
        
        public static string S_MI_716 {
            get {
                return ResourceManager.GetString("S_MI_716", resourceCulture);
            }
        }
        
        public static string S_MI_717 {
            get {
                return ResourceManager.GetString("S_MI_717", resourceCulture);
            }
        }
        
        public static string S_MI_718 {
            get {
                return ResourceManager.GetString("S_MI_718", resourceCulture);
            }
        }
        
        public static string S_MI_719 {
            get {
                return ResourceManager.GetString("S_MI_719", resourceCulture);
            }
        }
        
        public static string S_MI_720 {
            get {
                return ResourceManager.GetString("S_MI_720", resourceCulture);
            }
        }
        
        public static string S_MI_721 {
            get {
                return ResourceManager.GetString("S_MI_721", resourceCulture);
            }
        }
        
        public static string S_MI_722 {
            get {
                return ResourceManager.GetString("S_MI_722", resourceCulture);
            }
        }
        
        public static string S_MI_723 {
            get {
                return ResourceManager.GetString("S_MI_723", resourceCulture);
            }
        }
        
        public static string S_MI_5327 {
            get {
                return ResourceManager.GetString("S_MI_5327", resourceCulture);
            }
        }
        
        public static string S_MI_5328 {
            get {
                return ResourceManager.GetString("S_MI_5328", resourceCulture);
            }
        }
        
        public static string S_MI_5329 {
            get {
                return ResourceManager.GetString("S_MI_5329", resourceCulture);
            }
        }
        
        public static string S_MI_5330 {
            get {
                return ResourceManager.GetString("S_MI_5330", resourceCulture);
            }
        }
        
        public static string S_MI_5331 {
            get {
                return ResourceManager.GetString("S_MI_5331", resourceCulture);
            }
        }
        
        public static string S_MI_5332 {
            get {
                return ResourceManager.GetString("S_MI_5332", resourceCulture);
            }
        }
        
        public static string S_MI_5333 {
            get {
                return ResourceManager.GetString("S_MI_5333", resourceCulture);
            }
        }
        
        public static string S_MI_5334 {
            get {
                return ResourceManager.GetString("S_MI_5334", resourceCulture);
            }
        }
        
        public static string S_MI_5335 {
            get {
                return ResourceManager.GetString("S_MI_5335", resourceCulture);
            }
        }
        
        public static string S_MI_5336 {
            get {
                return ResourceManager.GetString("S_MI_5336", resourceCulture);
            }
        }
        
        public static string S_MI_5337 {
            get {
                return ResourceManager.GetString("S_MI_5337", resourceCulture);
            }
        }
        
        public static string S_MI_5400 {
            get {
                return ResourceManager.GetString("S_MI_5400", resourceCulture);
            }
        }
        
        public static string S_MI_5401 {
            get {
                return ResourceManager.GetString("S_MI_5401", resourceCulture);
            }
        }
        
        public static string S_MI_5402 {
            get {
                return ResourceManager.GetString("S_MI_5402", resourceCulture);
            }
        }
        
        public static string S_MI_5403 {
            get {
                return ResourceManager.GetString("S_MI_5403", resourceCulture);
            }
        }
        
        public static string S_MI_5404 {
            get {
                return ResourceManager.GetString("S_MI_5404", resourceCulture);
            }
        }
        
        public static string S_MI_5405 {
            get {
                return ResourceManager.GetString("S_MI_5405", resourceCulture);
            }
        }
        
        public static string S_MI_5497 {
            get {
                return ResourceManager.GetString("S_MI_5497", resourceCulture);
            }
        }
        
        public static string S_MI_5498 {
            get {
                return ResourceManager.GetString("S_MI_5498", resourceCulture);
            }
        }
        
        public static string S_MI_5499 {
            get {
                return ResourceManager.GetString("S_MI_5499", resourceCulture);
            }
        }
        
        public static string S_MI_5500 {
            get {
                return ResourceManager.GetString("S_MI_5500", resourceCulture);
            }
        }
        
        public static string S_MI_5501 {
            get {
                return ResourceManager.GetString("S_MI_5501", resourceCulture);
            }
        }
        
        public static string S_MI_5502 {
            get {
                return ResourceManager.GetString("S_MI_5502", resourceCulture);
            }
        }
        
        public static string S_MI_5550 {
            get {
                return ResourceManager.GetString("S_MI_5550", resourceCulture);
            }
        }
        
        public static string S_MI_5551 {
            get {
                return ResourceManager.GetString("S_MI_5551", resourceCulture);
            }
        }
        
        public static string S_MI_5552 {
            get {
                return ResourceManager.GetString("S_MI_5552", resourceCulture);
            }
        }
        
        public static string S_MI_5600 {
            get {
                return ResourceManager.GetString("S_MI_5600", resourceCulture);
            }
        }
        
        public static string S_MI_5601 {
            get {
                return ResourceManager.GetString("S_MI_5601", resourceCulture);
            }
        }
        
        public static string S_MI_5602 {
            get {
                return ResourceManager.GetString("S_MI_5602", resourceCulture);
            }
        }
        
        public static string S_MI_5603 {
            get {
                return ResourceManager.GetString("S_MI_5603", resourceCulture);
            }
        }
        
        public static string S_MI_5604 {
            get {
                return ResourceManager.GetString("S_MI_5604", resourceCulture);
            }
        }
        
        public static string S_MI_5605 {
            get {
                return ResourceManager.GetString("S_MI_5605", resourceCulture);
            }
        }
        
        public static string S_MI_5608 {
            get {
                return ResourceManager.GetString("S_MI_5608", resourceCulture);
            }
        }
        
        public static string S_MI_5609 {
            get {
                return ResourceManager.GetString("S_MI_5609", resourceCulture);
            }
        }
        
        public static string S_MI_5611 {
            get {
                return ResourceManager.GetString("S_MI_5611", resourceCulture);
            }
        }
        
        public static string S_MI_5612 {
            get {
                return ResourceManager.GetString("S_MI_5612", resourceCulture);
            }
        }
        
        public static string S_MI_5613 {
            get {
                return ResourceManager.GetString("S_MI_5613", resourceCulture);
            }
        }
        
        public static string S_MI_5614 {
            get {
                return ResourceManager.GetString("S_MI_5614", resourceCulture);
            }
        }
        
        public static string S_MI_5615 {
            get {
                return ResourceManager.GetString("S_MI_5615", resourceCulture);
            }
        }
        
        public static string S_MI_5616 {
            get {
                return ResourceManager.GetString("S_MI_5616", resourceCulture);
            }
        }
        
        public static string S_MI_5617 {
            get {
                return ResourceManager.GetString("S_MI_5617", resourceCulture);
            }
        }
        
        public static string S_MI_6281 {
            get {
                return ResourceManager.GetString("S_MI_6281", resourceCulture);
            }
        }
        
        public static string S_MI_6582 {
            get {
                return ResourceManager.GetString("S_MI_6582", resourceCulture);
            }
        }
        
        public static string S_MI_6622 {
            get {
                return ResourceManager.GetString("S_MI_6622", resourceCulture);
            }
        }
        
        public static string S_MI_6623 {
            get {
                return ResourceManager.GetString("S_MI_6623", resourceCulture);
            }
        }
        
        public static string S_MI_6624 {
            get {
                return ResourceManager.GetString("S_MI_6624", resourceCulture);
            }
        }
        
        public static string S_MI_7214 {
            get {
                return ResourceManager.GetString("S_MI_7214", resourceCulture);
            }
        }
        
        public static string S_MI_7215 {
            get {
                return ResourceManager.GetString("S_MI_7215", resourceCulture);
            }
        }
        
        public static string S_MI_7216 {
            get {
                return ResourceManager.GetString("S_MI_7216", resourceCulture);
            }
        }
        
        public static string S_MI_7217 {
            get {
                return ResourceManager.GetString("S_MI_7217", resourceCulture);
            }
        }
        
        public static string S_MI_7218 {
            get {
                return ResourceManager.GetString("S_MI_7218", resourceCulture);
            }
        }
        
        public static string S_MI_7219 {
            get {
                return ResourceManager.GetString("S_MI_7219", resourceCulture);
            }
        }
        
        public static string S_MI_7220 {
            get {
                return ResourceManager.GetString("S_MI_7220", resourceCulture);
            }
        }
        
        public static string S_MI_7221 {
            get {
                return ResourceManager.GetString("S_MI_7221", resourceCulture);
            }
        }
        
        public static string S_MI_7225 {
            get {
                return ResourceManager.GetString("S_MI_7225", resourceCulture);
            }
        }
        
        public static string S_MI_7226 {
            get {
                return ResourceManager.GetString("S_MI_7226", resourceCulture);
            }
        }
        
        public static string S_MI_7227 {
            get {
                return ResourceManager.GetString("S_MI_7227", resourceCulture);
            }
        }
        
        public static string S_MI_7228 {
            get {
                return ResourceManager.GetString("S_MI_7228", resourceCulture);
            }
        }
        
        public static string S_MI_7229 {
            get {
                return ResourceManager.GetString("S_MI_7229", resourceCulture);
            }
        }
        
        public static string S_MI_7230 {
            get {
                return ResourceManager.GetString("S_MI_7230", resourceCulture);
            }
        }
        
        public static string S_MI_7231 {
            get {
                return ResourceManager.GetString("S_MI_7231", resourceCulture);
            }
        }
        
        public static string S_MI_7232 {
            get {
                return ResourceManager.GetString("S_MI_7232", resourceCulture);
            }
        }
        
        public static string S_MI_7233 {
            get {
                return ResourceManager.GetString("S_MI_7233", resourceCulture);
            }
        }
        
        public static string S_MI_7234 {
            get {
                return ResourceManager.GetString("S_MI_7234", resourceCulture);
            }
        }
    }
}
