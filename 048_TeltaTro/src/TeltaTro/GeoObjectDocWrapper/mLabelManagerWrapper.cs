/*
 * Declares label-modifier callbacks: a base with an Enabled flag, two variants that each expose a
 * theme of their own type, a duplicate-node option, and a modifier that is set up with an app and
 * a table.
 */
namespace TeltaTro.GeoObjectDocWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using TeltaTro.AllTypeWrapper;
    using TeltaTro.StylesWrapper;
    using TeltaTro.ThematicsWrapper;
    using TeltaTro.UtilityWrapper;

    internal partial interface IThemeLabelModifierCallback
    {
        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; }
    }

    internal partial interface IIndValueThemeLabelModifierCallback : IThemeLabelModifierCallback
    {
        TeltaTro.ThematicsWrapper.mIndValueLabelTheme Theme { get; }
    }

    internal partial interface IRangedThemeLabelModifierCallback : IThemeLabelModifierCallback
    {
        TeltaTro.ThematicsWrapper.mRangedLabelTheme Theme { get; }
    }

    internal enum eDuplicateNodes
    {
        // Do not output duplicate nodes
        None = 0x0, 

        // Output duplicate nodes if the objects are in the same layer
        SameLayer = 0x1
    }    
    
    internal partial interface mILabelModifier
    {
        /// <summary>
        /// The modifier hands out its unmanaged counterpart as a raw IntPtr; Initialize and
        /// OnExpressionsChanged take the same app and table, while Deinitialize takes none.
        /// </summary>
        IntPtr GetUnmanagedLabelModifierInternal();
        void Initialize(
            TeltaTro.ApplicationWrapper.mMIApp pmApp,
            TeltaTro.DataAccessWrapper.mMITable pmTable);
        void OnExpressionsChanged(
            TeltaTro.ApplicationWrapper.mMIApp pmApp,
            TeltaTro.DataAccessWrapper.mMITable pmTable);
        void Deinitialize();
    }
}
