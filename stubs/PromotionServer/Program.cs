// Stand-in for the promotion server: serves the promotion list (files/list.xml, in the form that
// GetLink parses) and blank placeholder images on this machine. "{server}" in the list becomes
// this server's own address, so that the image addresses point back at it.
// Run: dotnet run --project stubs/PromotionServer -- PORT
using System;
using System.IO;
using System.Net;
using System.Text;

int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
string root = Path.Combine(AppContext.BaseDirectory, "files");
string address = "http://localhost:" + port + "/";
var listener = new HttpListener();
listener.Prefixes.Add(address);
listener.Start();
Console.WriteLine("Promotion server: " + address + "list.xml");
while (true)
{
	HttpListenerContext context = listener.GetContext();
	string name = Path.GetFileName(context.Request.Url.AbsolutePath);
	string path = Path.Combine(root, name);
	if (name.Length == 0 || !File.Exists(path))
	{
		context.Response.StatusCode = 404;
		context.Response.Close();
		continue;
	}
	bool list = name.EndsWith(".xml");
	byte[] body = list ? Encoding.UTF8.GetBytes(File.ReadAllText(path).Replace("{server}", address.TrimEnd('/'))) : File.ReadAllBytes(path);
	context.Response.ContentType = list ? "text/xml" : "image/png";
	context.Response.OutputStream.Write(body);
	context.Response.Close();
	Console.WriteLine("served " + name);
}
