/*
 * Holds one static ResourceManager built from this type, which looks up resources by the type's
 * full name; the private constructor blocks instances.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System.Resources;

    public class EnvinsaSDKMessages
    {
        private EnvinsaSDKMessages()
        {
        }

        private static readonly ResourceManager m_resourceManager = new ResourceManager(typeof(EnvinsaSDKMessages));
        public static ResourceManager ResourceManager
        {
            get { return m_resourceManager; }
        }
    }
}
