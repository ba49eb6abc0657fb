namespace TeltaTro.Wfs.Client
{
}
