// Replacement for the stat server that Menu.SendStat calls, reached as the game's HTTP proxy
// (http_proxy=http://127.0.0.1:PORT): it counts each do=new and do=visit request, prints the counts,
// and answers each with the ad provider number on the first line.
// Start: dotnet run --project stubs/StatServer -- PORT PROVIDER
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class StatServer {
	public static void Main(string[] args) {
		Listen(int.Parse(args[0]), args[1], Console.Out);
		Console.WriteLine("stat server on 127.0.0.1:"+args[0]+", provider "+args[1]);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Listen(int port, string provider, TextWriter output) {
		TcpListener listener=new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		int news=0, visits=0;
		new Thread(() => {
			try {
				while (true) {
					using TcpClient client=listener.AcceptTcpClient();
					NetworkStream stream=client.GetStream();
					StreamReader reader=new StreamReader(stream);
					// GET http://host/path?do=new&type=... HTTP/1.1, then the headers
					string[] request=(reader.ReadLine() ?? "").Split(' ');
					string target=request.Length>1 ? request[1] : "";
					while (!string.IsNullOrEmpty(reader.ReadLine())) {}
					string query=target.Contains('?') ? target.Substring(target.IndexOf('?')+1) : "";
					foreach (string pair in query.Split('&')) {
						if (pair=="do=new") news++;
						if (pair=="do=visit") visits++;
					}
					output.WriteLine("stat: new "+news+", visit "+visits);
					byte[] body=Encoding.ASCII.GetBytes(provider+"\n");
					byte[] head=Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: "+body.Length+"\r\nConnection: close\r\n\r\n");
					stream.Write(head);
					stream.Write(body);
				}
			} catch (SocketException) {
				// Arrêté
			}
		}) { IsBackground=true }.Start();
		return listener;
	}
}
