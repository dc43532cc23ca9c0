/*
 * Builds a test page with a collapsible tree of storage items: root, themes, associates and
 * content. InitPage sets the anchor point, and Index then builds the page objects once; Close
 * hides them, and a later Index restores them instead of rebuilding. Each tree entry is a link
 * naming PageTestFS.FS with its own AC node. FS expands or collapses that node through AC.PostG3
 * queries, then OutC redraws the whole tree from Croot. Content nodes instead ask for a temp copy
 * of the file and open it in an online viewer.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Collections.Generic;
using System.Linq; // for LINQ Any, etc...
using UnityEngine;
using static TORRORIO;

public class PageTestFS
{
    static string key = "PageTestFS";
    /// <summary>
    /// A separate key for tree objects lets OutC destroy and rebuild only the tree, leaving the
    /// panel, title and link created under key alone.
    /// </summary>
    static string key_fs = key+"fs";

    /// <summary>
    /// delta is both the row height and the indent per tree level; shift offsets each label from
    /// its icon.
    /// </summary>
    static float delta = 0.5f;
    static float shift = 0.3f;

    public static float _x, _y, _z;
    static Vector3 vroot;
    /// <summary>
    /// Croot is the tree's root node. Its LstC holds the themes, and expansion state lives in these
    /// nodes, so it survives every redraw.
    /// </summary>
    static AC Croot;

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
        if (stage == "Visible") return;
        // Restoring brings back the hidden objects instead of creating a second set.
        if (stage == "Closed") { Restore(); return; }
        if (stage == null)
        {
            // Panel 10x10 visible
            GO.AddPanel("panelTestFS", 10, 10,
                new Vector3(_x - 1.8f, _y - 6, _z + 0.1f), key);

            GO.Back("imageBackTestFS", "PageLab",
                new Vector3(_x - 1.5f, _y + 2.9f, _z), key);

            // label
            GO.AddText("textTestFS", "Testing FS-repository\nТестування FS-сховища.", GO.ColorBlue, 16,
                new Vector3(_x - 1.0f, _y + 3f, _z),
                key);

            string http = "https://portal.example/TestFS";
            // "______________________"
            string underline = "______________________";
            GO.AddTextUnderlineLink("textHttpTestFS", http, underline, GO.ColorBlue, 14,
                    new Vector3(_x - 1.5f, _y + 2.2f, _z),
                    null, key);

            string tRoot = "NISOOsite";
            vroot = new Vector3(_x - 1.5f, _y + 1.4f, _z);
            // t selects the FS branch; "Root" makes the first click list themes.
            Croot = new AC() { text = tRoot, t = "Root" };
            GO.AddImageTextUnderlineLink("textRoot", "documents.png", tRoot, null, GO.ColorBlue, 14, 0.5f, 0.5f,
                    vroot, new Vector3(vroot.x + shift, vroot.y + shift / 2, _z),
                    "PageTestFS.FS", Croot, key_fs);

            stage = "Visible";
        }
    }

    public static void Close()
    {
        if (stage == "Visible")
        {
            GO.CloseGObyKey(key + "*");
            stage = "Closed";
        }
    }

    private static void Restore()
    {
        GO.RestoreGObyKey(key + "*");
        stage = "Visible";
    }

    public static void FS(AC Cpar)
    {
        // Each branch toggles: a node that already has children gets them cleared (collapse),
        // otherwise they are queried and added (expand). Each sorted result is assigned to Cpar.C,
        // and OutC later reads the nodes from LstC.
        if (Cpar.t == null) return;
        else if (Cpar.t == "Root")
        {
            if (Cpar.LstC.Count > 0) Cpar.LstC.Clear();
            else
            {
                AC Cque = new AC() { text = Cpar.text, t = "GetLstThemeFS" };
                AC Cres = AC.PostG3(Cque);
                foreach (AC c in Cres.SortLstC().LstC)
                    Cpar.C = new AC() { text = Cpar.text, t = "Theme", n = c.text };
            }
        }
        else if (Cpar.t == "Theme")
        {
            if (Cpar.LstC.Count > 0) Cpar.LstC.Clear();
            else
            {
                AC Cque = new AC() { text = Cpar.text, t = "LstAssociateFS", n = Cpar.n };
                AC Cres = AC.PostG3(Cque);
                foreach (AC c in Cres.SortLstC().LstC)
                    Cpar.C = new AC() { text= Cpar.text, t="Associate", n=Cpar.n, k=c.text, l=c.text };
            }
        }
        else if (Cpar.t == "Associate")
        {
            if (Cpar.LstC.Count > 0) Cpar.LstC.Clear();
            else
            {
                // The query carries l, the path accumulated so far. Results with an LstL become
                // Content leaves; the rest become deeper Associate nodes whose l joins the
                // parent's l and the result text, e.g. "ab" and "cd" give "abcd".
                AC Cque = new AC() { text = Cpar.text, t = "LstAssociateFS", n = Cpar.n, l = Cpar.l };
                AC Cres = AC.PostG3(Cque);
                foreach (AC c in Cres.SortLstC().LstC)
                {
                    if (c.LstL.Count > 0)
                        Cpar.C = new AC() { text =Cpar.text, t = "Content", n = Cpar.n, l = c.text, LstL=c.LstL };
                    else Cpar.C = new AC() { text = Cpar.text, t = "Associate", n = Cpar.n, k = c.text,
                        l= Cpar.l==null ? c.text : Cpar.l+c.text };
                }
            }
        }
        else if (Cpar.t == "Content")
        {
            string ls = null;
            // Ids are joined with ';', e.g. ids 5 and 7 give "5;7". Only the first id, "5", is
            // sent below.
            foreach(long i in Utl_LstLtoLstId(Cpar.LstL)) ls += i.ToString() + ";";
            if (ls != null) ls = ls.TrimEnd(new char[] { ';' });
            string fl = Cpar.l;
            // If AC.ToBA gives a different count than the name's character count, the name is
            // replaced by a generated key plus the original extension.
            if(fl.Length != AC.ToBA(fl).Length)
                fl = AC.GetKey() + new FileInfo(Cpar.l).Extension; 
            AC Cque1 = new AC() { text = Cpar.text, t = "ToTempFS",
                n = ls.Split(';')[0], l = fl };
            AC.PostG3(Cque1);
            // The viewer URL uses the same fl sent in ToTempFS, so both refer to the same temp
            // file.
            Application.OpenURL("https://docs.google.com/viewer?url=https://portal.example/temp/"+fl);
        }
        // Every branch except a null t ends in a full redraw, the Content branch included.
        OutC();
    }

    private static void OutC()
    {
        // The root link is recreated with the same Croot object, so whatever was expanded stays
        // expanded.
        GO.DestroyGObyKey(key_fs);
        GO.AddImageTextUnderlineLink("textRoot", "documents.png", Croot.text, null, GO.ColorBlue, 14, 0.5f, 0.5f,
            vroot, new Vector3(vroot.x + shift, vroot.y + shift / 2, _z),
            "PageTestFS.FS", Croot, key_fs);
        if(Croot.LstC.Count>0)
        {
            // Themes sit one delta right of and below the root. Each row drops y by delta, e.g.
            // vroot.y 1.4 puts the first theme at 0.9 and the next row at 0.4.
            float x=vroot.x+delta, y=vroot.y-delta;
            int i1 = 1;
            foreach(AC th in Croot.LstC)
            {
                GO.AddImageTextUnderlineLink("textTheme"+i1.ToString(), "folder.png", th.n, null, GO.ColorBlue, 14, 0.5f, 0.5f,
                    new Vector3(x,y,_z), new Vector3(x + shift, y + shift / 2, _z),
                    "PageTestFS.FS", th, key_fs);
                y -= delta;
                i1++;
                if(th.LstC.Count>0)
                {
                    float x1 = x + delta;
                    int i2 = 1;
                    foreach (AC assocFS1 in th.LstC)
                    {
                        GO.AddImageTextUnderlineLink("textAssociate" + i1.ToString()+i2.ToString(), "fonts.png", assocFS1.l, null, GO.ColorBlue, 14, 0.5f, 0.5f,
                            new Vector3(x1, y, _z), new Vector3(x1 + shift, y + shift / 2, _z),
                            "PageTestFS.FS", assocFS1, key_fs);
                        y -= delta;
                        i2++;
                        OutCassociate(assocFS1, x1, ref y, i1.ToString()+i2.ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws a node's children one delta further right, recursing into Associate children. y is
    /// passed by ref, so rows keep descending through every depth without overlapping. Associate
    /// rows show k, and content rows show l.
    /// </summary>
    private static void OutCassociate(AC CLstAssociate, float x, ref float y, string c)
    {
        if (CLstAssociate.LstC.Count > 0)
        {
            float x1 = x + delta;
            int i1 = 1;
            foreach (AC assocFS2 in CLstAssociate.LstC)
            {
                if(assocFS2.t=="Associate") {
                    GO.AddImageTextUnderlineLink("textAssociate" + c+i1.ToString(), "fonts.png", assocFS2.k, null, GO.ColorBlue, 14, 0.5f, 0.5f,
                        new Vector3(x1, y, _z), new Vector3(x1 + shift, y + shift / 2, _z),
                        "PageTestFS.FS", assocFS2, key_fs);
                    y -= delta;
                    i1++;
                    OutCassociate(assocFS2, x1, ref y, c + i1.ToString());
                }
                else
                {
                    GO.AddImageTextUnderlineLink("textContent" + c + i1.ToString(), "memo.png", assocFS2.l, null, GO.ColorBlue, 14, 0.5f, 0.5f,
                        new Vector3(x1, y, _z), new Vector3(x1 + shift, y + shift / 2, _z),
                        "PageTestFS.FS", assocFS2, key_fs);
                    y -= delta;
                    i1++;
                }
            }
        }
    }

    // Utilites (утиліти)
    // if as utilite, then the name with "Utl_" (якщо як утиліта, то з ім'ям, що починається з "Utl_")
    static List<long> Utl_LtoLstId(AC.AL L)
    {
        List<long> LstId = new List<long>();
        // Whichever unsigned list type L.l holds is widened to long; any other type yields an
        // empty list.
        if (L.l is List<Byte>)
            foreach (Byte i in L.l as List<Byte>) LstId.Add(i);
        else if (L.l is List<UInt16>)
            foreach (UInt16 i in L.l as List<UInt16>) LstId.Add(i);
        else if (L.l is List<UInt32>)
            foreach (UInt32 i in L.l as List<UInt32>) LstId.Add(i);
        else if (L.l is List<UInt64>)
            foreach (UInt64 i in L.l as List<UInt64>) LstId.Add((long)i);
        return LstId;
    }

    static List<long> Utl_LstLtoLstId(List<AC.AL> LstL)
    {
        List<long> LstId = new List<long>();
        // Ids from all AL entries are concatenated in list order.
        foreach(AC.AL l in LstL) LstId.AddRange(Utl_LtoLstId(l));
        return LstId;
    }

}
