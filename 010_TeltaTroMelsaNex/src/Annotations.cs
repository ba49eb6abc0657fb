using System;

namespace galnebex.Annotations
{
    /// <summary>
    /// Marks a parameter, field or result that is never null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}

namespace TeltaTro.MelsaNex.Annotations
{
    /// <summary>
    /// Marks a parameter that takes the name of one of the caller's parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }
}
