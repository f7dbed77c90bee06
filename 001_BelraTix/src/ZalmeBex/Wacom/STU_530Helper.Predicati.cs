using System.Collections.Generic;
using Florentis;
using BelraTix.ViewModel;

namespace ZalmeBex.Wacom
{
    public static partial class STU_530Helper
    {
        /// <summary>
        /// Controllo della tavoletta su cui ogni schermata viene costruita. Finché è null,
        /// BuildScreen non mostra nulla.
        /// </summary>
        private static AxWizCtl wizCtl;

        /// <summary>
        /// Avvio della sessione sulla tavoletta: tiene il controllo delle schermate, quello di firma e
        /// la pagina principale, poi mostra la prima schermata (pagina 0 dall'alto, alta quanto la
        /// banda visibile). Da lì i tocchi passano al gestore che BuildScreen registra.
        /// </summary>
        internal static void Avvia(AxWizCtl wizard, SigCtl firma, HomePageViewModel pagina, IEnumerable<TabletPage> pages, IEnumerable<TabletField> fields, int height, WizardParams parameters)
        {
            wizCtl = wizard;
            sigCtl = firma;
            homePageViewModel = pagina;
            BuildScreen(pages, 0, 0, height, fields, null, parameters);
        }

        internal sealed partial class FieldPredicates
        {
            static FieldPredicates()
            {
                Instance = new FieldPredicates();
            }

            /// <summary>
            /// Campo immagine (foto o sigillo).
            /// </summary>
            internal bool IsImageField(TabletField field)
            {
                return field.Type == 3;
            }

            /// <summary>
            /// Campo firma che contiene già una firma.
            /// </summary>
            internal bool IsSignedField(TabletField field)
            {
                return field.Type == 0 && field.SignImageBase64 != null;
            }

            /// <summary>
            /// Campo firma.
            /// </summary>
            internal bool IsSignatureField(TabletField field)
            {
                return field.Type == 0;
            }

            /// <summary>
            /// Campo di testo.
            /// </summary>
            internal bool IsTextField(TabletField field)
            {
                return field.Type == 1;
            }

            /// <summary>
            /// Campo obbligatorio, non di firma, ancora vuoto.
            /// </summary>
            internal bool IsEmptyField(TabletField field)
            {
                return field.Required && field.Type != 0 && field.Value == null && field.SignImageBase64 == null;
            }

            /// <summary>
            /// Primo campo firma ancora da firmare.
            /// </summary>
            internal bool IsFirstField(TabletField field)
            {
                return field.Type == 0 && field.SignImageBase64 == null;
            }

            /// <summary>
            /// Campo firma ancora da firmare.
            /// </summary>
            internal bool IsUnsignedField(TabletField field)
            {
                return field.Type == 0 && field.SignImageBase64 == null;
            }

            /// <summary>
            /// Campo firma da selezionare per la firma in sequenza.
            /// </summary>
            internal bool IsSelectedField(TabletField field)
            {
                return field.Type == 0 && field.SignImageBase64 == null;
            }

            /// <summary>
            /// Campo obbligatorio, non di firma, ancora da compilare prima di aprire una firma.
            /// </summary>
            internal bool IsPendingField(TabletField field)
            {
                return field.Required && field.Type != 0 && field.Value == null && field.SignImageBase64 == null;
            }
        }

        internal sealed partial class RenderRequest
        {
            /// <summary>
            /// Gestore dei tocchi della schermata costruita da questa richiesta: passa a OnTap la
            /// pagina, la banda visibile, i campi e i parametri della richiesta.
            /// </summary>
            internal void OnWizardEvent(object ctl, object id, object type)
            {
                NavigationContext context = new NavigationContext();
                context.pages = Pages;
                context.currentPage = PageIndex;
                context.offset = Offset;
                context.height = Height;
                context.fields = Fields;
                context.currentField = TargetField;
                context.parameters = Parameters;
                OnTap(ctl, id, type, context);
            }
        }

        internal sealed partial class CommandInfo
        {
            /// <summary>
            /// Vero per il campo il cui nome è quello dell'oggetto toccato.
            /// </summary>
            internal bool HasName(TabletField field)
            {
                return field.Id == Name;
            }
        }
    }
}
