using System;
using System.Threading.Tasks;
using VelroVel.ORM;
using VelroVel.Service.RestClient.Base;

namespace VelroVel.Service.RestClient.Base
{
    /// <summary>
    /// Base of the clients of the central server.
    /// </summary>
    public class RestClientBase : BaseDALService
    {
        public RestClientBase(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }
    }

    /// <summary>
    /// Outcome of a call: whether it succeeded and, if not, why.
    /// </summary>
    public class RestResult
    {
        public bool IsEsito { get; set; }
        public string ErrorMessage { get; set; }
    }
}

namespace VelroVel.Service.RestClient
{
    public class RestClientToServerCentraleServiceAsync : RestClientBase
    {
        public RestClientToServerCentraleServiceAsync(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public Task<bool> HelloCallTaskAsync(string idMagazzino, Guid gruppo) { throw new NotImplementedException("issue 8"); }
    }

    public class RestClientSchedulatedHelloCall : RestClientBase
    {
        public RestClientSchedulatedHelloCall(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public void Start(int intervallo, int idMagazzino) { throw new NotImplementedException("issue 8"); }
        public void Stop() { throw new NotImplementedException("issue 8"); }
    }

    public class RestClientInvioComandaService : RestClientBase
    {
        public RestClientInvioComandaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public string GetAllImpegnoFornoByGroup(Guid gruppo) { throw new NotImplementedException("issue 8"); }
        public RestResult InviaComanda(string destinazione, int idComanda, Guid gruppo) { throw new NotImplementedException("issue 8"); }
    }
}
