/*
 * Reads JSON parameter files from disk and deletes the files that a request leaves in the
 * dirDaFirmare and dirFirmati directories. Both readers return null when the file is missing and
 * also when reading or deserializing throws, so a caller cannot tell these cases apart. Remove
 * passes each of the request's Names to FileHelper.RemoveFiles and then deletes the request file
 * itself.
 */
using System;
using IO = System.IO;
using Json = System.Web.Script.Serialization;
using Ralsario.Models;

namespace Ralsario.Helpers
{

    static public class FilesHelper
    {
        // Read param for request
        static public ParamRequestData ReadParamRequest(string filePath)
        {
            try
            {
                ParamRequestData result = null;
                if (IO.File.Exists(filePath))
                {
                    // Read file request
                    string paramRequest = IO.File.ReadAllText(filePath);
                    var serializer = new Json.JavaScriptSerializer();
                    result = serializer.Deserialize<ParamRequestData>(paramRequest);
                }

                return result;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Builds the name as Const.sessionPrefixName + baseName + Const.sessionExt inside dir.
        /// This is the file that Remove deletes when baseName is the request's SID.
        /// </summary>
        static public ParamRequestData ReadParamRequest(string dir, string baseName)
        {
            return FilesHelper.ReadParamRequest(IO.Path.Combine(dir, Const.sessionPrefixName + baseName + Const.sessionExt));
        }


        /// <summary>
        /// The final delete has no try around it, so an IO or permission error reaches the caller.
        /// File.Delete does not throw when the file is simply absent.
        /// </summary>
        static public void Remove(ParamRequestData requestData, string dirDaFirmare, string dirFirmati)
        {
            // 2019-05-30 Resta il file request nella directory "firmato"
            foreach (string name in requestData.Names)
            {
                FileHelper.RemoveFiles(name, dirDaFirmare, dirFirmati);
            }

            IO.File.Delete(IO.Path.Combine(dirDaFirmare, Const.sessionPrefixName + requestData.SID + Const.sessionExt));
        }

        /// <summary>
        /// Looks for baseName + Const.parExt directly in dir, with no prefix.
        /// </summary>
        static public ParamData ReadParam(string dir, string baseName)
        {
            try
            {
                ParamData result = null;
                string fullpath = IO.Path.Combine(dir, baseName + Const.parExt);
                if (IO.File.Exists(fullpath))
                {
                    // Read param
                    string paramContent = IO.File.ReadAllText(fullpath);
                    var serializer = new Json.JavaScriptSerializer();
                    result = serializer.Deserialize<ParamData>(paramContent);
                }

                return result;
            }
            catch (Exception)
            {
            }
            return null;
        }

       
    }

    static public class FileHelper
    {
        /// <summary>
        /// FileShare.None makes the open fail while any other handle on the file is open. True
        /// therefore means the file could be held exclusively and is not empty; a zero-length file
        /// also gives false.
        /// </summary>
        static public bool IsFileReady(string filename) 
        {
            try
            {
                using (IO.FileStream inputStream = IO.File.Open(filename, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.None))
                {
                    return inputStream.Length > 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// All four deletes share one try. If one of them throws, the deletes after it are skipped
        /// and the error is swallowed.
        /// </summary>
        static public void RemoveFiles(string baseName, string dirDaFirmare, string dirFirmati)
        {
            try
            {
                // Pulisco cartella pdf da firmare, rimuovendo anche il file session
                IO.File.Delete(IO.Path.Combine(dirFirmati, baseName + ".pdf"));
                IO.File.Delete(IO.Path.Combine(dirFirmati, baseName + Const.statusExt));
                IO.File.Delete(IO.Path.Combine(dirDaFirmare, baseName + ".pdf"));
                IO.File.Delete(IO.Path.Combine(dirDaFirmare, baseName + Const.parExt));
            }
            catch (Exception)
            {
            }
        }
    }
}
