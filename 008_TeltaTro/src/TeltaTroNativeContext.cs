/// <summary>
/// Holds a native instance-data pointer without owning or freeing it.
/// </summary>
internal class TeltaTroNativeContext
{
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
