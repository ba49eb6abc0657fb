namespace TeltaTro.Layout 
{
/// <summary>
/// <para>
/// Signature of the events triggered when the ContentsChanged event.
/// </para>
/// </summary>
public delegate void LayoutContentsChangedEventHandler(object sender, LayoutContentsChangedEventArgs e);
}
