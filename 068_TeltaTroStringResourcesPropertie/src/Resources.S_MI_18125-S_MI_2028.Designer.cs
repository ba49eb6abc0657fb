namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        public static string S_MI_18125 {
            get {
                return ResourceManager.GetString("S_MI_18125", resourceCulture);
            }
        }
        
        public static string S_MI_1813 {
            get {
                return ResourceManager.GetString("S_MI_1813", resourceCulture);
            }
        }
        
        public static string S_MI_18130 {
            get {
                return ResourceManager.GetString("S_MI_18130", resourceCulture);
            }
        }
        
        public static string S_MI_18135 {
            get {
                return ResourceManager.GetString("S_MI_18135", resourceCulture);
            }
        }
        
        public static string S_MI_1814 {
            get {
                return ResourceManager.GetString("S_MI_1814", resourceCulture);
            }
        }
        
        public static string S_MI_18140 {
            get {
                return ResourceManager.GetString("S_MI_18140", resourceCulture);
            }
        }
        
        public static string S_MI_1815 {
            get {
                return ResourceManager.GetString("S_MI_1815", resourceCulture);
            }
        }
        
        public static string S_MI_18150 {
            get {
                return ResourceManager.GetString("S_MI_18150", resourceCulture);
            }
        }
        
        public static string S_MI_18155 {
            get {
                return ResourceManager.GetString("S_MI_18155", resourceCulture);
            }
        }
        
        public static string S_MI_1816 {
            get {
                return ResourceManager.GetString("S_MI_1816", resourceCulture);
            }
        }
        
        public static string S_MI_18160 {
            get {
                return ResourceManager.GetString("S_MI_18160", resourceCulture);
            }
        }
        
        public static string S_MI_1817 {
            get {
                return ResourceManager.GetString("S_MI_1817", resourceCulture);
            }
        }
        
        public static string S_MI_18170 {
            get {
                return ResourceManager.GetString("S_MI_18170", resourceCulture);
            }
        }
        
        public static string S_MI_1818 {
            get {
                return ResourceManager.GetString("S_MI_1818", resourceCulture);
            }
        }
        
        public static string S_MI_18180 {
            get {
                return ResourceManager.GetString("S_MI_18180", resourceCulture);
            }
        }
        
        public static string S_MI_1819 {
            get {
                return ResourceManager.GetString("S_MI_1819", resourceCulture);
            }
        }
        
        public static string S_MI_18190 {
            get {
                return ResourceManager.GetString("S_MI_18190", resourceCulture);
            }
        }
        
        public static string S_MI_1820 {
            get {
                return ResourceManager.GetString("S_MI_1820", resourceCulture);
            }
        }
        
        public static string S_MI_18200 {
            get {
                return ResourceManager.GetString("S_MI_18200", resourceCulture);
            }
        }
        
        public static string S_MI_1821 {
            get {
                return ResourceManager.GetString("S_MI_1821", resourceCulture);
            }
        }
        
        public static string S_MI_18210 {
            get {
                return ResourceManager.GetString("S_MI_18210", resourceCulture);
            }
        }
        
        public static string S_MI_18211 {
            get {
                return ResourceManager.GetString("S_MI_18211", resourceCulture);
            }
        }
        
        public static string S_MI_18215 {
            get {
                return ResourceManager.GetString("S_MI_18215", resourceCulture);
            }
        }
        
        public static string S_MI_1822 {
            get {
                return ResourceManager.GetString("S_MI_1822", resourceCulture);
            }
        }
        
        public static string S_MI_18220 {
            get {
                return ResourceManager.GetString("S_MI_18220", resourceCulture);
            }
        }
        
        public static string S_MI_18225 {
            get {
                return ResourceManager.GetString("S_MI_18225", resourceCulture);
            }
        }
        
        public static string S_MI_18229 {
            get {
                return ResourceManager.GetString("S_MI_18229", resourceCulture);
            }
        }
        
        public static string S_MI_1823 {
            get {
                return ResourceManager.GetString("S_MI_1823", resourceCulture);
            }
        }
        
        public static string S_MI_18230 {
            get {
                return ResourceManager.GetString("S_MI_18230", resourceCulture);
            }
        }
        
        public static string S_MI_1824 {
            get {
                return ResourceManager.GetString("S_MI_1824", resourceCulture);
            }
        }
        
        public static string S_MI_1825 {
            get {
                return ResourceManager.GetString("S_MI_1825", resourceCulture);
            }
        }
        
        public static string S_MI_1826 {
            get {
                return ResourceManager.GetString("S_MI_1826", resourceCulture);
            }
        }
        
        public static string S_MI_1827 {
            get {
                return ResourceManager.GetString("S_MI_1827", resourceCulture);
            }
        }
        
        public static string S_MI_1828 {
            get {
                return ResourceManager.GetString("S_MI_1828", resourceCulture);
            }
        }
        
        public static string S_MI_1829 {
            get {
                return ResourceManager.GetString("S_MI_1829", resourceCulture);
            }
        }
        
        public static string S_MI_1830 {
            get {
                return ResourceManager.GetString("S_MI_1830", resourceCulture);
            }
        }
        
        public static string S_MI_18300 {
            get {
                return ResourceManager.GetString("S_MI_18300", resourceCulture);
            }
        }
        
        public static string S_MI_18301 {
            get {
                return ResourceManager.GetString("S_MI_18301", resourceCulture);
            }
        }
        
        public static string S_MI_18302 {
            get {
                return ResourceManager.GetString("S_MI_18302", resourceCulture);
            }
        }
        
        public static string S_MI_18303 {
            get {
                return ResourceManager.GetString("S_MI_18303", resourceCulture);
            }
        }
        
        public static string S_MI_18304 {
            get {
                return ResourceManager.GetString("S_MI_18304", resourceCulture);
            }
        }
        
        public static string S_MI_18305 {
            get {
                return ResourceManager.GetString("S_MI_18305", resourceCulture);
            }
        }
        
        public static string S_MI_18306 {
            get {
                return ResourceManager.GetString("S_MI_18306", resourceCulture);
            }
        }
        
        public static string S_MI_18307 {
            get {
                return ResourceManager.GetString("S_MI_18307", resourceCulture);
            }
        }
        
        public static string S_MI_18308 {
            get {
                return ResourceManager.GetString("S_MI_18308", resourceCulture);
            }
        }
        
        public static string S_MI_18309 {
            get {
                return ResourceManager.GetString("S_MI_18309", resourceCulture);
            }
        }
        
        public static string S_MI_1831 {
            get {
                return ResourceManager.GetString("S_MI_1831", resourceCulture);
            }
        }
        
        public static string S_MI_18310 {
            get {
                return ResourceManager.GetString("S_MI_18310", resourceCulture);
            }
        }
        
        public static string S_MI_18311 {
            get {
                return ResourceManager.GetString("S_MI_18311", resourceCulture);
            }
        }
        
        public static string S_MI_18312 {
            get {
                return ResourceManager.GetString("S_MI_18312", resourceCulture);
            }
        }
        
        public static string S_MI_18313 {
            get {
                return ResourceManager.GetString("S_MI_18313", resourceCulture);
            }
        }
        
        public static string S_MI_1832 {
            get {
                return ResourceManager.GetString("S_MI_1832", resourceCulture);
            }
        }
        
        public static string S_MI_1833 {
            get {
                return ResourceManager.GetString("S_MI_1833", resourceCulture);
            }
        }
        
        public static string S_MI_1834 {
            get {
                return ResourceManager.GetString("S_MI_1834", resourceCulture);
            }
        }
        
        public static string S_MI_1835 {
            get {
                return ResourceManager.GetString("S_MI_1835", resourceCulture);
            }
        }
        
        public static string S_MI_1836 {
            get {
                return ResourceManager.GetString("S_MI_1836", resourceCulture);
            }
        }
        
        public static string S_MI_1837 {
            get {
                return ResourceManager.GetString("S_MI_1837", resourceCulture);
            }
        }
        
        public static string S_MI_1838 {
            get {
                return ResourceManager.GetString("S_MI_1838", resourceCulture);
            }
        }
        
        public static string S_MI_1839 {
            get {
                return ResourceManager.GetString("S_MI_1839", resourceCulture);
            }
        }
        
        public static string S_MI_1840 {
            get {
                return ResourceManager.GetString("S_MI_1840", resourceCulture);
            }
        }
        
        public static string S_MI_18400 {
            get {
                return ResourceManager.GetString("S_MI_18400", resourceCulture);
            }
        }
        
        public static string S_MI_18401 {
            get {
                return ResourceManager.GetString("S_MI_18401", resourceCulture);
            }
        }
        
        public static string S_MI_1841 {
            get {
                return ResourceManager.GetString("S_MI_1841", resourceCulture);
            }
        }
        
        public static string S_MI_18410 {
            get {
                return ResourceManager.GetString("S_MI_18410", resourceCulture);
            }
        }
        
        public static string S_MI_18411 {
            get {
                return ResourceManager.GetString("S_MI_18411", resourceCulture);
            }
        }
        
        public static string S_MI_1842 {
            get {
                return ResourceManager.GetString("S_MI_1842", resourceCulture);
            }
        }
        
        public static string S_MI_18421 {
            get {
                return ResourceManager.GetString("S_MI_18421", resourceCulture);
            }
        }
        
        public static string S_MI_18422 {
            get {
                return ResourceManager.GetString("S_MI_18422", resourceCulture);
            }
        }
        
        public static string S_MI_18423 {
            get {
                return ResourceManager.GetString("S_MI_18423", resourceCulture);
            }
        }
        
        public static string S_MI_18424 {
            get {
                return ResourceManager.GetString("S_MI_18424", resourceCulture);
            }
        }
        
        public static string S_MI_18425 {
            get {
                return ResourceManager.GetString("S_MI_18425", resourceCulture);
            }
        }
        
        public static string S_MI_18426 {
            get {
                return ResourceManager.GetString("S_MI_18426", resourceCulture);
            }
        }
        
        public static string S_MI_1843 {
            get {
                return ResourceManager.GetString("S_MI_1843", resourceCulture);
            }
        }
        
        public static string S_MI_1844 {
            get {
                return ResourceManager.GetString("S_MI_1844", resourceCulture);
            }
        }
        
        public static string S_MI_1845 {
            get {
                return ResourceManager.GetString("S_MI_1845", resourceCulture);
            }
        }
        
        public static string S_MI_1846 {
            get {
                return ResourceManager.GetString("S_MI_1846", resourceCulture);
            }
        }
        
        public static string S_MI_1847 {
            get {
                return ResourceManager.GetString("S_MI_1847", resourceCulture);
            }
        }
        
        public static string S_MI_1855 {
            get {
                return ResourceManager.GetString("S_MI_1855", resourceCulture);
            }
        }
        
        public static string S_MI_1856 {
            get {
                return ResourceManager.GetString("S_MI_1856", resourceCulture);
            }
        }
        
        public static string S_MI_1860 {
            get {
                return ResourceManager.GetString("S_MI_1860", resourceCulture);
            }
        }
        
        public static string S_MI_18600 {
            get {
                return ResourceManager.GetString("S_MI_18600", resourceCulture);
            }
        }
        
        public static string S_MI_1861 {
            get {
                return ResourceManager.GetString("S_MI_1861", resourceCulture);
            }
        }
        
        public static string S_MI_1862 {
            get {
                return ResourceManager.GetString("S_MI_1862", resourceCulture);
            }
        }
        
        public static string S_MI_1863 {
            get {
                return ResourceManager.GetString("S_MI_1863", resourceCulture);
            }
        }
        
        public static string S_MI_1864 {
            get {
                return ResourceManager.GetString("S_MI_1864", resourceCulture);
            }
        }
        
        public static string S_MI_1865 {
            get {
                return ResourceManager.GetString("S_MI_1865", resourceCulture);
            }
        }
        
        public static string S_MI_1866 {
            get {
                return ResourceManager.GetString("S_MI_1866", resourceCulture);
            }
        }
        
        public static string S_MI_1870 {
            get {
                return ResourceManager.GetString("S_MI_1870", resourceCulture);
            }
        }
        
        public static string S_MI_1871 {
            get {
                return ResourceManager.GetString("S_MI_1871", resourceCulture);
            }
        }
        
        public static string S_MI_1872 {
            get {
                return ResourceManager.GetString("S_MI_1872", resourceCulture);
            }
        }
        
        public static string S_MI_1873 {
            get {
                return ResourceManager.GetString("S_MI_1873", resourceCulture);
            }
        }
        
        public static string S_MI_1874 {
            get {
                return ResourceManager.GetString("S_MI_1874", resourceCulture);
            }
        }
        
        public static string S_MI_1875 {
            get {
                return ResourceManager.GetString("S_MI_1875", resourceCulture);
            }
        }
        
        public static string S_MI_1876 {
            get {
                return ResourceManager.GetString("S_MI_1876", resourceCulture);
            }
        }
        
        public static string S_MI_1877 {
            get {
                return ResourceManager.GetString("S_MI_1877", resourceCulture);
            }
        }
        
        public static string S_MI_1878 {
            get {
                return ResourceManager.GetString("S_MI_1878", resourceCulture);
            }
        }
        
        public static string S_MI_1879 {
            get {
                return ResourceManager.GetString("S_MI_1879", resourceCulture);
            }
        }
        
        public static string S_MI_1881 {
            get {
                return ResourceManager.GetString("S_MI_1881", resourceCulture);
            }
        }
        
        public static string S_MI_1882 {
            get {
                return ResourceManager.GetString("S_MI_1882", resourceCulture);
            }
        }
        
        public static string S_MI_1883 {
            get {
                return ResourceManager.GetString("S_MI_1883", resourceCulture);
            }
        }
        
        public static string S_MI_1884 {
            get {
                return ResourceManager.GetString("S_MI_1884", resourceCulture);
            }
        }
        
        public static string S_MI_1885 {
            get {
                return ResourceManager.GetString("S_MI_1885", resourceCulture);
            }
        }
        
        public static string S_MI_1886 {
            get {
                return ResourceManager.GetString("S_MI_1886", resourceCulture);
            }
        }
        
        public static string S_MI_1887 {
            get {
                return ResourceManager.GetString("S_MI_1887", resourceCulture);
            }
        }
        
        public static string S_MI_1888 {
            get {
                return ResourceManager.GetString("S_MI_1888", resourceCulture);
            }
        }
        
        public static string S_MI_1889 {
            get {
                return ResourceManager.GetString("S_MI_1889", resourceCulture);
            }
        }
        
        public static string S_MI_1890 {
            get {
                return ResourceManager.GetString("S_MI_1890", resourceCulture);
            }
        }
        
        public static string S_MI_1891 {
            get {
                return ResourceManager.GetString("S_MI_1891", resourceCulture);
            }
        }
        
        public static string S_MI_1892 {
            get {
                return ResourceManager.GetString("S_MI_1892", resourceCulture);
            }
        }
        
        public static string S_MI_1893 {
            get {
                return ResourceManager.GetString("S_MI_1893", resourceCulture);
            }
        }
        
        public static string S_MI_1894 {
            get {
                return ResourceManager.GetString("S_MI_1894", resourceCulture);
            }
        }
        
        public static string S_MI_1895 {
            get {
                return ResourceManager.GetString("S_MI_1895", resourceCulture);
            }
        }
        
        public static string S_MI_1896 {
            get {
                return ResourceManager.GetString("S_MI_1896", resourceCulture);
            }
        }
        
        public static string S_MI_1897 {
            get {
                return ResourceManager.GetString("S_MI_1897", resourceCulture);
            }
        }
        
        public static string S_MI_1898 {
            get {
                return ResourceManager.GetString("S_MI_1898", resourceCulture);
            }
        }
        
        public static string S_MI_1899 {
            get {
                return ResourceManager.GetString("S_MI_1899", resourceCulture);
            }
        }
        
        public static string S_MI_19001 {
            get {
                return ResourceManager.GetString("S_MI_19001", resourceCulture);
            }
        }
        
        public static string S_MI_19002 {
            get {
                return ResourceManager.GetString("S_MI_19002", resourceCulture);
            }
        }
        
        public static string S_MI_19003 {
            get {
                return ResourceManager.GetString("S_MI_19003", resourceCulture);
            }
        }
        
        public static string S_MI_19009 {
            get {
                return ResourceManager.GetString("S_MI_19009", resourceCulture);
            }
        }
        
        public static string S_MI_19010 {
            get {
                return ResourceManager.GetString("S_MI_19010", resourceCulture);
            }
        }
        
        public static string S_MI_19011 {
            get {
                return ResourceManager.GetString("S_MI_19011", resourceCulture);
            }
        }
        
        public static string S_MI_19012 {
            get {
                return ResourceManager.GetString("S_MI_19012", resourceCulture);
            }
        }
        
        public static string S_MI_19013 {
            get {
                return ResourceManager.GetString("S_MI_19013", resourceCulture);
            }
        }
        
        public static string S_MI_19014 {
            get {
                return ResourceManager.GetString("S_MI_19014", resourceCulture);
            }
        }
        
        public static string S_MI_19015 {
            get {
                return ResourceManager.GetString("S_MI_19015", resourceCulture);
            }
        }
        
        public static string S_MI_19016 {
            get {
                return ResourceManager.GetString("S_MI_19016", resourceCulture);
            }
        }
        
        public static string S_MI_19017 {
            get {
                return ResourceManager.GetString("S_MI_19017", resourceCulture);
            }
        }
        
        public static string S_MI_19018 {
            get {
                return ResourceManager.GetString("S_MI_19018", resourceCulture);
            }
        }
        
        public static string S_MI_19020 {
            get {
                return ResourceManager.GetString("S_MI_19020", resourceCulture);
            }
        }
        
        public static string S_MI_19021 {
            get {
                return ResourceManager.GetString("S_MI_19021", resourceCulture);
            }
        }
        
        public static string S_MI_19022 {
            get {
                return ResourceManager.GetString("S_MI_19022", resourceCulture);
            }
        }
        
        public static string S_MI_19023 {
            get {
                return ResourceManager.GetString("S_MI_19023", resourceCulture);
            }
        }
        
        public static string S_MI_19024 {
            get {
                return ResourceManager.GetString("S_MI_19024", resourceCulture);
            }
        }
        
        public static string S_MI_19030 {
            get {
                return ResourceManager.GetString("S_MI_19030", resourceCulture);
            }
        }
        
        public static string S_MI_19031 {
            get {
                return ResourceManager.GetString("S_MI_19031", resourceCulture);
            }
        }
        
        public static string S_MI_19032 {
            get {
                return ResourceManager.GetString("S_MI_19032", resourceCulture);
            }
        }
        
        public static string S_MI_19033 {
            get {
                return ResourceManager.GetString("S_MI_19033", resourceCulture);
            }
        }
        
        public static string S_MI_19034 {
            get {
                return ResourceManager.GetString("S_MI_19034", resourceCulture);
            }
        }
        
        public static string S_MI_19035 {
            get {
                return ResourceManager.GetString("S_MI_19035", resourceCulture);
            }
        }
        
        public static string S_MI_19036 {
            get {
                return ResourceManager.GetString("S_MI_19036", resourceCulture);
            }
        }
        
        public static string S_MI_19037 {
            get {
                return ResourceManager.GetString("S_MI_19037", resourceCulture);
            }
        }
        
        public static string S_MI_19038 {
            get {
                return ResourceManager.GetString("S_MI_19038", resourceCulture);
            }
        }
        
        public static string S_MI_19039 {
            get {
                return ResourceManager.GetString("S_MI_19039", resourceCulture);
            }
        }
        
        public static string S_MI_19040 {
            get {
                return ResourceManager.GetString("S_MI_19040", resourceCulture);
            }
        }
        
        public static string S_MI_19041 {
            get {
                return ResourceManager.GetString("S_MI_19041", resourceCulture);
            }
        }
        
        public static string S_MI_19042 {
            get {
                return ResourceManager.GetString("S_MI_19042", resourceCulture);
            }
        }
        
        public static string S_MI_19043 {
            get {
                return ResourceManager.GetString("S_MI_19043", resourceCulture);
            }
        }
        
        public static string S_MI_19044 {
            get {
                return ResourceManager.GetString("S_MI_19044", resourceCulture);
            }
        }
        
        public static string S_MI_19045 {
            get {
                return ResourceManager.GetString("S_MI_19045", resourceCulture);
            }
        }
        
        public static string S_MI_19046 {
            get {
                return ResourceManager.GetString("S_MI_19046", resourceCulture);
            }
        }
        
        public static string S_MI_19047 {
            get {
                return ResourceManager.GetString("S_MI_19047", resourceCulture);
            }
        }
        
        public static string S_MI_19048 {
            get {
                return ResourceManager.GetString("S_MI_19048", resourceCulture);
            }
        }
        
        public static string S_MI_19049 {
            get {
                return ResourceManager.GetString("S_MI_19049", resourceCulture);
            }
        }
        
        public static string S_MI_19050 {
            get {
                return ResourceManager.GetString("S_MI_19050", resourceCulture);
            }
        }
        
        public static string S_MI_19051 {
            get {
                return ResourceManager.GetString("S_MI_19051", resourceCulture);
            }
        }
        
        public static string S_MI_19052 {
            get {
                return ResourceManager.GetString("S_MI_19052", resourceCulture);
            }
        }
        
        public static string S_MI_19053 {
            get {
                return ResourceManager.GetString("S_MI_19053", resourceCulture);
            }
        }
        
        public static string S_MI_19054 {
            get {
                return ResourceManager.GetString("S_MI_19054", resourceCulture);
            }
        }
        
        public static string S_MI_19055 {
            get {
                return ResourceManager.GetString("S_MI_19055", resourceCulture);
            }
        }
        
        public static string S_MI_19056 {
            get {
                return ResourceManager.GetString("S_MI_19056", resourceCulture);
            }
        }
        
        public static string S_MI_19057 {
            get {
                return ResourceManager.GetString("S_MI_19057", resourceCulture);
            }
        }
        
        public static string S_MI_19058 {
            get {
                return ResourceManager.GetString("S_MI_19058", resourceCulture);
            }
        }
        
        public static string S_MI_19059 {
            get {
                return ResourceManager.GetString("S_MI_19059", resourceCulture);
            }
        }
        
        public static string S_MI_19060 {
            get {
                return ResourceManager.GetString("S_MI_19060", resourceCulture);
            }
        }
        
        public static string S_MI_19061 {
            get {
                return ResourceManager.GetString("S_MI_19061", resourceCulture);
            }
        }
        
        public static string S_MI_1910 {
            get {
                return ResourceManager.GetString("S_MI_1910", resourceCulture);
            }
        }
        
        public static string S_MI_1911 {
            get {
                return ResourceManager.GetString("S_MI_1911", resourceCulture);
            }
        }
        
        public static string S_MI_1912 {
            get {
                return ResourceManager.GetString("S_MI_1912", resourceCulture);
            }
        }
        
        public static string S_MI_1913 {
            get {
                return ResourceManager.GetString("S_MI_1913", resourceCulture);
            }
        }
        
        public static string S_MI_1914 {
            get {
                return ResourceManager.GetString("S_MI_1914", resourceCulture);
            }
        }
        
        public static string S_MI_1915 {
            get {
                return ResourceManager.GetString("S_MI_1915", resourceCulture);
            }
        }
        
        public static string S_MI_1916 {
            get {
                return ResourceManager.GetString("S_MI_1916", resourceCulture);
            }
        }
        
        public static string S_MI_1917 {
            get {
                return ResourceManager.GetString("S_MI_1917", resourceCulture);
            }
        }
        
        public static string S_MI_1918 {
            get {
                return ResourceManager.GetString("S_MI_1918", resourceCulture);
            }
        }
        
        public static string S_MI_1935 {
            get {
                return ResourceManager.GetString("S_MI_1935", resourceCulture);
            }
        }
        
        public static string S_MI_1939 {
            get {
                return ResourceManager.GetString("S_MI_1939", resourceCulture);
            }
        }
        
        public static string S_MI_1940 {
            get {
                return ResourceManager.GetString("S_MI_1940", resourceCulture);
            }
        }
        
        public static string S_MI_1941 {
            get {
                return ResourceManager.GetString("S_MI_1941", resourceCulture);
            }
        }
        
        public static string S_MI_1942 {
            get {
                return ResourceManager.GetString("S_MI_1942", resourceCulture);
            }
        }
        
        public static string S_MI_1943 {
            get {
                return ResourceManager.GetString("S_MI_1943", resourceCulture);
            }
        }
        
        public static string S_MI_1944 {
            get {
                return ResourceManager.GetString("S_MI_1944", resourceCulture);
            }
        }
        
        public static string S_MI_1945 {
            get {
                return ResourceManager.GetString("S_MI_1945", resourceCulture);
            }
        }
        
        public static string S_MI_1946 {
            get {
                return ResourceManager.GetString("S_MI_1946", resourceCulture);
            }
        }
        
        public static string S_MI_1947 {
            get {
                return ResourceManager.GetString("S_MI_1947", resourceCulture);
            }
        }
        
        public static string S_MI_1948 {
            get {
                return ResourceManager.GetString("S_MI_1948", resourceCulture);
            }
        }
        
        public static string S_MI_1949 {
            get {
                return ResourceManager.GetString("S_MI_1949", resourceCulture);
            }
        }
        
        public static string S_MI_1950 {
            get {
                return ResourceManager.GetString("S_MI_1950", resourceCulture);
            }
        }
        
        public static string S_MI_1951 {
            get {
                return ResourceManager.GetString("S_MI_1951", resourceCulture);
            }
        }
        
        public static string S_MI_1952 {
            get {
                return ResourceManager.GetString("S_MI_1952", resourceCulture);
            }
        }
        
        public static string S_MI_1953 {
            get {
                return ResourceManager.GetString("S_MI_1953", resourceCulture);
            }
        }
        
        public static string S_MI_1954 {
            get {
                return ResourceManager.GetString("S_MI_1954", resourceCulture);
            }
        }
        
        public static string S_MI_1955 {
            get {
                return ResourceManager.GetString("S_MI_1955", resourceCulture);
            }
        }
        
        public static string S_MI_1956 {
            get {
                return ResourceManager.GetString("S_MI_1956", resourceCulture);
            }
        }
        
        public static string S_MI_1957 {
            get {
                return ResourceManager.GetString("S_MI_1957", resourceCulture);
            }
        }
        
        public static string S_MI_1958 {
            get {
                return ResourceManager.GetString("S_MI_1958", resourceCulture);
            }
        }
        
        public static string S_MI_1959 {
            get {
                return ResourceManager.GetString("S_MI_1959", resourceCulture);
            }
        }
        
        public static string S_MI_1960 {
            get {
                return ResourceManager.GetString("S_MI_1960", resourceCulture);
            }
        }
        
        public static string S_MI_1961 {
            get {
                return ResourceManager.GetString("S_MI_1961", resourceCulture);
            }
        }
        
        public static string S_MI_1964 {
            get {
                return ResourceManager.GetString("S_MI_1964", resourceCulture);
            }
        }
        
        public static string S_MI_1965 {
            get {
                return ResourceManager.GetString("S_MI_1965", resourceCulture);
            }
        }
        
        public static string S_MI_1970 {
            get {
                return ResourceManager.GetString("S_MI_1970", resourceCulture);
            }
        }
        
        public static string S_MI_1971 {
            get {
                return ResourceManager.GetString("S_MI_1971", resourceCulture);
            }
        }
        
        public static string S_MI_1972 {
            get {
                return ResourceManager.GetString("S_MI_1972", resourceCulture);
            }
        }
        
        public static string S_MI_1973 {
            get {
                return ResourceManager.GetString("S_MI_1973", resourceCulture);
            }
        }
        
        public static string S_MI_1974 {
            get {
                return ResourceManager.GetString("S_MI_1974", resourceCulture);
            }
        }
        
        public static string S_MI_1975 {
            get {
                return ResourceManager.GetString("S_MI_1975", resourceCulture);
            }
        }
        
        public static string S_MI_1976 {
            get {
                return ResourceManager.GetString("S_MI_1976", resourceCulture);
            }
        }
        
        public static string S_MI_1977 {
            get {
                return ResourceManager.GetString("S_MI_1977", resourceCulture);
            }
        }
        
        public static string S_MI_1978 {
            get {
                return ResourceManager.GetString("S_MI_1978", resourceCulture);
            }
        }
        
        public static string S_MI_1979 {
            get {
                return ResourceManager.GetString("S_MI_1979", resourceCulture);
            }
        }
        
        public static string S_MI_1980 {
            get {
                return ResourceManager.GetString("S_MI_1980", resourceCulture);
            }
        }
        
        public static string S_MI_1981 {
            get {
                return ResourceManager.GetString("S_MI_1981", resourceCulture);
            }
        }
        
        public static string S_MI_1982 {
            get {
                return ResourceManager.GetString("S_MI_1982", resourceCulture);
            }
        }
        
        public static string S_MI_1983 {
            get {
                return ResourceManager.GetString("S_MI_1983", resourceCulture);
            }
        }
        
        public static string S_MI_1984 {
            get {
                return ResourceManager.GetString("S_MI_1984", resourceCulture);
            }
        }
        
        public static string S_MI_1985 {
            get {
                return ResourceManager.GetString("S_MI_1985", resourceCulture);
            }
        }
        
        public static string S_MI_1986 {
            get {
                return ResourceManager.GetString("S_MI_1986", resourceCulture);
            }
        }
        
        public static string S_MI_1987 {
            get {
                return ResourceManager.GetString("S_MI_1987", resourceCulture);
            }
        }
        
        public static string S_MI_1988 {
            get {
                return ResourceManager.GetString("S_MI_1988", resourceCulture);
            }
        }
        
        public static string S_MI_1989 {
            get {
                return ResourceManager.GetString("S_MI_1989", resourceCulture);
            }
        }
        
        public static string S_MI_1990 {
            get {
                return ResourceManager.GetString("S_MI_1990", resourceCulture);
            }
        }
        
        public static string S_MI_1991 {
            get {
                return ResourceManager.GetString("S_MI_1991", resourceCulture);
            }
        }
        
        public static string S_MI_1992 {
            get {
                return ResourceManager.GetString("S_MI_1992", resourceCulture);
            }
        }
        
        public static string S_MI_1993 {
            get {
                return ResourceManager.GetString("S_MI_1993", resourceCulture);
            }
        }
        
        public static string S_MI_1994 {
            get {
                return ResourceManager.GetString("S_MI_1994", resourceCulture);
            }
        }
        
        public static string S_MI_1995 {
            get {
                return ResourceManager.GetString("S_MI_1995", resourceCulture);
            }
        }
        
        public static string S_MI_1996 {
            get {
                return ResourceManager.GetString("S_MI_1996", resourceCulture);
            }
        }
        
        public static string S_MI_1997 {
            get {
                return ResourceManager.GetString("S_MI_1997", resourceCulture);
            }
        }
        
        public static string S_MI_1998 {
            get {
                return ResourceManager.GetString("S_MI_1998", resourceCulture);
            }
        }
        
        public static string S_MI_1999 {
            get {
                return ResourceManager.GetString("S_MI_1999", resourceCulture);
            }
        }
        
        public static string S_MI_2000 {
            get {
                return ResourceManager.GetString("S_MI_2000", resourceCulture);
            }
        }
        
        public static string S_MI_2001 {
            get {
                return ResourceManager.GetString("S_MI_2001", resourceCulture);
            }
        }
        
        public static string S_MI_2002 {
            get {
                return ResourceManager.GetString("S_MI_2002", resourceCulture);
            }
        }
        
        public static string S_MI_2003 {
            get {
                return ResourceManager.GetString("S_MI_2003", resourceCulture);
            }
        }
        
        public static string S_MI_2004 {
            get {
                return ResourceManager.GetString("S_MI_2004", resourceCulture);
            }
        }
        
        public static string S_MI_2005 {
            get {
                return ResourceManager.GetString("S_MI_2005", resourceCulture);
            }
        }
        
        public static string S_MI_2006 {
            get {
                return ResourceManager.GetString("S_MI_2006", resourceCulture);
            }
        }
        
        public static string S_MI_2007 {
            get {
                return ResourceManager.GetString("S_MI_2007", resourceCulture);
            }
        }
        
        public static string S_MI_2019 {
            get {
                return ResourceManager.GetString("S_MI_2019", resourceCulture);
            }
        }
        
        public static string S_MI_2020 {
            get {
                return ResourceManager.GetString("S_MI_2020", resourceCulture);
            }
        }
        
        public static string S_MI_2021 {
            get {
                return ResourceManager.GetString("S_MI_2021", resourceCulture);
            }
        }
        
        public static string S_MI_2022 {
            get {
                return ResourceManager.GetString("S_MI_2022", resourceCulture);
            }
        }
        
        public static string S_MI_2024 {
            get {
                return ResourceManager.GetString("S_MI_2024", resourceCulture);
            }
        }
        
        public static string S_MI_2025 {
            get {
                return ResourceManager.GetString("S_MI_2025", resourceCulture);
            }
        }
        
        public static string S_MI_2026 {
            get {
                return ResourceManager.GetString("S_MI_2026", resourceCulture);
            }
        }
        
        public static string S_MI_2027 {
            get {
                return ResourceManager.GetString("S_MI_2027", resourceCulture);
            }
        }
        
        public static string S_MI_2028 {
            get {
                return ResourceManager.GetString("S_MI_2028", resourceCulture);
            }
        }
    }
}
