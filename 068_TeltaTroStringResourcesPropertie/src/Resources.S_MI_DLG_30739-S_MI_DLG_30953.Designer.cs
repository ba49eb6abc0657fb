namespace TeltaTro.StringResources.Properties
{
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  public partial class Resources
  {
    
    public static string S_MI_DLG_30739 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30739", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30740 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30740", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30741 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30741", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30742 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30742", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30743 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30743", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30744 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30744", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30745 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30745", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30746 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30746", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30747 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30747", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30748 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30748", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30749 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30749", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30750 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30750", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30751 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30751", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30752 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30752", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30753 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30753", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30754 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30754", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30755 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30755", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30756 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30756", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30757 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30757", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30758 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30758", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30759 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30759", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30760 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30760", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30761 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30761", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30762 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30762", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30763 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30763", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30764 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30764", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30765 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30765", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30766 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30766", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30767 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30767", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30768 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30768", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30769 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30769", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30770 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30770", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30771 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30771", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30772 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30772", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30773 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30773", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30774 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30774", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30775 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30775", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30776 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30776", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30777 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30777", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30778 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30778", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30779 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30779", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30780 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30780", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30781 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30781", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30782 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30782", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30783 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30783", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30784 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30784", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30785 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30785", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30786 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30786", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30787 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30787", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30788 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30788", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30789 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30789", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30790 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30790", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30791 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30791", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30792 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30792", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30793 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30793", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30794 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30794", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30795 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30795", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30796 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30796", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30797 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30797", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30798 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30798", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30799 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30799", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30800 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30800", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30801 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30801", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30802 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30802", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30803 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30803", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30804 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30804", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30805 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30805", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30806 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30806", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30807 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30807", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30808 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30808", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30809 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30809", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30810 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30810", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30811 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30811", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30812 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30812", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30813 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30813", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30814 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30814", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30815 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30815", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30816 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30816", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30817 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30817", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30818 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30818", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30819 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30819", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30820 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30820", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30821 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30821", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30822 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30822", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30823 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30823", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30824 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30824", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30825 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30825", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30826 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30826", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30827 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30827", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30828 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30828", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30829 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30829", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30830 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30830", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30831 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30831", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30832 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30832", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30833 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30833", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30834 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30834", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30835 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30835", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30836 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30836", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30837 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30837", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30838 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30838", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30839 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30839", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30840 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30840", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30841 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30841", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30842 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30842", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30843 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30843", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30844 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30844", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30845 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30845", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30846 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30846", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30847 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30847", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30848 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30848", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30849 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30849", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30850 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30850", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30851 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30851", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30852 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30852", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30853 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30853", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30854 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30854", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30855 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30855", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30856 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30856", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30857 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30857", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30858 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30858", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30859 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30859", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30860 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30860", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30861 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30861", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30862 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30862", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30863 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30863", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30864 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30864", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30865 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30865", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30866 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30866", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30867 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30867", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30868 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30868", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30869 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30869", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30870 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30870", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30871 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30871", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30872 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30872", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30873 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30873", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30874 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30874", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30875 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30875", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30876 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30876", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30877 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30877", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30878 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30878", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30879 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30879", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30880 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30880", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30881 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30881", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30882 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30882", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30883 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30883", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30884 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30884", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30885 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30885", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30886 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30886", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30887 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30887", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30888 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30888", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30889 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30889", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30890 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30890", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30891 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30891", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30892 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30892", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30893 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30893", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30894 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30894", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30895 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30895", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30896 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30896", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30897 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30897", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30898 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30898", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30899 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30899", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30900 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30900", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30901 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30901", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30902 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30902", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30903 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30903", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30904 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30904", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30905 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30905", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30906 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30906", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30907 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30907", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30908 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30908", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30909 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30909", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30910 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30910", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30911 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30911", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30912 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30912", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30913 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30913", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30914 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30914", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30915 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30915", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30916 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30916", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30917 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30917", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30918 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30918", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30919 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30919", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30920 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30920", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30921 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30921", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30922 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30922", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30923 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30923", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30924 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30924", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30925 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30925", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30926 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30926", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30927 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30927", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30928 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30928", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30929 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30929", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30930 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30930", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30931 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30931", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30932 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30932", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30933 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30933", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30934 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30934", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30935 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30935", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30936 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30936", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30937 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30937", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30938 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30938", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30939 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30939", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30940 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30940", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30941 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30941", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30942 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30942", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30943 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30943", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30944 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30944", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30945 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30945", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30946 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30946", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30947 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30947", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30948 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30948", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30949 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30949", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30950 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30950", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30951 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30951", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30952 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30952", resourceCulture);
      }
    }
    
    public static string S_MI_DLG_30953 {
      get {
        return ResourceManager.GetString("S_MI_DLG_30953", resourceCulture);
      }
    }
  }
}
