// Stand-in for the studio's server (G3), which cannot be had here. It answers the program's
// CKB-packed queries over HTTP on a loopback address, doing the real work on the small data in
// data/ (an FS repository, a dictionary, images) and writing only into its work folder.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using static TORRORIO;

public sealed class G3Server : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly string data, work;

    /// <summary>
    /// address: http://127.0.0.1:PORT/... (any path); data: the folder with fs/, dic/, images/;
    /// work: where temp copies, feedback and mail go.
    /// </summary>
    public G3Server(string address, string data, string work)
    {
        var uri = new Uri(address);
        if (!uri.IsLoopback) throw new ArgumentException("G3 stand-in listens on loopback only: " + address);
        this.data = data;
        this.work = work;
        listener.Prefixes.Add(uri.GetLeftPart(UriPartial.Authority) + "/");
    }

    public void Start()
    {
        Directory.CreateDirectory(Path.Combine(work, "temp"));
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); } catch { return; }
            byte[] ret;
            try
            {
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                using (var ckb = new CKB(body.ToArray())) ret = CKB.Pack(Answer(ckb.GetAC(2)));
            }
            catch (Exception e)
            {
                ret = CKB.Pack(Error(e.Message));
            }
            ctx.Response.OutputStream.Write(ret, 0, ret.Length);
            ctx.Response.Close();
        }
    }

    public AC Answer(AC q)
    {
        switch (q.t)
        {
            case "GetLstThemeFS": return LstThemeFS(q.text);
            case "LstAssociateFS": return LstAssociateFS(q.text, q.n, q.l);
            case "ToTempFS": return ToTempFS(q.text, q.n, q.l);
            case "SearchDic": return SearchDic(q.text, q.n);
            case "Feedback": return Append("feedback.txt", AC.ToStr(q.b), AC.ToStr(q.b));
            case "SendMail": return Append("mail.txt", AC.ToStr(q.b), q.text + ": " + AC.ToStr(q.b));
            case "GetImage": return GetImage(q.text);
        }
        return Error("unknown query " + q.t);
    }

    private static AC Error(string why) { return new AC { text = "Error: " + why }; }

    /// <summary>A name from a query, refused where it would leave its folder.</summary>
    private static string Safe(string name)
    {
        if (string.IsNullOrEmpty(name) || name.Contains("..") || Path.IsPathRooted(name)) throw new Exception("bad name " + name);
        return name;
    }

    private string Repository(string repository)
    {
        string dir = Path.Combine(data, "fs", Safe(repository));
        if (!Directory.Exists(dir)) throw new Exception("no repository " + repository);
        return dir;
    }

    private AC LstThemeFS(string repository)
    {
        var ret = new AC { text = repository };
        foreach (string d in Directory.GetDirectories(Repository(repository)).OrderBy(x => x, StringComparer.Ordinal))
            ret.C = new AC { text = Path.GetFileName(d) };
        return ret;
    }

    /// <summary>Every file of the repository by its relative path, numbered from 1 in sorted order.</summary>
    private List<string> Files(string repository)
    {
        string root = Repository(repository);
        return Directory.GetFiles(root, "*", SearchOption.AllDirectories)
            .Select(f => Path.GetRelativePath(root, f).Replace('\\', '/'))
            .OrderBy(x => x, StringComparer.Ordinal).ToList();
    }

    private AC LstAssociateFS(string repository, string theme, string path)
    {
        string root = Repository(repository);
        string dir = Path.Combine(root, Safe(theme), path == null ? "" : Safe(path));
        if (!Directory.Exists(dir)) return Error("no association " + theme + "/" + path);
        var ret = new AC { text = repository, n = theme, l = path };
        foreach (string d in Directory.GetDirectories(dir).OrderBy(x => x, StringComparer.Ordinal))
            ret.C = new AC { text = Path.GetFileName(d) + "/" };
        List<string> files = Files(repository);
        foreach (string f in Directory.GetFiles(dir).OrderBy(x => x, StringComparer.Ordinal))
        {
            string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
            ret.C = new AC { text = Path.GetFileName(f), LstL = { new AC.AL { l = new List<uint> { (uint)files.IndexOf(rel) + 1 } } } };
        }
        return ret;
    }

    private AC ToTempFS(string repository, string id, string name)
    {
        List<string> files = Files(repository);
        if (!int.TryParse(id, out int i) || i < 1 || i > files.Count) return Error("no content " + id);
        File.Copy(Path.Combine(Repository(repository), files[i - 1]), Path.Combine(work, "temp", Safe(Path.GetFileName(name))), true);
        return new AC { text = "OK" };
    }

    private AC SearchDic(string dic, string word)
    {
        string file = Path.Combine(data, "dic", Safe(dic) + ".txt");
        if (!File.Exists(file)) return Error("no dictionary " + dic);
        var ret = new AC { text = dic, n = word };
        if (string.IsNullOrEmpty(word)) return ret;
        foreach (string line in File.ReadAllLines(file))
        {
            string[] wt = line.Split('\t');
            if (wt.Length == 2 && wt[0].StartsWith(word, StringComparison.OrdinalIgnoreCase))
                ret.C = new AC { text = wt[0] + " - " + wt[1] };
        }
        return ret;
    }

    /// <summary>Appends the record of a text to a file of the work folder; answers "OK" with the count of records.</summary>
    private AC Append(string file, string text, string record)
    {
        if (string.IsNullOrWhiteSpace(text)) return Error("empty text");
        string path = Path.Combine(work, file);
        File.AppendAllText(path, record.Replace("\n", " ") + "\n");
        return new AC { text = "OK " + File.ReadAllLines(path).Length };
    }

    private AC GetImage(string name)
    {
        string file = Path.Combine(data, "images", Safe(name));
        return File.Exists(file) ? new AC { text = name, b = File.ReadAllBytes(file) } : Error("no image " + name);
    }

    public void Dispose()
    {
        listener.Close();
    }
}
