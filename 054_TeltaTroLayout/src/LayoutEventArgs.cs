using TeltaTro.Geometry;
namespace TeltaTro.Layout {
/// <summary>
/// <para>Provides the Handler used to handle the Layout's ScollPosition event.
/// </para>
/// </summary>
public delegate void LayoutScrolledEventHandler(object sender, LayoutScrolledEventArgs e);


    /// <summary>
    /// <para>Provides the Handler used to handle the Layout's ruler visibility changed event.
    /// </para>
    /// </summary>
    public delegate void LayoutRulerVisibilityChangedEventHandler(object sender, LayoutRulerVisibilityChangedEventArgs e);
}
