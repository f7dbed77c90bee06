namespace BelraTix.service.Core.MVC
{
    /// <summary>
    /// Base dei controller http: ogni controller riceve il corpo della richiesta.
    /// </summary>
    public abstract class ControllerEntity
    {
        public abstract void Execute(string body);
    }
}
