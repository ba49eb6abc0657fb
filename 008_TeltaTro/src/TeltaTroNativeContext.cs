namespace TeltaTro.ApplicationWrapper
{
/// <summary>
/// Holds a native instance-data pointer without owning or freeing it.
/// </summary>
internal class TeltaTroNativeContext
{
    /// <summary>
    /// Key of the slot that holds this context in a web request's items.
    /// </summary>
    public static readonly string SlotName = Globals.SlotName;
    private unsafe InstanceData* m_pData;
    public unsafe TeltaTroNativeContext(InstanceData* pData)
    {
        this.m_pData = pData;
    }
    public unsafe InstanceData* Data()
    {
        return this.m_pData;
    }
}
}
