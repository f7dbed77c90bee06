/*
 * Checks whether a URL answers a request without an error.
 */
using System;
using System.Net;

namespace Ralsario.Helpers
{
    static public class UrlHelper
    {
        static public bool isURLExist(string url, string method = null)
        {

            // Any failure, including an HTTP error status that WebRequest reports as an exception,
            // returns false. A custom method such as HEAD is sent with an empty body.
            if (string.IsNullOrWhiteSpace(url))
                return false;

            WebResponse response = null;
            try
            {
                WebRequest req = WebRequest.Create(url); 
                if (!string.IsNullOrEmpty(method))
                {
                    req.Method = method;
                    req.ContentLength = 0;
                }
                response = req.GetResponse();
                response.Close();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }


    }
}
