/*
 * Posts a byte array to one fixed URL without blocking the caller. SendMessage queues it, and each is
 * posted as a fresh POST request once the one before has its reply or failed. SendAs then writes
 * the body once the request stream is ready and starts fetching the response, which goes to
 * RereceiveAs with the request. Network failures reach exceptionHandler
 * when one is set.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;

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
        // Bodies sent and not yet answered, the one in flight first: the next is posted only after the
        // reply or failure of the one before, so the server gets them in the order the game sends them.
        private readonly Queue<byte[]> pending = new Queue<byte[]>();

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
            lock (pending)
            {
                pending.Enqueue(bytes);
                if (pending.Count > 1)
                {
                    return;
                }
            }
            Post(bytes);
        }

        private void PostNext()
        {
            byte[] next = null;
            lock (pending)
            {
                pending.Dequeue();
                if (pending.Count > 0)
                {
                    next = pending.Peek();
                }
            }
            if (next != null)
            {
                Post(next);
            }
        }

        private void Post(byte[] bytes)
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
                PostNext();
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
                PostNext();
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
            PostNext();
        }

    }
}
