using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using VelroVel.ORM;
using VelroVel.Service.RestClient.Base;

namespace VelroVel.Service.RestClient.Base
{
    /// <summary>
    /// Base of the clients of the central server, whose URL is the UrlServerCentrale option: JSON
    /// over HTTP.
    /// </summary>
    public class RestClientBase : BaseDALService
    {
        private static readonly HttpClient client = new HttpClient();

        public RestClientBase(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected async Task<T> PostAsync<T>(string percorso, object dati)
        {
            var contenuto = new StringContent(JsonConvert.SerializeObject(dati), Encoding.UTF8, "application/json");
            var risposta = await client.PostAsync(Url(percorso), contenuto).ConfigureAwait(false);
            return await Leggi<T>(risposta).ConfigureAwait(false);
        }

        protected async Task<T> GetAsync<T>(string percorso)
        {
            var risposta = await client.GetAsync(Url(percorso)).ConfigureAwait(false);
            return await Leggi<T>(risposta).ConfigureAwait(false);
        }

        private string Url(string percorso)
        {
            return new OptionManagerService(OptionManagerIdentifier).UrlServerCentrale.OptionValue.TrimEnd('/') + "/" + percorso;
        }

        private static async Task<T> Leggi<T>(HttpResponseMessage risposta)
        {
            risposta.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<T>(await risposta.Content.ReadAsStringAsync().ConfigureAwait(false));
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

        /// <summary>
        /// Tells the central server that the warehouse's station of the group is alive.
        /// </summary>
        public async Task<bool> HelloCallTaskAsync(string idMagazzino, Guid gruppo)
        {
            var risultato = await PostAsync<RestResult>("hello", new { IdMagazzino = idMagazzino, Gruppo = gruppo }).ConfigureAwait(false);
            return risultato.IsEsito;
        }
    }

    /// <summary>
    /// Repeats the hello of a warehouse's station (with no group) on a timer; errors are logged.
    /// </summary>
    public class RestClientSchedulatedHelloCall : RestClientBase
    {
        private Timer _timer;

        public RestClientSchedulatedHelloCall(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public void Start(int intervallo, int idMagazzino)
        {
            var hello = new RestClientToServerCentraleServiceAsync(OptionManagerIdentifier);
            _timer = new Timer(_ =>
            {
                try
                {
                    hello.HelloCallTaskAsync(idMagazzino.ToString(), Guid.Empty).Wait();
                }
                catch (Exception ex)
                {
                    GlobalSettings.Log.Error(ex);
                }
            }, null, 0, intervallo);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    public class RestClientInvioComandaService : RestClientBase
    {
        public RestClientInvioComandaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// The orders the group's station has received to prepare.
        /// </summary>
        public List<int> GetAllImpegnoFornoByGroup(Guid gruppo)
        {
            return GetAsync<List<int>>("impegniforno/" + gruppo).Result;
        }

        /// <summary>
        /// Sends an order of the group to the destination station.
        /// </summary>
        public RestResult InviaComanda(string destinazione, int idComanda, Guid gruppo)
        {
            return PostAsync<RestResult>("comande", new { Destinazione = destinazione, IdComanda = idComanda, Gruppo = gruppo }).Result;
        }
    }
}
