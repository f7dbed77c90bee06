using System;
using BelraTix.service.Core.MVC;

namespace BelraTix.service.Core.Routing
{
    /// <summary>
    /// Trova il controller per nome tramite il loader registrato dal programma.
    /// </summary>
    public class RouteController
    {
        private readonly Func<string, object> loader;

        public RouteController(Func<string, object> loader)
        {
            this.loader = loader;
        }

        public ControllerEntity GetController(string name)
        {
            return loader?.Invoke(name) as ControllerEntity;
        }
    }
}
