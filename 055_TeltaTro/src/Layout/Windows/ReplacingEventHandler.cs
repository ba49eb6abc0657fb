namespace TeltaTro.Layout.Windows {

    /// <summary>
    /// Multicast event handler delegate to subscribed event handler methods.
    /// </summary>
    public delegate void ReplacingEventHandler(object sender, LayoutPortReplacingEventArgs e);
}
