/*
 * Posts a byte array to one fixed URL without blocking the caller. SendMessage builds a fresh POST
 * request. SendAs then writes the body once the request stream is ready and starts fetching the
 * response, which goes to RereceiveAs with the request. Network failures reach exceptionHandler
 * when one is set.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UnitySocket
{
    public partial class HttpHandler
    {
        public delegate void RereceiveDataHandler(byte[] bytes);
        public delegate void ExceptionHandler(WebException e);

        private HttpWebRequest webRequest;
        private string url;
        public RereceiveDataHandler rereceiveDataHandler;
        public ExceptionHandler exceptionHandler;

        public HttpHandler(string url)
        {
            this.url = url;
        }

        private void HttpConnect()
        {
            webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            webRequest.Timeout = 10000;
        }

        public void SendMessage(byte[] bytes)
        {
            HttpConnect();
            // ContentLength must be set before the request stream is requested, and it matches the
            // full body that SendAs writes.
            webRequest.ContentLength = bytes.Length;

            // The request travels with the callback, so SendAs writes to the request it started
            // even if a later SendMessage replaces the webRequest field.
            object[] state = { webRequest, bytes };
            try
            {
                webRequest.BeginGetRequestStream(new AsyncCallback(SendAs), state);
            }
            catch (WebException e)
            {
                if (exceptionHandler != null)
                {
                    exceptionHandler(e);
                }
                HttpConnect();
            }
        }


        private void SendAs(IAsyncResult asyncResult)
        {
            // Runs as an async callback on a thread-pool thread, so exceptionHandler may be called
            // away from Unity's main thread.
            try
            {
                object[] state = (object[])asyncResult.AsyncState;
                byte[] data = (byte[])state[1];
                HttpWebRequest web = (HttpWebRequest)state[0];

                Stream stream = web.EndGetRequestStream(asyncResult);

                stream.Write(data, 0, data.Length);
                stream.Close();

                web.BeginGetResponse(new AsyncCallback(RereceiveAs), web);
            }
            catch (WebException e)
            {
                if (exceptionHandler != null)
                {
                    exceptionHandler(e);
                }
            }
        }

        private void RereceiveAs(IAsyncResult asyncResult)
        {
            // Also a thread-pool callback: reads the whole reply body and hands its bytes on.
            try
            {
                HttpWebRequest web = (HttpWebRequest)asyncResult.AsyncState;
                WebResponse response = web.EndGetResponse(asyncResult);
                Stream stream = response.GetResponseStream();
                MemoryStream body = new MemoryStream();
                byte[] buffer = new byte[4096];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    body.Write(buffer, 0, count);
                }
                stream.Close();
                response.Close();

                if (rereceiveDataHandler != null)
                {
                    rereceiveDataHandler(body.ToArray());
                }
            }
            catch (WebException e)
            {
                if (exceptionHandler != null)
                {
                    exceptionHandler(e);
                }
            }
        }

    }
}
