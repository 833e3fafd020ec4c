// Stand-in for the ad server, on this machine: http_proxy points the game's ad requests here.
using System.Net;
using System.Net.Sockets;
using System.Text;

public class AdServer
{
	public string link, address;
	public byte[] image;
	readonly TcpListener listener = new(IPAddress.Loopback, 0);

	public AdServer(string link, byte[] image)
	{
		(this.link, this.image) = (link, image);
		listener.Start();
		address = "http://" + listener.LocalEndpoint;
		_ = Serve();
	}

	async Task Serve()
	{
		while (true)
		{
			using var client = await listener.AcceptTcpClientAsync();
			var reader = new StreamReader(client.GetStream());
			var request = await reader.ReadLineAsync();
			while (await reader.ReadLineAsync() != "") { }
			var body = request.Contains("givelink=1") ? Encoding.UTF8.GetBytes(link) : request.Contains("/image ") ? image
				: "ad-vg-http://ads.example/click?id=1-vg-http://ads.example/image"u8.ToArray();
			await client.GetStream().WriteAsync(Encoding.UTF8.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n").Concat(body).ToArray());
		}
	}
}
