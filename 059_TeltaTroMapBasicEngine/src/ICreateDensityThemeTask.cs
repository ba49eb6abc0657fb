namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateDensityThemeTask Interface
    /// </summary>
    public interface ICreateDensityThemeTask
    {
        /// <summary>
        /// Executes the task.
        /// </summary>
        void Execute();

        /// <summary>
        /// 
        /// </summary>
        string Expression { set; }

        /// <summary>
        /// 
        /// </summary>
        string Alias { set; }
    
        /// <summary>
        /// 
        /// </summary>
        int Color { set; }

        /// <summary>
        /// 
        /// </summary>
        int DotSize { set; }

        /// <summary>
        /// 
        /// </summary>
        double DotValue { set; }

        /// <summary>
        /// 
        /// </summary>
        bool IsCircle { set; }

        /// <summary>
        /// 
        /// </summary>
        double IgnoreValue { set; }
    }
}
