namespace BelraTix.service.Core
{
    /// <summary>
    /// Registrazione di un servizio: implementation è il tipo (o l'istanza) da registrare.
    /// </summary>
    public class Registration<T>
    {
        public readonly T implementation;

        public Registration(T implementation)
        {
            this.implementation = implementation;
        }
    }
}
