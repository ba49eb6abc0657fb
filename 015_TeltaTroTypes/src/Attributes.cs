using System;

namespace TeltaTro.Types
{
    /// <summary>
    /// The name under which the host's script language reaches a member of the API.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class MapBasicAliasAttribute : Attribute
    {
        public MapBasicAliasAttribute(string alias)
        {
            Alias = alias;
        }

        public string Alias { get; }
    }

    /// <summary>
    /// Keeps a type or member out of the host's script language.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class MapBasicExcludeAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a member that the script language reaches by reference.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class MapBasicReferAttribute : Attribute
    {
    }

    /// <summary>
    /// On a <see cref="ControlType"/> value: the WPF element that the host creates for it and the
    /// proxy type that wraps that element for add-ins (constructed with the element).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ControlTypeAttribute : Attribute
    {
        public ControlTypeAttribute(Type controlType, Type proxyType)
        {
            ControlType = controlType;
            ProxyType = proxyType;
        }

        public Type ControlType { get; }

        public Type ProxyType { get; }
    }

    /// <summary>Control types that may be created on the status bar.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StatusBarSupport : Attribute
    {
    }

    /// <summary>Control types that may be created in context menus.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ContextMenuSupport : Attribute
    {
    }

    /// <summary>Control types that may be created in the backstage.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class BackStageSupport : Attribute
    {
    }
}
