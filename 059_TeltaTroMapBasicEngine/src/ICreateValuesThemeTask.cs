using System;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateValuesThemeTask Interface
    /// </summary>
    public interface ICreateValuesThemeTask
    {
        /// <summary>
        /// Sets the expressions that has to be thematized.
        /// </summary>
        string Expression { set; }

        /// <summary>
        /// Sets the alias for the thematic layer. Only sets alias, need not be set.
        /// </summary>
        string Alias { set; }

        /// <summary>
        /// Creates the thematic layer with defined attributes and defines the attributes of the thematic layer.
        /// Expression and Alias must be set.
        /// </summary>
        void Execute();

        #region default attributes

        /// <summary>
        /// 
        /// </summary>
        int ValuesCount { set; }

        /// <summary>
        /// 
        /// </summary>
        IValueBin[] Values { get; }

        /// <summary>
        /// 
        /// </summary>
        StylePart ApplyStylePart { set; }

        /// <summary>
        /// 
        /// </summary>
        IBinStyle DefaultStyle { get; }

        #endregion

        #region extra parameters

        /// <summary>
        /// 
        /// </summary>
        Double IgnoreValue { set; }

        /// <summary>
        /// 
        /// </summary>
        bool IgnoreEmptyStrings { set; }

        /// <summary>
        /// 
        /// </summary>
        IThemeHiddenOptions HiddenOptions { get; }

        #endregion
    }
}
