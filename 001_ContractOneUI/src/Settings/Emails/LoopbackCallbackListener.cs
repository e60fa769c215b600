using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ContractOne.UI.Settings.Emails {
    /// <summary>
    /// Listens on a free port of this machine for the browser's redirect after the sign-in, and
    /// hands back the query parameters of that redirect (code, state or error).
    /// </summary>
    public sealed class LoopbackCallbackListener : IDisposable {
        private readonly HttpListener _listener = new HttpListener();

        public LoopbackCallbackListener(string host) {
            if(string.IsNullOrWhiteSpace(host)) host = "127.0.0.1";
            RedirectUri = $"http://{host}:{GetFreePort()}/";
            _listener.Prefixes.Add(RedirectUri);
            _listener.Start();
        }

        public string RedirectUri { get; }

        /// <summary>The redirect's parameters, or null when none came within the timeout.</summary>
        public async Task<Dictionary<string, string>> WaitForCallbackAsync(TimeSpan timeout) {
            Task<HttpListenerContext> request = _listener.GetContextAsync();
            if(await Task.WhenAny(request, Task.Delay(timeout)).ConfigureAwait(false) != request) return null;

            HttpListenerContext context = await request.ConfigureAwait(false);
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach(string key in context.Request.QueryString.AllKeys)
                if(key != null) parameters[key] = context.Request.QueryString[key];

            byte[] page = Encoding.UTF8.GetBytes("<html><body>Autorização recebida. Esta janela pode ser fechada.</body></html>");
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.ContentLength64 = page.Length;
            await context.Response.OutputStream.WriteAsync(page, 0, page.Length).ConfigureAwait(false);
            context.Response.Close();
            return parameters;
        }

        private static int GetFreePort() {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        public void Dispose() {
            if(_listener.IsListening) _listener.Stop();
            _listener.Close();
        }
    }
}
