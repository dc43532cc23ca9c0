using System;
using System.Net.Http;

public partial class TORRORIO
{
    public partial class AC
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// The studio's server: the address in the environment variable TORRORIO_G3, else the
        /// studio's own.
        /// </summary>
        private static string G3
        {
            get { return Environment.GetEnvironmentVariable("TORRORIO_G3") ?? "https://studio.example/G3"; }
        }

        /// <summary>
        /// Sends que packed by CKB to the studio's server and returns the AC packed in its answer.
        /// A failed call throws with the reason.
        /// </summary>
        public static AC PostG3(AC que)
        {
            byte[] ret;
            try
            {
                var content = new ByteArrayContent(CKB.Pack(que));
                HttpResponseMessage res = http.PostAsync(G3, content).GetAwaiter().GetResult();
                res.EnsureSuccessStatusCode();
                ret = res.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                throw new Exception("Error PostG3 " + que.t + ": " + e.Message);
            }
            using (CKB ckb = new CKB(ret)) return ckb.GetAC(2);
        }
    }

    /// <summary>
    /// Dictionary lookup on the server: the answer's LstC are the result lines, in text.
    /// </summary>
    public static AC SearchDicGtk(string dic, string word)
    {
        return AC.PostG3(new AC { t = "SearchDic", text = dic, n = word });
    }

    public static string Feedback(string text)
    {
        return AC.PostG3(new AC { t = "Feedback", b = AC.ToBA(text) }).text;
    }

    public static string SendMail(string from, string text)
    {
        return AC.PostG3(new AC { t = "SendMail", text = from, b = AC.ToBA(text) }).text;
    }

    public static byte[] GetImageGtk(string name)
    {
        return AC.PostG3(new AC { t = "GetImage", text = name }).b;
    }
}
