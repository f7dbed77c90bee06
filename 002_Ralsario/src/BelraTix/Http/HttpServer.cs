using Ralsario;

namespace BelraTix.Http
{
    /// <summary>
    /// Server web del servizio: avvia l'HttpListenerServer su UrlServer e ne passa le richieste
    /// all'HttpProcessor.
    /// </summary>
    public class HttpServer
    {
        private readonly HttpListenerServer Listener;

        public HttpServer(ConfigurationManager config, HttpProcessor processor)
        {
            Listener = new HttpListenerServer(config) { ActionRequest = processor.Process };
        }

        public void Start()
        {
            Listener.Run();
        }
    }
}
