using System;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateGraduatedThemeTask Interface
    /// </summary>
    public interface ICreateGraduatedThemeTask
    {
        /// <summary>
        /// Executes the task.
        /// </summary>
        void Execute();

        /// <summary>
        /// Sets the expression to thematize.
        /// </summary>
        string Expression { set; }

        /// <summary>
        /// Sets the alias for the thematic lalyer.
        /// </summary>
        string Alias { set; }

        /// <summary>
        /// Returns ICreateSymbolTask.
        /// </summary>
        ICreateSymbolTask Symbol { get; }

        /// <summary>
        /// 
        /// </summary>
        Double MaxValue { set; }

        /// <summary>
        /// This must be set.
        /// </summary>
        ICreateSymbolTask InflectSymbol { get; }

        /// <summary>
        /// 
        /// </summary>
        string VarySizeBy { set; }

        /// <summary>
        /// 
        /// </summary>
        Double IgnoreValue { set; }
    }
}
