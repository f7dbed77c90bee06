using NLog;
using BelraTix.Http;
using BelraTix.service.Core;
using BelraTix.service.Core.MVC;
using BelraTix.service.Core.Routing;
using Ralsario.Controllers;
using Ralsario.Helpers;
using Ralsario.Managers;
using SimpleInjector;
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsario
{
    /// <summary>
    /// Wires up the services, then starts the cleaner, the signed file watcher and the HTTP server
    /// in that order.
    /// </summary>
    class Program
    {
        static Container DI = new Container();

        static void Main(string[] args)
        {
            // Registrazione servizi

            //servizio nLog - da spostare eventualmente nella classe di avvio del servizio
#pragma warning disable CS0436 // Il tipo sta cercando di eseguire l'override di un alias importato in tutti i file del programma
            DI.RegisterSingleton<NLog.ILogger>(() => LogManager.GetCurrentClassLogger());
#pragma warning restore CS0436 // Il tipo sta cercando di eseguire l'override di un alias importato in tutti i file del programma

            //registrazione servizi http controllers
            foreach (var reg in typeof(Program)
                .Assembly
                .GetExportedTypes()
                .Where(type => type.IsSubclassOf(typeof(ControllerEntity)))
                .Select(type => new Registration<Type>(type)))
            {
                // Every exported ControllerEntity subclass is registered by its own type so the
                // route loader below can find it by class name.
                DI.Register(reg.implementation);
            }

            DI.RegisterSingleton<ConfigurationManager>();
            DI.RegisterSingleton<DirectoryCleanerManager>();
            DI.RegisterSingleton<SignedFileManager>();
            DI.RegisterSingleton<RequestManager>();
            DI.RegisterSingleton<SignProcessManager>();
            DI.RegisterSingleton<PdfCompositionManager>();
            // La licenza è letta una volta sola, dalla cartella Licenze accanto al client di firma.
            DI.RegisterSingleton(() => new LicenseManager(DI.GetInstance<NLog.ILogger>(), System.IO.Path.GetDirectoryName(DI.GetInstance<ConfigurationManager>().ExeBelraTix)));

            DI.RegisterSingleton<BelraTix.Http.HttpServer>();
            DI.RegisterSingleton<HttpProcessor>();
            // The route loader resolves a controller by the exact type name; an empty or unknown
            // name falls back to the first registration whose name ends in "Controller".
            DI.RegisterSingleton(() =>
            {
                //loader per costruire l'istanza del servizio http controller
                return new RouteController(n =>
                {
                    InstanceProducer producer = null;
                    if (!string.IsNullOrEmpty(n))
                    {
                        producer = DI.GetCurrentRegistrations().Where(r => r.ImplementationType.Name == n).FirstOrDefault();
                    }

                    if (producer == null)
                    {
                        // Which controller is "first" depends on registration order, so adding
                        // controllers can change the fallback.
                        producer = DI.GetCurrentRegistrations().Where(r => r.ImplementationType.Name.EndsWith("Controller")).FirstOrDefault();
                    }

                    return producer?.GetInstance();
                });
            });

            //testa l'iniezione di dipendenze
            DI.Verify();

            //setta i protocolli utilizzabili per il server - così come sono definiti nell'assemply
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // avvio servizi

            //per ogni richiesta con lo stesso nome, cancella i relativi files dell'operazione
            DirectoryCleanerManager dir = DI.GetInstance<DirectoryCleanerManager>();
            // Cleanup tries to remove the whole request through its session file; when the
            // parameter or session file is missing it removes just this base name's files.
            dir.ActionClean = (string baseName, ConfigurationManager config) =>
            {
                //leggo gli parametri associati al file originale
                var param = FilesHelper.ReadParam(config.DirDaFirmare, baseName);
                if (param != null)
                {
                    //leggo gli parametri associati alla sessione di firma
                    var requestData = FilesHelper.ReadParamRequest(config.DirDaFirmare, param.SID);
                    if (requestData != null)
                    {
                        //rimuove tutti i files completi associati alla richiesta
                        FilesHelper.Remove(requestData, config.DirDaFirmare, config.DirFirmati);
                    }
                    else
                    {
                        config?.Logger.Error("File di sessione : " + param.SID + ", non trovato");
                        FileHelper.RemoveFiles(baseName, config.DirDaFirmare, config.DirFirmati);
                    }
                }
                else
                {
                    config?.Logger.Error("Parametri file da firmare : " + baseName + ", non trovato");
                    FileHelper.RemoveFiles(baseName, config.DirDaFirmare, config.DirFirmati);
                }
            };
            dir.Run();

            //per ogni richiesta con lo stesso nome, invia i files firmati
            SignedFileManager signedFile = DI.GetInstance<SignedFileManager>();
            // Called for each ready status file. It only sends when every document of the request
            // has a status file, so whichever document finishes last triggers the send.
            Func<string, ConfigurationManager, Task> notifica = async (string filePath, ConfigurationManager config) =>
            {
                var baseName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                // The status files carry a double extension, so it is stripped twice; for
                // "fileToSignab12.status.xml" this gives "fileToSignab12".
                baseName = System.IO.Path.GetFileNameWithoutExtension(baseName); //rimuove doppia estensione .status.xml
                //leggo gli parametri associati al file firmato - leggo il sessionId per reperire tutti i files
                var param = FilesHelper.ReadParam(config.DirDaFirmare, baseName);
                if (param == null)
                {
                    config?.Logger.Error("Parametri file firmato di identificazione della richiesta: " + baseName + ", non trovati");
                    return;
                }

                var requestData = FilesHelper.ReadParamRequest(config.DirDaFirmare, param.SID);
                if (requestData == null)
                {
                    config?.Logger.Error("Parametri file sessione: " + param.SID + ", non trovati");
                    return;
                }

                //controllo se ci sono altri files della richiesta in corso, se ci sono faccio in modo di inviare i files firmati all'url sulle conclusione di tutte le firme.
                for (int k = 0; k < requestData.Names.Count; k++)
                {
                    string name = requestData.Names[k];
                    string statusName = System.IO.Path.Combine(config.DirFirmati, name + Const.statusExt);
                    if (!System.IO.File.Exists(statusName))
                    {
                        // One missing status file means the request is still in progress; a later
                        // status file will run this check again.
                        return;
                    }
                }

                //invio risposta relativa alle firme
                await new SenderManager(config).Send(requestData);

                //azzero i files per rimuovere dalla memoria.
                FilesHelper.Remove(requestData, config.DirDaFirmare, config.DirFirmati);
            };
            // Le notifiche di uno stesso file arrivano insieme: una alla volta, così solo la prima
            // trova i file della richiesta e li invia.
            var semaforo = new SemaphoreSlim(1);
            signedFile.ActionNotify = async (string filePath, ConfigurationManager config) =>
            {
                await semaforo.WaitAsync();
                try
                {
                    await notifica(filePath, config);
                }
                finally
                {
                    semaforo.Release();
                }
            };
            // Only status files are watched, not the signed PDFs, so the status file must be
            // written after the PDF.
            signedFile.Run("*" + Const.statusExt);

            //avvia servizio server web (è il punto di ingresso dei servizi richiamati)
            DI.GetInstance<BelraTix.Http.HttpServer>()?.Start();
        }
    }
}
