using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace iPosLib.GUS
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://CIS/BIR/PUBL/2014/07", ConfigurationName="iPosLib.GUS.IUslugaBIRzewnPubl")]
    public interface IUslugaBIRzewnPubl
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/Zaloguj", ReplyAction="http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/ZalogujResponse")]
        string Zaloguj(string pKluczUzytkownika);

        [System.ServiceModel.OperationContractAttribute(Action="http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/DaneSzukajPodmioty", ReplyAction="http://CIS/BIR/PUBL/2014/07/IUslugaBIRzewnPubl/DaneSzukajPodmiotyResponse")]
        System.Threading.Tasks.Task<DaneSzukajPodmiotyResponse> DaneSzukajPodmiotyAsync(DaneSzukajPodmiotyRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DaneSzukajPodmioty", WrapperNamespace="http://CIS/BIR/PUBL/2014/07", IsWrapped=true)]
    public partial class DaneSzukajPodmiotyRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://CIS/BIR/PUBL/2014/07", Order=0)]
        public ParametryWyszukiwania pParametryWyszukiwania;

        public DaneSzukajPodmiotyRequest(ParametryWyszukiwania pParametryWyszukiwania)
        {
            this.pParametryWyszukiwania = pParametryWyszukiwania;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DaneSzukajPodmiotyResponse", WrapperNamespace="http://CIS/BIR/PUBL/2014/07", IsWrapped=true)]
    public partial class DaneSzukajPodmiotyResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://CIS/BIR/PUBL/2014/07", Order=0)]
        public string DaneSzukajPodmiotyResult;

        public DaneSzukajPodmiotyResponse()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.0")]
    public partial class UslugaBIRzewnPublClient : System.ServiceModel.ClientBase<IUslugaBIRzewnPubl>
    {

        /// <summary>
        /// The registry's public address, or the one in the environment variable GUS_ADDRESS.
        /// </summary>
        public UslugaBIRzewnPublClient() :
                this(UslugaBIRzewnPublClient.GetDefaultEndpointAddress())
        {
        }

        private UslugaBIRzewnPublClient(System.ServiceModel.EndpointAddress remoteAddress) :
                base(UslugaBIRzewnPublClient.GetBindingForEndpoint(remoteAddress), remoteAddress)
        {
        }

        public string Zaloguj(string pKluczUzytkownika)
        {
            return base.Channel.Zaloguj(pKluczUzytkownika);
        }

        public System.Threading.Tasks.Task<DaneSzukajPodmiotyResponse> DaneSzukajPodmiotyAsync(ParametryWyszukiwania pParametryWyszukiwania)
        {
            return base.Channel.DaneSzukajPodmiotyAsync(new DaneSzukajPodmiotyRequest(pParametryWyszukiwania));
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            string address = Environment.GetEnvironmentVariable("GUS_ADDRESS");
            if (string.IsNullOrEmpty(address))
            {
                address = "https://wyszukiwarkaregon.stat.gov.pl/wsBIR/UslugaBIRzewnPubl.svc";
            }
            return new System.ServiceModel.EndpointAddress(address);
        }

        // SOAP 1.2 with WS-Addressing 1.0, text encoded, over HTTPS or HTTP as the address asks.
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(System.ServiceModel.EndpointAddress remoteAddress)
        {
            CustomBinding result = new CustomBinding();
            result.Elements.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, System.Text.Encoding.UTF8));
            if (remoteAddress.Uri.Scheme == Uri.UriSchemeHttps)
            {
                result.Elements.Add(new HttpsTransportBindingElement());
            }
            else
            {
                result.Elements.Add(new HttpTransportBindingElement());
            }
            return result;
        }
    }
}
