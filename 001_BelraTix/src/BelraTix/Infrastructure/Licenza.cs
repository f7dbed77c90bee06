using System;
using System.Management;
using System.Security.Cryptography;

namespace BelraTix.Infrastructure
{
  /// <summary>
  /// Classe per gestire la licenza di utilizzo.
  /// </summary>
  public class Licenza
  {
    #region Properties

    /// <summary>
    /// Nome della azienda / persona
    /// </summary>
    public String RagioneSociale { get; set; }

    /// <summary>
    /// Data di acquisizione della licenza
    /// </summary>
    public String DataCreazione { get; set; }

    /// <summary>
    /// Indica la data di scadenza della licenza
    /// </summary>
    public String DataScadenza { get; set; }

    /// <summary>
    /// Utilizzata per scaturire un messaggio di avviso prima della scadenza della licenza. Questo parametro indica la soglia temporale del messaggio di avviso.
    /// </summary>
    public String TempoPreavviso { get; set; }

    /// <summary>
    /// Il campo indica se la licenza è di tipo DEMO
    /// </summary>
    public Boolean LicenzaDemo { get; set; }

    /// <summary>
    /// Il campo indica se la licenza è di manutenzione
    /// </summary>
    public Boolean LicenzaManutenzione { get; set; }

    /// <summary>
    /// Indica la data di scadenza della validità dell'installazione.
    /// </summary>
    public String DataScadenzaValiditaInstallazione { get; set; }

    /// <summary>
    /// Indica se l'utilizzo della applicazione è gestito con l'ausilio del componente Bridge
    /// </summary>
    public Boolean GestioneConRalsarioBridge { get; set; }

    /// <summary>
    /// Il numero di serie del disco dove si utilizza BelraTix
    /// </summary>
    public String DiskSerialNumber { get; set; }

    /// <summary>
    /// Il tipo di licenza
    /// </summary>
    public String TipoLicenza { get; set; }

    #endregion 
  }
}
