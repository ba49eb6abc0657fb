/*
 * Finds an IMxpPersistenceProvider in the current session's catalog of persistence providers. One
 * method matches a data provider; the other matches an XML node's namespace and local name. Both
 * scan the providers in collection order and return the first match. They return null when the
 * catalog has no provider collection or nothing matches.
 */
using System;
using TeltaTro.Data;
using TeltaTro.Engine;
using System.Xml;
using TeltaTro.Data.Provider;

namespace TeltaTro.Persistence
{
    internal class EDPPersistenceUtils
    {
        private EDPPersistenceUtils()
        {

        }

        internal static IMxpPersistenceProvider getProviderPersistence(IDataProvider dataProvider)
        {
            PersistenceProviderCollection provs = Session.Current.Catalog.PersistenceProviders;

            if (provs == null)
            {
                return null;
            }

            foreach (IPersistenceProvider prov in provs)
            {
                // The first match wins, so collection order decides between several providers that
                // all support the data provider.
                if ((prov is IMxpPersistenceProvider) && prov.SupportsDataProvider(dataProvider))
                {
                    return prov as IMxpPersistenceProvider;
                }
            }

            return null;
        }

        internal static IMxpPersistenceProvider GetMxpPersistenceProvider(System.Xml.XmlNode node)
        {
            // An XDPConnection element in the mxp namespace is treated as a wrapper. Its first
            // child not named ConnectionName replaces node, so matching uses that child's
            // namespace and name. If every child is ConnectionName, or there are none, the wrapper
            // itself is matched.
            if ("XDPConnection".Equals(node.LocalName)
                 && "http://www.teltatro.com/mxp".Equals(node.NamespaceURI))
            {
                foreach (XmlNode child in node)
                {
                    if (!"ConnectionName".Equals(child.LocalName))
                    {
                        node = child;
                        break;
                    }

                }
            }

            PersistenceProviderCollection provs = Session.Current.Catalog.PersistenceProviders;

            if (provs == null)
            {
                return null;
            }

            foreach (IPersistenceProvider prov in provs)
            {
                IMxpPersistenceProvider mprov = prov as IMxpPersistenceProvider;

                if (mprov != null && mprov.SupportsSchemaNamespace(node.NamespaceURI)
                    && mprov.SupportsEntityName(node.LocalName))
                {
                    return mprov;
                }
            }

            return null;
        }
    }
}
