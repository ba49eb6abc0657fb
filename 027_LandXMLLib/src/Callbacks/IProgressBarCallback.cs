/*
 * Callbacks that an export receives progress through: SurfacesExporter sets a message, then a
 * percentage.
 */
namespace LandXmlLib.Callbacks
{
    public interface IProgressBarCallback
    {
        void SetMessage(string message);

        void OnSetPos(int pos);

        bool CheckAndResolveSanity();
    }
}
