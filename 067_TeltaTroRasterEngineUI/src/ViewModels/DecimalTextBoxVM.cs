/*
 * Adds no members of its own; the parameterless constructor only forwards to the numeric text box
 * base.
 */
#region DLLImports

using System.Linq.Expressions;

#endregion DLLImports

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class DecimalTextBoxVM : NumericTextBoxVM
    {
        #region Constructors

        public DecimalTextBoxVM() : base()
        {
        }

        #endregion Constructors
    }
}
