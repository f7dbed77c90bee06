namespace BelraTix.ViewModel
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml;
    using MediaColor = System.Windows.Media.Color;

    // Helpers called by WinConfigurationViewModel: each one is the plain call or property it
    // stands for. The SingletonHolderNNN classes read or write one setting each, of the view model
    // or of the ConfigurationStore.

    internal static class LogWriter
    {
        internal static void Write(object source, string text)
        {
            Trace.WriteLine(text, source.GetType().Name);
        }
    }

    internal static class TextValue
    {
        internal static string From(string text)
        {
            return text;
        }
    }

    internal static class TextSplitter
    {
        internal static string[] Split(string text, char[] separators)
        {
            return text.Split(separators);
        }
    }

    internal static class TextLength
    {
        internal static int Of(string text)
        {
            return text.Length;
        }
    }

    internal static class ByteValue
    {
        internal static byte Parse(string text)
        {
            return byte.Parse(text);
        }
    }

    internal static class ColorBuilder
    {
        internal static MediaColor FromRgb(byte r, byte g, byte b)
        {
            return MediaColor.FromRgb(r, g, b);
        }
    }

    internal static class BrushBuilder
    {
        internal static SolidColorBrush Create(MediaColor color)
        {
            return new SolidColorBrush(color);
        }
    }

    internal static class NormalColor
    {
        internal static MediaColor Get()
        {
            return Colors.White;
        }
    }

    internal static class ErrorColor
    {
        internal static MediaColor Get()
        {
            return Colors.Red;
        }
    }

    internal static class MessageDisplay
    {
        internal static void Show(string text)
        {
            MessageBox.Show(text);
        }
    }

    internal static class ObjectText
    {
        internal static string From(object value)
        {
            return value.ToString();
        }
    }

    internal static class WindowResources
    {
        internal static object Find(Window window, string key)
        {
            return window.FindResource(key);
        }
    }

    internal static class IntegerParser
    {
        internal static bool TryParse(string text, ref int value)
        {
            return int.TryParse(text, out value);
        }
    }

    internal static class IntegerValue
    {
        internal static int Of(string text)
        {
            return int.Parse(text);
        }
    }

    internal static class TextComparer
    {
        /// <summary>
        /// True when the text differs from the default one.
        /// </summary>
        internal static bool Compare(string text, string defaultText)
        {
            return text != defaultText;
        }
    }

    internal static class ImageValidator
    {
        /// <summary>
        /// True when the path names a file that loads as an image.
        /// </summary>
        internal static bool IsValid(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                using (System.Drawing.Image.FromFile(path))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    internal static class PathBuilder
    {
        internal static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }

    internal static class TextEncoding
    {
        internal static Encoding Get()
        {
            return Encoding.UTF8;
        }
    }

    internal static class XmlWriterBuilder
    {
        internal static XmlTextWriter Create(string path, Encoding encoding)
        {
            return new XmlTextWriter(path, encoding);
        }
    }

    internal static class XmlIndentation
    {
        internal static void Set(XmlTextWriter writer, int indentation)
        {
            writer.Indentation = indentation;
        }
    }

    internal static class XmlFormatting
    {
        internal static void Set(XmlTextWriter writer, Formatting formatting)
        {
            writer.Formatting = formatting;
        }
    }

    internal static class XmlDocumentStart
    {
        internal static void Write(XmlTextWriter writer)
        {
            writer.WriteStartDocument();
        }
    }

    internal static class XmlElementStart
    {
        internal static void Write(XmlTextWriter writer, string name)
        {
            writer.WriteStartElement(name);
        }
    }

    internal static class XmlValueWriter
    {
        internal static void Write(XmlTextWriter writer, string value)
        {
            writer.WriteString(value);
        }
    }

    internal static class XmlElementEnd
    {
        internal static void Write(XmlTextWriter writer)
        {
            writer.WriteEndElement();
        }
    }

    internal static class XmlWriterEnd
    {
        internal static void Finish(XmlTextWriter writer)
        {
            writer.WriteEndDocument();
        }
    }

    internal static class Disposer
    {
        internal static void Dispose(IDisposable value)
        {
            value.Dispose();
        }
    }

    internal static class TextJoiner
    {
        internal static string Concat(string text1, string text2)
        {
            return string.Concat(text1, text2);
        }
    }

    internal static class SingletonHolder141
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextEsecuzioneScript;
        }
    }

    internal static class SingletonHolder143
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_EseguiScriptInChiusuraIsChecked;
        }
    }

    internal static class SingletonHolder144
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_EseguiScriptSuSalvaIsChecked;
        }
    }

    internal static class SingletonHolder151
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_FirmaUnavoltaIsChecked;
        }
    }

    internal static class SingletonHolder160
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_SalvaConfigIsChecked;
        }
    }

    internal static class SingletonHolder185
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColoreTastiAttivi;
        }
    }

    internal static class SingletonHolder186
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextColoreTastiAttiviBackground = value;
        }
    }

    internal static class SingletonHolder187
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColoreSfondoFrame;
        }
    }

    internal static class SingletonHolder188
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextColoreSfondoFrameBackground = value;
        }
    }

    internal static class SingletonHolder189
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColoreSfondoDocumento;
        }
    }

    internal static class SingletonHolder190
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextColoreSfondoDocumentoBackground = value;
        }
    }

    internal static class SingletonHolder191
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextLarghCampoFirma;
        }
    }

    internal static class SingletonHolder192
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextLarghCampoFirmaBackground = value;
        }
    }

    internal static class SingletonHolder193
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextAltCampoFirma;
        }
    }

    internal static class SingletonHolder194
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextAltCampoFirmaBackground = value;
        }
    }

    internal static class SingletonHolder195
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextLarghCampoTesto;
        }
    }

    internal static class SingletonHolder196
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextLarghCampoTestoBackground = value;
        }
    }

    internal static class SingletonHolder197
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextAltCampoTesto;
        }
    }

    internal static class SingletonHolder198
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.TextAltCampoTestoBackground = value;
        }
    }

    internal static class SingletonHolder199
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextDirLogo_1;
        }
    }

    internal static class SingletonHolder200
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.Txt_DirLogo_1Background = value;
        }
    }

    internal static class SingletonHolder201
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextDirLogo_2;
        }
    }

    internal static class SingletonHolder202
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.Txt_DirLogo_2Background = value;
        }
    }

    internal static class SingletonHolder203
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextPathIconaUnChecked;
        }
    }

    internal static class SingletonHolder204
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.Txt_PathIconaUnCheckedBackground = value;
        }
    }

    internal static class SingletonHolder205
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextPathIconaUnCheckedRequest;
        }
    }

    internal static class SingletonHolder206
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.Txt_PathIconaUnCheckedRequestBackground = value;
        }
    }

    internal static class SingletonHolder207
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextPathIconaChecked;
        }
    }

    internal static class SingletonHolder208
    {
        internal static void Invoke(WinConfigurationViewModel viewModel, SolidColorBrush value)
        {
            viewModel.Txt_PathIconaCheckedBackground = value;
        }
    }

    internal static class SingletonHolder209
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreTastiAttivi = value;
        }
    }

    internal static class SingletonHolder210
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreSfondoFrame = value;
        }
    }

    internal static class SingletonHolder211
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreSfondoDocumento = value;
        }
    }

    internal static class SingletonHolder212
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.LarghCampoFirma = value;
        }
    }

    internal static class SingletonHolder213
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.AltCampoFirma = value;
        }
    }

    internal static class SingletonHolder214
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.LarghCampoTesto = value;
        }
    }

    internal static class SingletonHolder215
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.AltCampoTesto = value;
        }
    }

    internal static class SingletonHolder216
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.PathIconaUnChecked = value;
        }
    }

    internal static class SingletonHolder217
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.PathIconaUnCheckedRequest = value;
        }
    }

    internal static class SingletonHolder218
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.PathIconaChecked = value;
        }
    }

    internal static class SingletonHolder219
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Rbtn_SignBlueIsChecked;
        }
    }

    internal static class SingletonHolder220
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreFirma = value;
        }
    }

    internal static class SingletonHolder221
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Rbtn_SignBlackIsChecked;
        }
    }

    internal static class SingletonHolder222
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Rbtn_SignRedIsChecked;
        }
    }

    internal static class SingletonHolder223
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Rbtn_TrattoNormaleIsChecked;
        }
    }

    internal static class SingletonHolder224
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.SpessoreTratto = value;
        }
    }

    internal static class SingletonHolder225
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Rbtn_TrattoMedioIsChecked;
        }
    }

    internal static class SingletonHolder226
    {
        internal static int Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Cbo_FormatoDataSelectedIndex;
        }
    }

    internal static class SingletonHolder227
    {
        internal static void Invoke(ConfigurationStore store, int value)
        {
            store.FormatoData = value;
        }
    }

    internal static class SingletonHolder228
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColoreBordoFrame;
        }
    }

    internal static class SingletonHolder229
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreBordoFrame = value;
        }
    }

    internal static class SingletonHolder230
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColorePannelloConfig;
        }
    }

    internal static class SingletonHolder231
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColorePannelloConfig = value;
        }
    }

    internal static class SingletonHolder232
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColoreBannerDatiBiometrici;
        }
    }

    internal static class SingletonHolder233
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreBannerDatiBiometrici = value;
        }
    }

    internal static class SingletonHolder234
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextColoreTestoBanner;
        }
    }

    internal static class SingletonHolder235
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.ColoreTestoBanner = value;
        }
    }

    internal static class SingletonHolder236
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.DirLogo_1 = value;
        }
    }

    internal static class SingletonHolder237
    {
        internal static void Invoke(ConfigurationStore store, string value)
        {
            store.DirLogo_2 = value;
        }
    }

    internal static class SingletonHolder238
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_AbilitaMonitorIsChecked;
        }
    }

    internal static class SingletonHolder245
    {
        internal static int Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Cbo_LinguaSelectedIndex;
        }
    }

    internal static class SingletonHolder249
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_DisabilitaScannerIsChecked;
        }
    }

    internal static class SingletonHolder253
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextParametriAggiuntiviScript;
        }
    }

    internal static class SingletonHolder255
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_StampaDocumentoIsChecked;
        }
    }

    internal static class SingletonHolder258
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ElabFileDirectoryIsChecked;
        }
    }

    internal static class SingletonHolder262
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ProgettaFirmeIsChecked;
        }
    }

    internal static class SingletonHolder264
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ValorizzazioneDaXML;
        }
    }

    internal static class SingletonHolder266
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_STU_430IsChecked;
        }
    }

    internal static class SingletonHolder268
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ChiusuraDopoSalvataggioIsChecked;
        }
    }

    internal static class SingletonHolder270
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_DisabilitaAggiuntaTestoIsChecked;
        }
    }

    internal static class SingletonHolder272
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ScriviFileStatusIsChecked;
        }
    }

    internal static class SingletonHolder276
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_DirettoSuTavolettaIsChecked;
        }
    }

    internal static class SingletonHolder279
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_SaltaPassaggiIsChecked;
        }
    }

    internal static class SingletonHolder281
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_STU_5IsChecked;
        }
    }

    internal static class SingletonHolder283
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_DisabilitaAllegaIsChecked;
        }
    }

    internal static class SingletonHolder285
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ModalitaNascostaIsChecked;
        }
    }

    internal static class SingletonHolder287
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_STU_SchermoIsChecked;
        }
    }

    internal static class SingletonHolder290
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_Salva_LogIsChecked;
        }
    }

    internal static class SingletonHolder296
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_VisualizzaGestLicenzaIsChecked;
        }
    }

    internal static class SingletonHolder316
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_FirmaSenzaDatiBiometriciIsChecked;
        }
    }

    internal static class SingletonHolder320
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_InfoFirmaSuStampaIsChecked;
        }
    }

    internal static class SingletonHolder324
    {
        internal static string Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.TextDirFileConfig;
        }
    }

    internal static class SingletonHolder326
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Chk_ImpostaDataOdiernaIsChecked;
        }
    }

    /// <summary>
    /// Turns the element name found in the window resources into a valid XML tag.
    /// </summary>
    internal static class SingletonHolder340
    {
        internal static string Invoke(WinConfigurationViewModel viewModel, string name)
        {
            return XmlConvert.EncodeLocalName(name);
        }
    }

    internal static class SingletonHolder341
    {
        internal static string Invoke(ref bool value)
        {
            return value.ToString();
        }
    }

    internal static class SingletonHolder342
    {
        internal static bool Invoke(WinConfigurationViewModel viewModel)
        {
            return viewModel.Rbtn_TrattoGrassettoIsChecked;
        }
    }

    internal static class SingletonHolder343
    {
        internal static void Invoke(XmlTextWriter writer)
        {
            writer.WriteEndElement();
        }
    }
}
