// Stand-in for the game's online server (not rebuilt): a small HTTP program on 127.0.0.1 that keeps
// players and their scores, seeded from players.json or kept in FILE, and answers the calls of
// ApiClass_ with JSON: check, register, record, online, leaderboard, opponent and result.
// Start: dotnet run --project stubs/GameServer -- PORT [FILE]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

public class GameServer
{
    class Player
    {
        public string nick;
        public int score;
        public DateTime lastSeen;
    }

    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    readonly HttpListener listener = new HttpListener();
    readonly Random random = new Random();
    string playersFile;

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        Start(port, Path.Combine(AppContext.BaseDirectory, "players.json"), args.Length > 1 ? args[1] : null);
        Console.WriteLine("game server on http://127.0.0.1:" + port + "/");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    /// <summary>Starts from playersFile when it exists, else from the seed dataFile; registers and
    /// results are written back to playersFile.</summary>
    public static GameServer Start(int port, string dataFile, string playersFile = null)
    {
        GameServer s = new GameServer { playersFile = playersFile };
        if (playersFile != null && File.Exists(playersFile)) dataFile = playersFile;
        foreach (JsonElement p in JsonDocument.Parse(File.ReadAllText(dataFile)).RootElement.EnumerateArray())
        {
            string nick = p.GetProperty("nick").GetString();
            s.players[nick] = new Player { nick = nick, score = p.GetProperty("score").GetInt32(), lastSeen = DateTime.UtcNow.AddMinutes(-p.GetProperty("minutesAgo").GetInt32()) };
        }
        s.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        s.listener.Start();
        s.listener.BeginGetContext(s.Serve, null);
        return s;
    }

    public void Stop() { listener.Close(); }

    void Save()
    {
        if (playersFile != null) File.WriteAllText(playersFile, JsonSerializer.Serialize(players.Values.Select(p => new { nick = p.nick, score = p.score, minutesAgo = (int)(DateTime.UtcNow - p.lastSeen).TotalMinutes })));
    }

    void Serve(IAsyncResult ar)
    {
        HttpListenerContext ctx;
        try { ctx = listener.EndGetContext(ar); listener.BeginGetContext(Serve, null); }
        catch (Exception) { return; }
        object reply;
        lock (players) reply = Answer(ctx.Request.Url.AbsolutePath.Trim('/'), ctx.Request.QueryString);
        byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply ?? new { status = "0", error = "unknown call" }));
        ctx.Response.StatusCode = reply == null ? 404 : 200;
        ctx.Response.ContentType = "application/json";
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }

    static object Row(Player p) { return new { nick = p.nick, score = p.score }; }

    object Answer(string call, NameValueCollection q)
    {
        string nick = q["nick"] ?? string.Empty;
        players.TryGetValue(nick, out Player me);
        if (me != null) me.lastSeen = DateTime.UtcNow;
        switch (call)
        {
            case "check":
                return new { status = "1", score = me?.score ?? 0 };
            case "register":
                if (nick == string.Empty || me != null) return new { status = "0", error = "nickname taken" };
                players[nick] = me = new Player { nick = nick, score = 1000, lastSeen = DateTime.UtcNow };
                Save();
                return new { status = "1", nick = nick, score = me.score };
            case "record":
                return me == null ? new { status = "0", error = "no such player" } : (object)new { status = "1", nick = nick, score = me.score };
            case "online":
                return new { status = "1", count = players.Values.Count(p => p.lastSeen > DateTime.UtcNow.AddHours(-1)) };
            case "leaderboard":
                return new { status = "1", players = players.Values.OrderByDescending(p => p.score).Select(Row).ToArray() };
            case "opponent":
                Player[] others = players.Values.Where(p => p != me).OrderBy(p => p.nick).ToArray();
                if (me == null || others.Length == 0) return new { status = "0", error = "no opponent" };
                return new { status = "1", players = others.Select(Row).ToArray(), selected = random.Next(others.Length), side = random.Next(2) };
            case "result":
                if (me == null || !players.TryGetValue(q["opponent"] ?? string.Empty, out Player opponent)) return new { status = "0", error = "no such match" };
                int change = q["won"] == "1" ? 25 : -25;
                me.score += change;
                opponent.score -= change;
                Save();
                return new { status = "1", score = me.score, opponentScore = opponent.score };
        }
        return null;
    }
}
