// Stand-in for the analytics collect server: a small program on 127.0.0.1 that takes each HTTP request
// sent to it as a proxy, prints one line a hit (its hit type and decoded fields) and answers 200.
// Run it, then start the example with http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class Collector
{
	public static void Main(string[] args)
	{
		var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 8099);
		listener.Start();
		Console.WriteLine("collecting on " + listener.LocalEndpoint);
		Serve(listener, Console.WriteLine);
	}

	/// <summary>
	/// Answers requests one at a time, telling each hit to the caller.
	/// </summary>
	public static void Serve(TcpListener listener, Action<string> hit)
	{
		while (true)
		{
			using TcpClient client = listener.AcceptTcpClient();
			NetworkStream stream = client.GetStream();
			var reader = new StreamReader(stream, Encoding.ASCII);
			int length = 0;
			for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
			var body = new char[length];
			for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
			hit(Describe(new string(body)));
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
			stream.Write(answer, 0, answer.Length);
		}
	}

	/// <summary>
	/// "t=event&amp;ea=SessionStart" gives "event: ea=SessionStart".
	/// </summary>
	static string Describe(string form)
	{
		var fields = form.Split('&').Select(p => p.Split('=')).Where(p => p.Length == 2).Select(p => (Key: p[0], Value: WebUtility.UrlDecode(p[1]))).ToList();
		return fields.FirstOrDefault(f => f.Key == "t").Value + ": " + string.Join(" ", fields.Where(f => f.Key != "t").Select(f => f.Key + "=" + f.Value));
	}
}
