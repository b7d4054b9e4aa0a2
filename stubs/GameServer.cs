// Stand-in for the game's server (not the server): a small HTTP server on 127.0.0.1 answering the
// two calls the scripts make, changing a player's login and the top-100 list, from its own
// players file (players.txt beside it: "id;login;rating" a line). Anything else gets "ERROR".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;

public sealed class GameServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, KeyValuePair<string, int>> players = new Dictionary<string, KeyValuePair<string, int>>();

    /// <summary>The paths asked for so far.</summary>
    public readonly List<string> requests = new List<string>();

    /// <summary>"127.0.0.1:port", what Server.host points at.</summary>
    public readonly string host;

    private GameServer(int port)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "players.txt")))
        {
            string[] f = line.Split(';');
            if (f.Length == 3) players[f[0]] = new KeyValuePair<string, int>(f[1], int.Parse(f[2]));
        }
        host = "127.0.0.1:" + port;
        listener.Prefixes.Add("http://" + host + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>Starts the stand-in on the given port, or on a free one with 0.</summary>
    public static GameServer Start(int port = 0)
    {
        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        return new GameServer(port);
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, context.Request.QueryString["login"]));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private string Answer(string path, string login)
    {
        lock (players)
        {
            requests.Add(path);
            if (path.StartsWith("/v1/users/update/") && !string.IsNullOrEmpty(login))
            {
                string id = Uri.UnescapeDataString(path.Substring("/v1/users/update/".Length));
                if (players.Any(p => p.Key != id && p.Value.Key == login)) login = "ERR:001";
                else players[id] = new KeyValuePair<string, int>(login, players.TryGetValue(id, out var old) ? old.Value : 0);
                return "<response><login>" + SecurityElement.Escape(login) + "</login></response>";
            }
            if (path == "/v1/users/top-100")
            {
                StringBuilder xml = new StringBuilder("<response>");
                int i = 0;
                foreach (KeyValuePair<string, int> p in players.Values.OrderByDescending(p => p.Value).Take(100))
                {
                    xml.Append("<item_" + i + "><login>" + SecurityElement.Escape(p.Key) + "</login><rating>" + p.Value + "</rating></item_" + i + ">");
                    i++;
                }
                return xml.Append("</response>").ToString();
            }
            return "ERROR";
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
