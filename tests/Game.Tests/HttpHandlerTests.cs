/*
 * Exercises HttpHandler against a one-shot HttpListener on a free loopback port. A POST body must
 * arrive whole at the server. A 200 reply must reach rereceiveDataHandler byte for byte, and a 500
 * must reach exceptionHandler as a protocol error. Results pass from the handler's callbacks to
 * the test through TaskCompletionSource, with a ten-second race against Task.Delay as the timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnitySocket;
using Xunit;

public class HttpHandlerTests
{
	// Serves one request on 127.0.0.1 and hands back the body it got.
	static Task<byte[]> ServeOnce(HttpListener listener, int status, byte[] reply)
	{
		return Task.Run(() =>
		{
			// Blocks until the single request arrives. The listener serves only this one.
			HttpListenerContext context = listener.GetContext();
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
			return body.ToArray();
		});
	}

	/// <summary>
	/// Port 0 has the system pick a free port, which is released before HttpListener claims it.
	/// </summary>
	static HttpListener Listen(out string url)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener listener = new HttpListener();
		// The prefix ends in a slash, as HttpListener requires. The handler's URL drops the slash
		// and adds a query, and still matches.
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/logic/");
		listener.Start();
		url = "http://127.0.0.1:" + port + "/logic?x=1";
		return listener;
	}

	[Fact]
	public async Task PostReachesServerAndWholeReplyReachesHandler()
	{
		string url;
		using (HttpListener listener = Listen(out url))
		{
			byte[] request = { 0x03, 0xEB, 0, 0, 0, 0, 0, 0, 0, 0x2A };
			// 10000 varying bytes check that the handler hands on the whole body, not just a first
			// chunk.
			byte[] reply = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
			Task<byte[]> served = ServeOnce(listener, 200, reply);
			TaskCompletionSource<byte[]> got = new TaskCompletionSource<byte[]>();
			HttpHandler handler = new HttpHandler(url);
			// TrySet means a second callback does not throw.
			handler.rereceiveDataHandler = bytes => got.TrySetResult(bytes);
			handler.exceptionHandler = e => got.TrySetException(e);

			handler.SendMessage(request);

			// Asserting that the completion task won the race tells a timeout apart from a wrong
			// result.
			Assert.Same(got.Task, await Task.WhenAny(got.Task, Task.Delay(10000)));
			Assert.Equal(reply, await got.Task);
			Assert.Equal(request, await served);
		}
	}

	[Fact]
	public async Task ServerErrorReachesExceptionHandler()
	{
		string url;
		using (HttpListener listener = Listen(out url))
		{
			Task<byte[]> served = ServeOnce(listener, 500, new byte[] { 1, 2, 3 });
			TaskCompletionSource<WebException> failed = new TaskCompletionSource<WebException>();
			HttpHandler handler = new HttpHandler(url);
			// A data callback here fails the test, since an error reply must not be handed on as
			// data.
			handler.rereceiveDataHandler = bytes => failed.TrySetException(new Exception("reply handed on despite the error"));
			handler.exceptionHandler = e => failed.TrySetResult(e);

			handler.SendMessage(new byte[] { 0x03, 0xE9 });

			Assert.Same(failed.Task, await Task.WhenAny(failed.Task, Task.Delay(10000)));
			Assert.Equal(WebExceptionStatus.ProtocolError, (await failed.Task).Status);
			Assert.Equal(new byte[] { 0x03, 0xE9 }, await served);
		}
	}
}
