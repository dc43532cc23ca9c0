using System;
using System.Net.Sockets;
using System.Linq; // for LINQ Any, etc...
using UnityEngine;
using static TORRORIO;

/// <summary>
/// Static page with only a title, link and back button; like PageTestFS it keeps its state in
/// static fields.
/// </summary>
public class PageTestJoin
{
    static string key = "PageTestJoin";
    
    public static float _x, _y, _z;

    public static void InitPage(float x, float y, float z)
    {
        _x = x; _y = y; _z = z;
    }

    static string stage = null;
    /// <summary>Meaning of stage (значення стадій):
    /// null: no stage 
    /// "Visible": visible 
    /// "Closed": closed, but not deleted (скрита, але не знищена)
    /// </summary>
    public static void Index()
    {
        // Index is idempotent: a visible page is left alone and a closed one is restored rather
        // than rebuilt.
        if (stage == "Visible") return;
        if (stage == "Closed") { Restore(); return; }
        if (stage == null)
        {
            // Panel 10x10 visible
            GO.AddPanel("panelTestJoin", 10, 10,
                new Vector3(_x - 1.8f, _y - 6, _z + 0.1f), key);

            GO.Back("imageBackTestJoin", "PageLab",
                new Vector3(_x - 1.5f, _y + 2.9f, _z), key);

            // label
            GO.AddText("textTestJoin", "JoinSELVIDEX7 testing\nТестування ПриєднанняNISOO7", GO.ColorBlue, 14,
            new Vector3(_x - 1.0f, _y + 2.8f, _z),
                key);

            string http = "https://portal.example/TestJoin";
            // "_______________________"
            string underline = "_______________________";
            GO.AddTextUnderlineLink("textHttpTestJoin", http, underline, GO.ColorBlue, 14,
                    new Vector3(_x - 1.0f, _y + 2.0f, _z),
                    null, key);

            // The stage is set only after all objects exist, so Close before the first Index does
            // nothing.
            stage = "Visible";
        }
    }

    /// <summary>When your self is close the window, it does not mean closing all your objects. 
    /// Others may have links to them, so it is only necessary to make them invisible.
    /// When you stagewise levels visit, problems will immediately arise with some objects being invisible. 
    /// Therefore, it is necessary, when closing the window, not to make its objects invisible, 
    /// but more precisely not destroyed*. Exactly - they may not be visible (VISIBLE=FALSE), but well exist...
    /// (Коли ваша сторінка зачиняє вікно, це не означає знищення всіх своїх об'єктів. 
    /// Інші можуть мати на них посилання і тоді вони лишаються непотрібними, даремними. 
    /// Тому слід при закритті вікна не знищувати всі її об'єкти,
    /// а лишити їх - вони просто невидимі (VISIBLE=FALSE). Тоді, ви зможете їх швидко відновити.)
    /// </summary>
    public static void Close()
    {
        if (stage == "Visible")
        {
            // The key is passed here without the "*" suffix that PageTestFS adds, so only objects
            // matched by this exact key are hidden.
            GO.CloseGObyKey(key);
            stage = "Closed";
        }
    }

    private static void Restore()
    {
        // The key used here has to stay the same as the one in Close, so the objects that were
        // hidden are the same ones shown again.
        GO.RestoreGObyKey(key);
        stage = "Visible";
    }
}
