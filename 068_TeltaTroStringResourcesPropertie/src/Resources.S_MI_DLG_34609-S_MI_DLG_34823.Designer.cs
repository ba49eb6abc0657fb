namespace TeltaTro.StringResources.Properties {
    public partial class Resources {

      public static string S_MI_DLG_34609 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34609", resourceCulture);
         }
      }

      public static string S_MI_DLG_34610 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34610", resourceCulture);
         }
      }

      public static string S_MI_DLG_34611 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34611", resourceCulture);
         }
      }

      public static string S_MI_DLG_34612 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34612", resourceCulture);
         }
      }

      public static string S_MI_DLG_34613 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34613", resourceCulture);
         }
      }

      public static string S_MI_DLG_34614 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34614", resourceCulture);
         }
      }

      public static string S_MI_DLG_34615 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34615", resourceCulture);
         }
      }

      public static string S_MI_DLG_34616 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34616", resourceCulture);
         }
      }

      public static string S_MI_DLG_34617 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34617", resourceCulture);
         }
      }

      public static string S_MI_DLG_34618 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34618", resourceCulture);
         }
      }

      public static string S_MI_DLG_34619 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34619", resourceCulture);
         }
      }

      public static string S_MI_DLG_34620 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34620", resourceCulture);
         }
      }

      public static string S_MI_DLG_34621 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34621", resourceCulture);
         }
      }

      public static string S_MI_DLG_34622 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34622", resourceCulture);
         }
      }

      public static string S_MI_DLG_34623 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34623", resourceCulture);
         }
      }

      public static string S_MI_DLG_34624 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34624", resourceCulture);
         }
      }

      public static string S_MI_DLG_34625 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34625", resourceCulture);
         }
      }

      public static string S_MI_DLG_34626 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34626", resourceCulture);
         }
      }

      public static string S_MI_DLG_34627 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34627", resourceCulture);
         }
      }

      public static string S_MI_DLG_34628 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34628", resourceCulture);
         }
      }

      public static string S_MI_DLG_34629 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34629", resourceCulture);
         }
      }

      public static string S_MI_DLG_34630 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34630", resourceCulture);
         }
      }

      public static string S_MI_DLG_34631 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34631", resourceCulture);
         }
      }

      public static string S_MI_DLG_34632 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34632", resourceCulture);
         }
      }

      public static string S_MI_DLG_34633 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34633", resourceCulture);
         }
      }

      public static string S_MI_DLG_34634 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34634", resourceCulture);
         }
      }

      public static string S_MI_DLG_34635 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34635", resourceCulture);
         }
      }

      public static string S_MI_DLG_34636 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34636", resourceCulture);
         }
      }

      public static string S_MI_DLG_34637 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34637", resourceCulture);
         }
      }

      public static string S_MI_DLG_34638 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34638", resourceCulture);
         }
      }

      public static string S_MI_DLG_34639 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34639", resourceCulture);
         }
      }

      public static string S_MI_DLG_34640 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34640", resourceCulture);
         }
      }

      public static string S_MI_DLG_34641 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34641", resourceCulture);
         }
      }

      public static string S_MI_DLG_34642 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34642", resourceCulture);
         }
      }

      public static string S_MI_DLG_34643 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34643", resourceCulture);
         }
      }

      public static string S_MI_DLG_34644 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34644", resourceCulture);
         }
      }

      public static string S_MI_DLG_34645 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34645", resourceCulture);
         }
      }

      public static string S_MI_DLG_34646 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34646", resourceCulture);
         }
      }

      public static string S_MI_DLG_34647 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34647", resourceCulture);
         }
      }

      public static string S_MI_DLG_34648 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34648", resourceCulture);
         }
      }

      public static string S_MI_DLG_34649 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34649", resourceCulture);
         }
      }

      public static string S_MI_DLG_34650 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34650", resourceCulture);
         }
      }

      public static string S_MI_DLG_34651 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34651", resourceCulture);
         }
      }

      public static string S_MI_DLG_34652 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34652", resourceCulture);
         }
      }

      public static string S_MI_DLG_34653 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34653", resourceCulture);
         }
      }

      public static string S_MI_DLG_34654 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34654", resourceCulture);
         }
      }

      public static string S_MI_DLG_34655 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34655", resourceCulture);
         }
      }

      public static string S_MI_DLG_34656 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34656", resourceCulture);
         }
      }

      public static string S_MI_DLG_34657 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34657", resourceCulture);
         }
      }

      public static string S_MI_DLG_34658 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34658", resourceCulture);
         }
      }

      public static string S_MI_DLG_34659 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34659", resourceCulture);
         }
      }

      public static string S_MI_DLG_34660 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34660", resourceCulture);
         }
      }

      public static string S_MI_DLG_34661 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34661", resourceCulture);
         }
      }

      public static string S_MI_DLG_34662 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34662", resourceCulture);
         }
      }

      public static string S_MI_DLG_34663 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34663", resourceCulture);
         }
      }

      public static string S_MI_DLG_34664 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34664", resourceCulture);
         }
      }

      public static string S_MI_DLG_34665 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34665", resourceCulture);
         }
      }

      public static string S_MI_DLG_34666 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34666", resourceCulture);
         }
      }

      public static string S_MI_DLG_34667 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34667", resourceCulture);
         }
      }

      public static string S_MI_DLG_34668 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34668", resourceCulture);
         }
      }

      public static string S_MI_DLG_34669 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34669", resourceCulture);
         }
      }

      public static string S_MI_DLG_34670 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34670", resourceCulture);
         }
      }

      public static string S_MI_DLG_34671 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34671", resourceCulture);
         }
      }

      public static string S_MI_DLG_34672 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34672", resourceCulture);
         }
      }

      public static string S_MI_DLG_34673 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34673", resourceCulture);
         }
      }

      public static string S_MI_DLG_34674 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34674", resourceCulture);
         }
      }

      public static string S_MI_DLG_34675 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34675", resourceCulture);
         }
      }

      public static string S_MI_DLG_34676 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34676", resourceCulture);
         }
      }

      public static string S_MI_DLG_34677 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34677", resourceCulture);
         }
      }

      public static string S_MI_DLG_34678 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34678", resourceCulture);
         }
      }

      public static string S_MI_DLG_34679 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34679", resourceCulture);
         }
      }

      public static string S_MI_DLG_34680 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34680", resourceCulture);
         }
      }

      public static string S_MI_DLG_34681 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34681", resourceCulture);
         }
      }

      public static string S_MI_DLG_34682 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34682", resourceCulture);
         }
      }

      public static string S_MI_DLG_34683 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34683", resourceCulture);
         }
      }

      public static string S_MI_DLG_34684 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34684", resourceCulture);
         }
      }

      public static string S_MI_DLG_34685 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34685", resourceCulture);
         }
      }

      public static string S_MI_DLG_34686 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34686", resourceCulture);
         }
      }

      public static string S_MI_DLG_34687 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34687", resourceCulture);
         }
      }

      public static string S_MI_DLG_34688 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34688", resourceCulture);
         }
      }

      public static string S_MI_DLG_34689 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34689", resourceCulture);
         }
      }

      public static string S_MI_DLG_34690 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34690", resourceCulture);
         }
      }

      public static string S_MI_DLG_34691 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34691", resourceCulture);
         }
      }

      public static string S_MI_DLG_34692 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34692", resourceCulture);
         }
      }

      public static string S_MI_DLG_34693 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34693", resourceCulture);
         }
      }

      public static string S_MI_DLG_34694 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34694", resourceCulture);
         }
      }

      public static string S_MI_DLG_34695 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34695", resourceCulture);
         }
      }

      public static string S_MI_DLG_34696 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34696", resourceCulture);
         }
      }

      public static string S_MI_DLG_34697 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34697", resourceCulture);
         }
      }

      public static string S_MI_DLG_34698 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34698", resourceCulture);
         }
      }

      public static string S_MI_DLG_34699 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34699", resourceCulture);
         }
      }

      public static string S_MI_DLG_34700 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34700", resourceCulture);
         }
      }

      public static string S_MI_DLG_34701 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34701", resourceCulture);
         }
      }

      public static string S_MI_DLG_34702 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34702", resourceCulture);
         }
      }

      public static string S_MI_DLG_34703 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34703", resourceCulture);
         }
      }

      public static string S_MI_DLG_34704 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34704", resourceCulture);
         }
      }

      public static string S_MI_DLG_34705 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34705", resourceCulture);
         }
      }

      public static string S_MI_DLG_34706 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34706", resourceCulture);
         }
      }

      public static string S_MI_DLG_34707 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34707", resourceCulture);
         }
      }

      public static string S_MI_DLG_34708 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34708", resourceCulture);
         }
      }

      public static string S_MI_DLG_34709 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34709", resourceCulture);
         }
      }

      public static string S_MI_DLG_34710 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34710", resourceCulture);
         }
      }

      public static string S_MI_DLG_34711 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34711", resourceCulture);
         }
      }

      public static string S_MI_DLG_34712 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34712", resourceCulture);
         }
      }

      public static string S_MI_DLG_34713 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34713", resourceCulture);
         }
      }

      public static string S_MI_DLG_34714 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34714", resourceCulture);
         }
      }

      public static string S_MI_DLG_34715 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34715", resourceCulture);
         }
      }

      public static string S_MI_DLG_34716 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34716", resourceCulture);
         }
      }

      public static string S_MI_DLG_34717 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34717", resourceCulture);
         }
      }

      public static string S_MI_DLG_34718 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34718", resourceCulture);
         }
      }

      public static string S_MI_DLG_34719 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34719", resourceCulture);
         }
      }

      public static string S_MI_DLG_34720 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34720", resourceCulture);
         }
      }

      public static string S_MI_DLG_34721 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34721", resourceCulture);
         }
      }

      public static string S_MI_DLG_34722 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34722", resourceCulture);
         }
      }

      public static string S_MI_DLG_34723 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34723", resourceCulture);
         }
      }

      public static string S_MI_DLG_34724 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34724", resourceCulture);
         }
      }

      public static string S_MI_DLG_34725 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34725", resourceCulture);
         }
      }

      public static string S_MI_DLG_34726 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34726", resourceCulture);
         }
      }

      public static string S_MI_DLG_34727 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34727", resourceCulture);
         }
      }

      public static string S_MI_DLG_34728 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34728", resourceCulture);
         }
      }

      public static string S_MI_DLG_34729 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34729", resourceCulture);
         }
      }

      public static string S_MI_DLG_34730 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34730", resourceCulture);
         }
      }

      public static string S_MI_DLG_34731 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34731", resourceCulture);
         }
      }

      public static string S_MI_DLG_34732 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34732", resourceCulture);
         }
      }

      public static string S_MI_DLG_34733 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34733", resourceCulture);
         }
      }

      public static string S_MI_DLG_34734 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34734", resourceCulture);
         }
      }

      public static string S_MI_DLG_34735 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34735", resourceCulture);
         }
      }

      public static string S_MI_DLG_34736 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34736", resourceCulture);
         }
      }

      public static string S_MI_DLG_34737 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34737", resourceCulture);
         }
      }

      public static string S_MI_DLG_34738 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34738", resourceCulture);
         }
      }

      public static string S_MI_DLG_34739 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34739", resourceCulture);
         }
      }

      public static string S_MI_DLG_34740 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34740", resourceCulture);
         }
      }

      public static string S_MI_DLG_34741 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34741", resourceCulture);
         }
      }

      public static string S_MI_DLG_34742 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34742", resourceCulture);
         }
      }

      public static string S_MI_DLG_34743 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34743", resourceCulture);
         }
      }

      public static string S_MI_DLG_34744 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34744", resourceCulture);
         }
      }

      public static string S_MI_DLG_34745 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34745", resourceCulture);
         }
      }

      public static string S_MI_DLG_34746 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34746", resourceCulture);
         }
      }

      public static string S_MI_DLG_34747 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34747", resourceCulture);
         }
      }

      public static string S_MI_DLG_34748 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34748", resourceCulture);
         }
      }

      public static string S_MI_DLG_34749 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34749", resourceCulture);
         }
      }

      public static string S_MI_DLG_34750 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34750", resourceCulture);
         }
      }

      public static string S_MI_DLG_34751 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34751", resourceCulture);
         }
      }

      public static string S_MI_DLG_34752 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34752", resourceCulture);
         }
      }

      public static string S_MI_DLG_34753 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34753", resourceCulture);
         }
      }

      public static string S_MI_DLG_34754 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34754", resourceCulture);
         }
      }

      public static string S_MI_DLG_34755 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34755", resourceCulture);
         }
      }

      public static string S_MI_DLG_34756 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34756", resourceCulture);
         }
      }

      public static string S_MI_DLG_34757 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34757", resourceCulture);
         }
      }

      public static string S_MI_DLG_34758 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34758", resourceCulture);
         }
      }

      public static string S_MI_DLG_34759 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34759", resourceCulture);
         }
      }

      public static string S_MI_DLG_34760 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34760", resourceCulture);
         }
      }

      public static string S_MI_DLG_34761 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34761", resourceCulture);
         }
      }

      public static string S_MI_DLG_34762 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34762", resourceCulture);
         }
      }

      public static string S_MI_DLG_34763 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34763", resourceCulture);
         }
      }

      public static string S_MI_DLG_34764 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34764", resourceCulture);
         }
      }

      public static string S_MI_DLG_34765 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34765", resourceCulture);
         }
      }

      public static string S_MI_DLG_34766 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34766", resourceCulture);
         }
      }

      public static string S_MI_DLG_34767 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34767", resourceCulture);
         }
      }

      public static string S_MI_DLG_34768 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34768", resourceCulture);
         }
      }

      public static string S_MI_DLG_34769 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34769", resourceCulture);
         }
      }

      public static string S_MI_DLG_34770 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34770", resourceCulture);
         }
      }

      public static string S_MI_DLG_34771 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34771", resourceCulture);
         }
      }

      public static string S_MI_DLG_34772 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34772", resourceCulture);
         }
      }

      public static string S_MI_DLG_34773 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34773", resourceCulture);
         }
      }

      public static string S_MI_DLG_34774 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34774", resourceCulture);
         }
      }

      public static string S_MI_DLG_34775 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34775", resourceCulture);
         }
      }

      public static string S_MI_DLG_34776 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34776", resourceCulture);
         }
      }

      public static string S_MI_DLG_34777 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34777", resourceCulture);
         }
      }

      public static string S_MI_DLG_34778 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34778", resourceCulture);
         }
      }

      public static string S_MI_DLG_34779 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34779", resourceCulture);
         }
      }

      public static string S_MI_DLG_34780 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34780", resourceCulture);
         }
      }

      public static string S_MI_DLG_34781 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34781", resourceCulture);
         }
      }

      public static string S_MI_DLG_34782 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34782", resourceCulture);
         }
      }

      public static string S_MI_DLG_34783 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34783", resourceCulture);
         }
      }

      public static string S_MI_DLG_34784 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34784", resourceCulture);
         }
      }

      public static string S_MI_DLG_34785 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34785", resourceCulture);
         }
      }

      public static string S_MI_DLG_34786 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34786", resourceCulture);
         }
      }

      public static string S_MI_DLG_34787 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34787", resourceCulture);
         }
      }

      public static string S_MI_DLG_34788 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34788", resourceCulture);
         }
      }

      public static string S_MI_DLG_34789 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34789", resourceCulture);
         }
      }

      public static string S_MI_DLG_34790 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34790", resourceCulture);
         }
      }

      public static string S_MI_DLG_34791 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34791", resourceCulture);
         }
      }

      public static string S_MI_DLG_34792 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34792", resourceCulture);
         }
      }

      public static string S_MI_DLG_34793 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34793", resourceCulture);
         }
      }

      public static string S_MI_DLG_34794 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34794", resourceCulture);
         }
      }

      public static string S_MI_DLG_34795 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34795", resourceCulture);
         }
      }

      public static string S_MI_DLG_34796 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34796", resourceCulture);
         }
      }

      public static string S_MI_DLG_34797 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34797", resourceCulture);
         }
      }

      public static string S_MI_DLG_34798 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34798", resourceCulture);
         }
      }

      public static string S_MI_DLG_34799 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34799", resourceCulture);
         }
      }

      public static string S_MI_DLG_34800 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34800", resourceCulture);
         }
      }

      public static string S_MI_DLG_34801 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34801", resourceCulture);
         }
      }

      public static string S_MI_DLG_34802 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34802", resourceCulture);
         }
      }

      public static string S_MI_DLG_34803 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34803", resourceCulture);
         }
      }

      public static string S_MI_DLG_34804 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34804", resourceCulture);
         }
      }

      public static string S_MI_DLG_34805 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34805", resourceCulture);
         }
      }

      public static string S_MI_DLG_34806 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34806", resourceCulture);
         }
      }

      public static string S_MI_DLG_34807 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34807", resourceCulture);
         }
      }

      public static string S_MI_DLG_34808 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34808", resourceCulture);
         }
      }

      public static string S_MI_DLG_34809 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34809", resourceCulture);
         }
      }

      public static string S_MI_DLG_34810 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34810", resourceCulture);
         }
      }

      public static string S_MI_DLG_34811 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34811", resourceCulture);
         }
      }

      public static string S_MI_DLG_34812 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34812", resourceCulture);
         }
      }

      public static string S_MI_DLG_34813 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34813", resourceCulture);
         }
      }

      public static string S_MI_DLG_34814 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34814", resourceCulture);
         }
      }

      public static string S_MI_DLG_34815 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34815", resourceCulture);
         }
      }

      public static string S_MI_DLG_34816 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34816", resourceCulture);
         }
      }

      public static string S_MI_DLG_34817 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34817", resourceCulture);
         }
      }

      public static string S_MI_DLG_34818 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34818", resourceCulture);
         }
      }

      public static string S_MI_DLG_34819 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34819", resourceCulture);
         }
      }

      public static string S_MI_DLG_34820 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34820", resourceCulture);
         }
      }

      public static string S_MI_DLG_34821 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34821", resourceCulture);
         }
      }

      public static string S_MI_DLG_34822 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34822", resourceCulture);
         }
      }

      public static string S_MI_DLG_34823 {
         get {
            return ResourceManager.GetString("S_MI_DLG_34823", resourceCulture);
         }
      }
   }
}
