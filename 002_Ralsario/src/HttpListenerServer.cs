/*
 * Serves HTTP requests on Config.UrlServer and passes each accepted request body to ActionRequest.
 * Run starts an HttpListener and a dedicated thread that calls BeginGetContext in a loop. The loop
 * waits only until a connection is accepted, so callbacks for successive requests can overlap.
 * ListenerCallback runs on a pool thread: it answers OPTIONS with CORS headers for UrlServerFirma,
 * and for any other method it checks the Origin header, reads the body, replies 200 and then runs
 * the action. Stop sets Terminate and closes the listener.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;

namespace Ralsario
{
    public class HttpListenerServer
    {
        private readonly ConfigurationManager Config;

        public HttpListenerServer(ConfigurationManager config)
        {
            this.Config = config;
        }

        /// <summary>
        /// Its value is copied into the state object when Run is called, so it must be set before
        /// Run. Assigning it later has no effect on a running server.
        /// </summary>
        public Action<string> ActionRequest { get; set; }

        private ListenerServerState State;

        public void Run()
        {
            var listener = new HttpListener();

            listener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
            listener.Prefixes.Add(Config.UrlServer);
            listener.Start();

            // One state object is shared by the loop thread, every callback and Stop.
            this.State = new ListenerServerState(listener, Config, ActionRequest);

            var thread = new Thread(new ThreadStart(ProcessRequest));

            Config?.Logger?.Info("Server avviato.");
            thread.Start();
        }

        public void Stop()
        {
            if (this.State != null)
            {
                // Closing the listener frees the port and ends the pending wait, so the loop sees
                // Terminate and exits at once.
                this.State.Terminate = true;
                this.State.Listener.Close();
            }
        }

        public void ProcessRequest()
        {
            while (!State.Terminate)
            {
                // Each iteration starts one asynchronous accept and blocks until that accept
                // completes.
                State.Listener.BeginGetContext(new AsyncCallback(ListenerCallback), State).AsyncWaitHandle.WaitOne();
            }
        }

        /// <summary>
        /// This method is static, so everything it needs comes through AsyncState.
        /// </summary>
        private static void ListenerCallback(IAsyncResult result)
        {
            var state = result.AsyncState as ListenerServerState;
            if (state == null)
            {
                return;
            }

            var listener = state.Listener;
            if (listener == null)
            {
                return;
            }

            // A client that goes away or a listener that is closed makes these calls throw; the
            // error is logged here, as nothing on a thread-pool callback would catch it.
            try
            {
                var context = listener.EndGetContext(result);

                if (context.Request.HttpMethod == "OPTIONS")
                {
                    state?.Config?.Logger?.Info("Ricevuta richiesta OPTIONS...");
                    // If UrlServerFirma is null, the header is sent with an empty value. The
                    // max-age of 1728000 seconds equals 20 days.
                    context.Response.AddHeader("Access-Control-Allow-Origin", state?.Config?.UrlServerFirma??"");
                    context.Response.AddHeader("Access-Control-Allow-Headers", "*");
                    context.Response.AddHeader("Access-Control-Allow-Methods", "POST");
                    context.Response.AddHeader("Access-Control-Max-Age", "1728000");
                    context.Response.Close();
                }
                else
                {
                    // Every method other than OPTIONS reaches this branch, GET included, even
                    // though the log says POST.
                    state?.Config?.Logger?.Info("Ricevuta richiesta POST...");
                    // A browser always sends the page's origin: only the page at UrlServerFirma, or
                    // a caller that is not a browser and sends none, reaches ActionRequest.
                    var origine = context.Request.Headers["Origin"];
                    if (origine != null && origine != state?.Config?.UrlServerFirma)
                    {
                        state?.Config?.Logger?.Error("Richiesta POST da origine non ammessa: " + origine);
                        context.Response.StatusCode = 403;
                        context.Response.StatusDescription = "Forbidden";
                        context.Response.Close();
                        return;
                    }

                    string data;
                    using (var streamReader = new StreamReader(context.Request.InputStream))
                    {
                        data = streamReader.ReadToEnd();
                    }

                    // The response is closed before ActionRequest runs, so the client gets 200
                    // even when the action throws. The action's errors only show up in the log.
                    context.Response.AppendHeader("Access-Control-Allow-Origin", state?.Config?.UrlServerFirma ?? "");
                    context.Response.StatusCode = 200;
                    context.Response.StatusDescription = "OK";
                    context.Response.Close();

                    try
                    {
                        state.ActionRequest?.Invoke(data);
                        state?.Config?.Logger?.Info("Richiesta elaborata");
                    }
                    catch (Exception ex)
                    {
                        state?.Config?.Logger?.Error(ex, "Errore su esecuzione azione associata alla richiesta Web");
                    }
                }
            }
            catch (Exception ex)
            {
                state?.Config?.Logger?.Error(ex, "Errore sulla ricezione della richiesta Web");
            }
        }

        /// <summary>
        /// Carries the listener, configuration, action and stop flag into each callback through
        /// AsyncState.
        /// </summary>
        private class ListenerServerState
        {
            public HttpListener Listener { get; private set; }

            public ConfigurationManager Config { get; private set; }

            public Action<string> ActionRequest { get; private set; }

            public ListenerServerState(HttpListener listener, ConfigurationManager config, Action<string> action)
            {
                this.Listener = listener;
                this.Config = config;
                ActionRequest = action;
            }

            public bool Terminate { get; set; }
        }
    }
}
