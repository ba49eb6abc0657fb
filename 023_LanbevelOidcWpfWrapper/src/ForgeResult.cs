/*
 * Base of the ForgeAuth0Client results; whether a result is an error depends on Error alone.
 */
using Lanbevel.Oidc.Wpf.Wrapper.Helpers;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class ForgeResult
    {
        public virtual bool IsError => Error.IsPresent();
        public virtual string Error { get; set; }
        public virtual string ErrorDescription { get; set; }
    }
}
