using System.Web.Services;
using System.Web.Services.Protocols;

namespace ArcsForGISTeltaTrox64.ARCSDALLayer
{
    /// <summary>
    /// Client of the chart data service (SOAP 1.1, document/literal): runs a query on the chart
    /// metadata and answers its rows as JSON.
    /// </summary>
    [WebServiceBinding(Name = "ARCSDALServiceSoap", Namespace = "http://tempuri.org/")]
    public class ARCSDALService : SoapHttpClientProtocol
    {
        public ARCSDALService(string url)
        {
            Url = url;
        }

        [SoapDocumentMethod("http://tempuri.org/GetSQLQueryDataInJson", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSQLQueryDataInJson(string query, string user, string password)
        {
            return (string)Invoke("GetSQLQueryDataInJson", new object[] { query, user, password })[0];
        }
    }
}
