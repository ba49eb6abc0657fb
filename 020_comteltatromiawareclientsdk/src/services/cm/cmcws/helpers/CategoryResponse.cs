/*
 * Wraps a CatalogResponseType and exposes its list and access parts. Each accessor returns null
 * when the wrapped response is null or lacks that part, so callers need a single null check and
 * never dereference a missing response.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
    internal class CategoryResponse : Response {
        private CatalogResponseType m_xlsResponse;
        public CategoryResponse( CatalogResponseType response ) {
            m_xlsResponse = response;
        }

        private CatalogResponseType XLSResponse {
            get {
                return m_xlsResponse;
            }
        }

        private bool IsValidResponse {
            get {
                return null != XLSResponse;
            }
        }

        internal CatalogType ListCatalogResponse {
            get {
                // A null wrapped response and a response without a list part give the same null
                // result, so callers cannot tell these cases apart.
                return ( IsValidResponse && null != XLSResponse.ListCatalogResponse ) ? XLSResponse.ListCatalogResponse : null;
            }
        }

        internal AccessResponseType CatalogAccessResponse {
            get {
                return ( IsValidResponse && null != XLSResponse.CatalogAccessResponse ) ? XLSResponse.CatalogAccessResponse : null;
            }
        }
    }
}
