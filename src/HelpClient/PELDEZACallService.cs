/*
 * Calls the call service's TestDoCall SOAP operation and returns its string reply; the endpoint
 * comes from appSettings when the proxy is built.
 */
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace NORTATRO.PELDEZA.Self.PELDEZACallService
{
    /// <summary>
    /// The call service's web reference proxy; its address is the setting PELDEZACallServiceUrl.
    /// </summary>
    [WebServiceBinding(Name = "PELDEZACallServiceSoap", Namespace = "http://tempuri.org/")]
    public class PELDEZACallService : SoapHttpClientProtocol
    {
        public PELDEZACallService()
        {
            // The setting is read once per proxy instance, so a change applies only to proxies
            // made after it.
            Url = ConfigurationManager.AppSettings["PELDEZACallServiceUrl"];
        }

        [SoapDocumentMethod("http://tempuri.org/TestDoCall", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string TestDoCall(string patiId, string roomId, string doctorId, string type)
        {
            // The first element of Invoke's result array is the operation's return value.
            return (string)Invoke("TestDoCall", new object[] { patiId, roomId, doctorId, type })[0];
        }
    }
}
