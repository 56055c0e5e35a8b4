// Stand-in for the game's ranking server. It takes the game's POSTed form (UserName, UserNameOld and the
// binary frame "uploadfile"), keeps records (name, kind, time in ms, date-time) in memory, best time first,
// and answers each command from them. Kinds: 1 = 2x2x2, 2 = 3x3x3, 3 = 4x4x4.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class RankingServer
{
    private class Record
    {
        public string Name;
        public int Kind;
        public int Ms;
        public DateTime Date;
    }

    private readonly List<Record> records = new List<Record>();
    private readonly HashSet<string> players = new HashSet<string>();

    public const string UnreadableFrame = "-100";
    public const string UnknownKind = "-103";
    public const string DuplicateName = "-7";

    /// <summary>Starts the server on the address (port 0 picks a free one) and returns it running.</summary>
    public static WebApplication Start(string url)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        WebApplication app = builder.Build();
        app.Urls.Add(url);
        RankingServer server = new RankingServer();
        app.MapPost("/{**path}", (Func<HttpRequest, Task<string>>)server.Handle);
        app.Start();
        return app;
    }

    public static void Main(string[] args)
    {
        WebApplication app = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");
        Console.WriteLine("Ranking server stand-in at " + app.Urls.First());
        app.WaitForShutdown();
    }

    private async Task<string> Handle(HttpRequest request)
    {
        IFormCollection form = await request.ReadFormAsync();
        IFormFile file = form.Files["uploadfile"];
        if (file == null) return UnreadableFrame;
        byte[] frame;
        using (MemoryStream ms = new MemoryStream())
        {
            await file.CopyToAsync(ms);
            frame = ms.ToArray();
        }
        lock (records)
        {
            return Answer(form["UserName"].ToString(), form["UserNameOld"].ToString(), frame);
        }
    }

    private string Answer(string userName, string userNameOld, byte[] frame)
    {
        if (frame.Length < 8) return UnreadableFrame;
        string command = Encoding.ASCII.GetString(frame, 0, 4);
        switch (command)
        {
            case "GTR?":
            case "GTD?":
            case "GTM?":
            case "GTP?":
                if (frame[4] < 1 || frame[4] > 3) return UnknownKind;
                return List(command, frame[4], (frame[6] << 8) | frame[7], userName);
        }
        if (frame.Length < 12) return UnreadableFrame;
        int kind = frame[6];
        int time = (frame[8] << 24) | (frame[9] << 16) | (frame[10] << 8) | frame[11];
        if (kind < 1 || kind > 3) return UnknownKind;
        if (command == "GTO?")
        {
            DateTime now = DateTime.Now;
            IEnumerable<Record> all = records.Where(r => r.Kind == kind);
            IEnumerable<Record> own = all.Where(r => r.Name == userName);
            return RankOf(all, time) + ";" + RankOf(all.Where(r => r.Date.Date == now.Date), time) + ";"
                + RankOf(all.Where(r => r.Date.Year == now.Year && r.Date.Month == now.Month), time) + ";"
                + (own.Any() ? RankOf(own, time) : 0);
        }
        if (frame.Length < 18 || (short)(Int16At(frame, 12) + Int16At(frame, 14)) != Int16At(frame, 16)) return UnreadableFrame;
        switch (command)
        {
            case "STS?":
                break;
            case "STA?":
                if (players.Contains(userName)) return DuplicateName;
                break;
            case "STR?":
            case "STN?":
                if (userName != userNameOld && players.Contains(userName)) return DuplicateName;
                players.Remove(userNameOld);
                foreach (Record r in records.Where(r => r.Name == userNameOld)) r.Name = userName;
                break;
            default:
                return UnreadableFrame;
        }
        players.Add(userName);
        if (command != "STN?")
        {
            records.Add(new Record { Name = userName, Kind = kind, Ms = time, Date = DateTime.Now });
        }
        return "0";
    }

    private static int RankOf(IEnumerable<Record> list, int time)
    {
        return list.Count(r => r.Ms < time) + 1;
    }

    private static short Int16At(byte[] frame, int index)
    {
        return (short)((frame[index] << 8) | frame[index + 1]);
    }

    private string List(string command, int kind, int first, string userName)
    {
        DateTime now = DateTime.Now;
        IEnumerable<Record> list = records.Where(r => r.Kind == kind);
        switch (command)
        {
            case "GTD?": list = list.Where(r => r.Date.Date == now.Date); break;
            case "GTM?": list = list.Where(r => r.Date.Year == now.Year && r.Date.Month == now.Month); break;
            case "GTP?": list = list.Where(r => r.Name == userName); break;
        }
        return string.Join(";", list.OrderBy(r => r.Ms).ThenBy(r => r.Date)
            .Select((r, i) => (i + 1) + "," + r.Ms + "," + Convert.ToBase64String(Encoding.UTF8.GetBytes(r.Name)) + ","
                              + r.Date.ToString("yyyy-MM-dd HH:mm:ss") + "," + r.Kind)
            .Skip(Math.Max(first, 1) - 1));
    }
}
