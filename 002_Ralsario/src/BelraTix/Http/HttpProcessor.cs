/*
 * Each request body goes to the controller that the router's loader returns for a null name. If no
 * loader is set, or its result is not a ControllerEntity, the body is dropped and only an error is
 * logged.
 */
using BelraTix.service.Core.Routing;
using Ralsario;

namespace BelraTix.Http
{
    /// <summary>
    /// Passa il corpo di ogni richiesta POST al controller dato dal RouteController.
    /// </summary>
    public class HttpProcessor
    {
        private readonly ConfigurationManager Config;
        private readonly RouteController Router;

        public HttpProcessor(ConfigurationManager config, RouteController router)
        {
            Config = config;
            Router = router;
        }

        public void Process(string body)
        {
            var controller = Router.GetController(null);
            if (controller == null)
            {
                // Config and its Logger may be null, and then the request is dropped with no
                // trace.
                Config?.Logger?.Error("Nessun controller trovato per la richiesta");
                return;
            }

            controller.Execute(body);
        }
    }
}
