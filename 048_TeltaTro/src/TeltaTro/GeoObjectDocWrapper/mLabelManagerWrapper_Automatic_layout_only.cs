namespace TeltaTro.GeoObjectDocWrapper
{
    using System.Runtime.InteropServices;

    /// <summary>Provides programmatic access to a managed layer label modifier.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    internal partial interface IManagedLabelModifierCallback
    {
        /// <summary>Determines whether the modifier is enabled.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>Gets the expression the modifier has registered interest in.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        string[] Expressions { get; }

        /// <summary>Gets the label properties and values for each expression registered interest for.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Modify(mLabelProperties properties, TeltaTro.AllTypeWrapper.AllType[] values);
    }

    /// <summary>Provides callbacks from a layer label source.
    /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
    internal partial interface ILabelSourceCallback
    {
        /// <summary>USE WITH CAUTION! Gets the visibility of the layer.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        bool Visible { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>Indicates whether the layer has labels to draw.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        bool HasLabelsToDraw { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>Indicates the current map scale.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        double MapScale { get; }

        /// <summary>Protects against table being closed when the layer is closed.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        bool AllowTableClose { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>Updates data angle field.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        /// <param name="key">The key to update with the new angle</param>
        /// <param name="angle">The angle to update</param>
        void UpdateLabelAngle(string key, double angle);

        /// <summary>Updates data anchor field.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        /// <param name="key">The key to update with the new anchor</param>
        /// <param name="anchor">The anchor to update</param>
        void UpdateLabelAnchor(string key, TeltaTro.Geometry.DPoint anchor);

        /// <summary>Updates data to indicate the label is disabled.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        /// <param name="key">The key to update with the new disable</param>
        void UpdateLabelDisable(string key);

        /// <summary>Notification called when the layer is destroyed.
        /// <para>Required Namespace: TeltaTro.GeoObjectDocWrapper</para></summary>
        void OnDestroyed();
    }
}
