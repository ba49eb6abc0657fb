/*
 * Delegate shapes for reading and writing one value on an object.
 */
namespace TeltaTro.RasterEngine.UI
{
    public delegate object DynamicGetValue(object component);
    public delegate void DynamicSetValue(object component, object newValue);
}
