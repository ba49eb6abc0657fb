namespace TeltaTro.StringResources.Properties {
    public partial class Resources {
        
        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34824
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34824", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34825
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34825", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34826
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34826", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34827
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34827", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34828
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34828", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34829
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34829", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34830
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34830", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34831
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34831", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34832
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34832", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34833
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34833", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34834
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34834", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34835
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34835", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34836
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34836", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34837
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34837", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34838
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34838", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34839
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34839", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34840
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34840", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34841
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34841", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34842
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34842", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34843
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34843", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34844
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34844", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34845
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34845", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34846
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34846", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34847
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34847", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34848
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34848", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34849
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34849", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34850
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34850", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34851
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34851", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34852
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34852", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34853
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34853", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34854
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34854", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34855
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34855", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34856
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34856", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34857
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34857", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34858
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34858", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34859
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34859", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34860
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34860", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34861
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34861", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34862
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34862", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34863
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34863", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34864
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34864", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34865
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34865", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34866
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34866", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34867
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34867", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34868
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34868", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34869
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34869", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34870
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34870", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34871
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34871", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34872
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34872", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34873
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34873", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34874
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34874", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34875
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34875", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34876
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34876", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34877
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34877", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34878
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34878", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34879
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34879", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34880
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34880", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34881
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34881", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34882
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34882", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34883
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34883", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34884
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34884", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34885
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34885", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34886
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34886", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34887
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34887", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34888
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34888", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34889
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34889", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34890
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34890", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34891
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34891", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34892
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34892", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34893
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34893", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34894
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34894", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34895
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34895", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34896
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34896", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34897
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34897", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34898
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34898", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34899
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34899", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34900
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34900", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34901
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34901", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34902
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34902", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34903
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34903", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34904
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34904", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34905
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34905", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34906
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34906", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34907
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34907", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34908
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34908", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34909
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34909", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34910
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34910", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34911
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34911", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34912
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34912", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34913
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34913", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34914
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34914", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34915
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34915", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34916
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34916", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34917
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34917", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34918
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34918", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34919
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34919", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34920
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34920", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34921
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34921", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34922
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34922", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34923
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34923", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34924
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34924", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34925
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34925", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34926
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34926", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34927
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34927", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34928
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34928", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34929
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34929", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34930
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34930", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34931
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34931", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34932
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34932", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34933
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34933", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34934
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34934", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34935
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34935", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34936
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34936", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34937
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34937", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34938
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34938", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34939
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34939", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34940
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34940", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34941
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34941", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34942
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34942", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34943
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34943", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34944
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34944", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34945
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34945", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34946
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34946", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34947
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34947", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34948
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34948", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34949
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34949", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34950
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34950", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34951
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34951", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34952
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34952", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34953
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34953", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34954
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34954", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34955
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34955", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34956
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34956", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34957
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34957", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34958
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34958", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34959
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34959", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34960
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34960", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34961
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34961", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34962
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34962", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34963
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34963", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34964
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34964", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34965
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34965", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34966
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34966", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34967
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34967", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34968
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34968", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34969
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34969", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34970
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34970", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34971
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34971", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34972
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34972", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34973
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34973", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34974
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34974", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34975
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34975", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34976
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34976", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34977
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34977", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34978
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34978", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34979
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34979", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34980
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34980", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34981
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34981", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34982
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34982", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34983
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34983", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34984
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34984", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34985
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34985", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34986
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34986", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34987
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34987", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34988
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34988", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34989
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34989", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34990
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34990", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34991
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34991", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34992
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34992", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34993
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34993", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34994
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34994", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34995
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34995", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34996
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34996", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34997
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34997", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34998
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34998", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_34999
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_34999", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35000
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35000", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35001
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35001", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35002
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35002", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35003
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35003", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35004
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35004", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35005
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35005", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35006
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35006", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35007
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35007", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35008
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35008", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35009
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35009", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35010
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35010", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35011
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35011", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35012
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35012", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35013
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35013", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35014
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35014", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35015
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35015", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35016
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35016", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35017
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35017", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35018
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35018", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35019
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35019", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35020
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35020", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35021
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35021", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35022
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35022", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35023
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35023", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35024
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35024", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35025
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35025", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35026
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35026", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35027
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35027", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35028
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35028", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35029
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35029", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35030
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35030", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35031
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35031", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35032
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35032", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35033
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35033", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35034
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35034", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35035
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35035", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35036
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35036", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35037
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35037", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns an unformatted message string for the specified key.
        /// </summary>
        public static string S_MI_DLG_35038
        {
            get
            {
                return ResourceManager.GetString("S_MI_DLG_35038", resourceCulture);
            }
        }
    }
}
