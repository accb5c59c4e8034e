using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace QUADEREX.UPS
{
    /// <summary>
    /// Client of the update web service (UpdateService.asmx, SOAP 1.1).
    /// </summary>
    [WebServiceBinding(Name = "UpdateServiceSoap", Namespace = "http://tempuri.org/")]
    public class UpdateService : SoapHttpClientProtocol
    {
        /// <summary>
        /// True when a version newer than the given one is available.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Check", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Check(double version)
        {
            object[] results = Invoke("Check", new object[] { version });
            return (bool)results[0];
        }
    }
}
