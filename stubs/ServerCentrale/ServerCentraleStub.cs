// Stand-in for the central server that commands the production stations: a small HTTP server on
// 127.0.0.1 that answers from what it was sent. POST hello {IdMagazzino, Gruppo} makes a group
// known; POST comande {Destinazione, IdComanda, Gruppo} keeps the order for a known destination
// group; GET impegniforno/{group} gives the orders the group received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServerCentrale
{
    public sealed class ServerCentraleStub : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, List<int>> _comandePerGruppo = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);

        public ServerCentraleStub(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(Ascolta);
        }

        public string Url { get; }

        /// <summary>
        /// The warehouses that said hello.
        /// </summary>
        public List<string> Magazzini { get; } = new List<string>();

        private async Task Ascolta()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                object risposta;
                lock (_comandePerGruppo)
                    risposta = Rispondi(context.Request);
                context.Response.StatusCode = risposta == null ? 404 : 200;
                using (var writer = new StreamWriter(context.Response.OutputStream))
                    writer.Write(JsonConvert.SerializeObject(risposta));
            }
        }

        private object Rispondi(HttpListenerRequest request)
        {
            var percorso = request.Url.AbsolutePath.Trim('/').Split('/');
            if (request.HttpMethod == "GET" && percorso[0] == "impegniforno")
                return _comandePerGruppo.TryGetValue(percorso[1], out var comande) ? comande : new List<int>();
            JObject dati;
            using (var reader = new StreamReader(request.InputStream))
                dati = JObject.Parse(reader.ReadToEnd());
            var gruppo = (string)dati["Gruppo"];
            if (percorso[0] == "hello")
            {
                Magazzini.Add((string)dati["IdMagazzino"]);
                if (!_comandePerGruppo.ContainsKey(gruppo))
                    _comandePerGruppo[gruppo] = new List<int>();
                return new { IsEsito = true };
            }
            if (percorso[0] == "comande")
            {
                if (!_comandePerGruppo.TryGetValue((string)dati["Destinazione"], out var destinazione))
                    return new { IsEsito = false, ErrorMessage = "Destinazione sconosciuta" };
                destinazione.Add((int)dati["IdComanda"]);
                return new { IsEsito = true };
            }
            return null;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
