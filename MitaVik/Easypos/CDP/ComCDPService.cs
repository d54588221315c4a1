/*
 * Talks to a central server through REST clients on behalf of COM callers. Login stores the group
 * guid and warehouse id and starts a scheduled hello client only once. GetStatoAllCDP and
 * SendComanda then rely on the stored guid, so they fail until Login has run. Each public method
 * returns success as a bool and error text through logResult, unpacked from a
 * ComCDPServiceResulTask built by a private overload. Dispose stops the scheduled client.
 */
using System;
using System.Runtime.InteropServices;
using VelroVel.Service;
using VelroVel.Service.RestClient;
using VelroVel.Service.RestClient.Base;

namespace MitaVik.Easypos.CDP
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComCDPService : IComCDPService
    {
        /// <summary>
        /// Set by Login and parsed as a Guid by GetStatoAllCDP and SendComanda; it is null before
        /// the first Login.
        /// </summary>
        private string _guid;
        private int _idMagazzino;
        /// <summary>
        /// Created by the first Login that starts it successfully, reused by later Logins, and
        /// stopped and cleared by Dispose.
        /// </summary>
        private RestClientSchedulatedHelloCall _restClientHello;


        public bool SayHello(string guid, int idMagazzinoCorrente, out string logResult)
        {
            logResult = "";
            try
            {
                // One-shot call that uses none of the fields. new Guid throws on a null or
                // malformed guid, and that is caught below and returned as false.
                var task = new RestClientToServerCentraleServiceAsync(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)
                    .HelloCallTaskAsync(idMagazzinoCorrente.ToString(), new Guid(guid));

                // Wait blocks the COM caller until the request finishes; a failure inside the task
                // is rethrown here as an AggregateException.
                task.Wait();

                return task.Result;
            }
            catch (Exception ex)
            {
                logResult = ex.Message;
                return false;
            }
        }

        public bool Login(string guid, int idMagazzinoCorrente, out string logResult)
        {
            logResult = "";
            ComCDPServiceResulTask result = Login(guid, idMagazzinoCorrente);
            if (result == null)
            {
                logResult = "Result null";
                return false;
            }
            logResult = result.LogRis;
            return result.Esito;
        }

        private ComCDPServiceResulTask Login(string guid, int idMagazzinoCorrente)
        {
            var res = new ComCDPServiceResulTask() {LogRis = "", Esito = true};

            // The fields are stored before the try, so they change even when starting the hello
            // client fails.
            _guid = guid;
            _idMagazzino = idMagazzinoCorrente;

            try
            {
                // A second Login keeps the existing client. For example, Login(g, 1) then Login(g,
                // 2) sets _idMagazzino to 2, but the client still runs with 1.
                if (_restClientHello == null)
                {
                    _restClientHello = new RestClientSchedulatedHelloCall(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                    // The first argument, 5000, and the warehouse id are passed to the scheduled
                    // client at start.
                    _restClientHello.Start(5000, idMagazzinoCorrente);
                }

                return res;
            }
            catch (Exception ex)
            {
                // A client whose start failed is dropped, so the next Login starts it again.
                _restClientHello = null;
                res.LogRis = ex.Message;
                res.Esito = false;
                return res;
            }
        }


        public bool GetStatoAllCDP(out string logResult)
        {
            var tRis = GetStatoAllCDP();
            logResult= tRis.LogRis;
            return tRis.Esito;
        }

        private ComCDPServiceResulTask GetStatoAllCDP()
        {
            var res = new ComCDPServiceResulTask() {Esito = true, LogRis = ""};
            try
            {

                // The returned data is discarded, so Esito only tells whether the call threw. With
                // _guid still null, new Guid throws and Esito becomes false.
                new RestClientInvioComandaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)
                    .GetAllImpegnoFornoByGroup(new Guid(_guid));

                return res;
            }
            catch (Exception ex)
            {
                res.Esito = false;
                res.LogRis = ex.Message;
                return res;
            }
        } 

        public bool SendComanda(string destinationGuidCode, int idComanda, out string logResult)
        {
            var task = SendComanda(destinationGuidCode, idComanda);
            logResult = task.LogRis;
            return task.Esito;
        }

        private ComCDPServiceResulTask SendComanda(string destinationGuidCode, int idComanda)
        {
            var res = new ComCDPServiceResulTask() {Esito = true, LogRis = ""};
            // Returns before any network call when Login has not set a group guid.
            if (String.IsNullOrEmpty(_guid))
            {
                res.Esito = false;
                res.LogRis = "GroupGuid mancante.";
                return res;
            }

            try
            {
                var restRes = new RestClientInvioComandaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)
                    .InviaComanda(destinationGuidCode, idComanda, new Guid(_guid));
                // A reply that reports failure is turned into the same shape as an exception:
                // Esito false, with the server's message in LogRis.
                if (!restRes.IsEsito)
                {
                    res.Esito = false;
                    res.LogRis = restRes.ErrorMessage;
                    return res;
                }
                return res;
            }
            catch (Exception ex)
            {
                res.Esito = false;
                res.LogRis = ex.Message;
                return res;
            }
        }

        /// <summary>
        /// Exposed through the COM interface rather than IDisposable. Because the field is cleared,
        /// a second call does nothing, and a later Login starts a new client.
        /// </summary>
        public void Dispose()
        {
            if (_restClientHello != null)
            {
                _restClientHello.Stop();
                _restClientHello = null;
            }
        }

    }

    /// <summary>
    /// Carries one outcome: Esito is the success flag, and LogRis holds the error text, which is
    /// empty on success.
    /// </summary>
    public class ComCDPServiceResulTask
    {
        public string LogRis { get; set; }
        public bool Esito { get; set; }
    }
}
