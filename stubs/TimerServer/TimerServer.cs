// Stand-in for the game's timer server (the scripts ask it for the time to credit the lives earned
// while away): a small HTTP server on this machine that answers every GET with the current Unix time
// in seconds. Usage: TimerServer [port] (default 8765).
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class TimerServer
{
	public static int Main(string[] _args)
	{
		HttpListener listener = Start(_args.Length > 0 ? int.Parse(_args[0]) : 8765);
		Console.WriteLine("timer server on " + string.Join(" ", listener.Prefixes));
		Task.Delay(-1).Wait();
		return 0;
	}

	public static HttpListener Start(int _port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
		listener.Start();
		Task.Run(() => Serve(listener));
		return listener;
	}

	private static void Serve(HttpListener _listener)
	{
		while (_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = _listener.GetContext();
			}
			catch (HttpListenerException)
			{
				return;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			byte[] body = Encoding.ASCII.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
			context.Response.ContentType = "text/plain";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
