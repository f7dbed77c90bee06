/*
 * Stands in for the caller's application with a loopback HTTP listener. A background loop takes
 * each request, stores its body under a lock and replies with a fixed status code. Tests read the
 * stored bodies through Corpi and stop the loop by disposing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Ralsario.Tests
{
    /// <summary>
    /// Applicazione del chiamante fatta dal test: tiene il corpo di ogni POST e risponde con lo
    /// stato dato.
    /// </summary>
    public sealed class Ricevitore : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> corpi = new List<string>();

        /// <summary>
        /// The listener starts before the constructor returns, so posts sent right after
        /// construction are received. The status code defaults to 200.
        /// </summary>
        public Ricevitore(string url, int stato = 200)
        {
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext blocks until a request arrives. Once Dispose closes the
                        // listener it throws, and the loop ends quietly.
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        var corpo = reader.ReadToEnd();
                        // The lock is needed because Corpi is read from the test thread while this
                        // loop adds to the list.
                        lock (corpi)
                        {
                            corpi.Add(corpo);
                        }
                    }
                    context.Response.StatusCode = stato;
                    context.Response.Close();
                }
            });
        }

        public List<string> Corpi
        {
            // Returns a copy taken under the lock, so callers can enumerate or call Single()
            // without racing the loop.
            get { lock (corpi) { return new List<string>(corpi); } }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
