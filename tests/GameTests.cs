using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TORRORIO;

public class GameTests
{
    public GameTests() { G3Stub.Use(); _ = Game.player; Game.Fast(); }

    [Fact]
    public void Start_writes_and_reads_res_rcc_and_rewrites_a_stale_one()
    {
        string pr = Path.Combine(Game.data, "res.rcc");
        Assert.Equal(Res.rcc, File.ReadAllBytes(pr));
        Assert.Equal("1.6", AC.ToStr(TAC.SearchContent("Ver", "Ver", GO.rcc)));
        Assert.Contains(Game.log, s => s.StartsWith("Sound sel.wav"));

        File.WriteAllBytes(pr, CKB.Pack(new AC { C = new AC { text = "Ver", C = new AC { text = "Ver", b = AC.ToBA("1.5") } } }));
        Init.InitRCC();
        Assert.Equal(Res.rcc, File.ReadAllBytes(pr));
        Assert.Equal("1.6", AC.ToStr(TAC.SearchContent("Ver", "Ver", GO.rcc)));
    }

    [Fact]
    public void Arrows_move_the_camera_and_stop_at_its_limits()
    {
        Game.Home();
        Vector3 from = Game.Camera();
        Game.player.Run("press pikoUp");
        Game.Frames(3);
        Assert.True(Game.Camera().y > from.y);
        Assert.True(GO.IsColorClick(Game.Colour("pikoUp")));
        Game.Frames(60);
        Assert.InRange(Game.Camera().y, 9.5f, 10f);
        Game.player.Run("release pikoUp");
        Assert.True(GO.IsColorDarkCyan(Game.Colour("pikoUp")));

        Game.player.Run("press pikoLeft");
        Game.Frames(60);
        Assert.InRange(Game.Camera().x, -12f, -11.5f);
        Game.player.Run("release pikoLeft");
        float x = Game.Camera().x;
        Game.Frames(3);
        Assert.Equal(x, Game.Camera().x);

        Game.player.Run("press pikoD");
        Game.Frames(40);
        Assert.InRange(Game.Camera().z, -20f, -19.5f);
        Assert.True(GO.IsColorDarkCyan(Game.Colour("pikoD")));
        Game.player.Run("release pikoD");

        Game.player.Run("press pikoI");
        Game.Frames(22);
        Game.player.Run("release pikoI");
        Assert.True(Game.Live("textTORRORIO_1"));
        Game.Frames(1);
        Game.Home();
    }

    // One page title of each row; a row's pages open as the camera reaches its zone and the others close.
    static readonly string[][] rows =
    {
        new[] { "textTORRORIO_1", "textTitleAbout", "textOffice_1" },
        new[] { "textUnity", "textLab", "textCard" },
        new[] { "textFeedback", "textCreator", "textConfig" },
        new[] { "textJoinProducts", "textProducts", "textCloud2Products" },
        new[] { "textInformationPlatform0", "textTestNN", "textNeuroCloudProducts0" },
        new[] { "textTestFS", "textDic", "textTestJoin" },
    };

    static void OnlyRow(int r)
    {
        for (int i = 0; i < rows.Length; i++)
            foreach (string title in rows[i]) Assert.True(Game.Live(title) == (i == r), title + (i == r ? " closed" : " open") + " in row " + r);
    }

    [Fact]
    public void Each_row_of_pages_opens_in_its_zone_and_the_others_close()
    {
        Game.Home();
        OnlyRow(0);
        Game.Fly("textUnityHome", "PageUnity"); OnlyRow(1);
        Game.Fly("textCreatorLab", "PageCreator"); OnlyRow(2);
        Game.Fly("textJoinCreator", "PageJoinProducts"); OnlyRow(3);
        Game.Fly("textNeuroCloudProductsProducts", "PageNeuroCloudProducts"); OnlyRow(4);
        Game.Fly("imageBackTestNN", "PageLab"); OnlyRow(1);
        Game.Fly("textDicLab", "PageDic"); OnlyRow(5);
        Game.Home();
        OnlyRow(0);
    }

    [Fact]
    public void A_page_link_flies_to_each_page()
    {
        Game.Home();
        (string link, string page)[] chain =
        {
            ("textTORRORIO_1", "PageAbout"), ("textOfficeHome", "PageOffice"), ("imageBackOffice", "PageHome"),
            ("textFeedbackHome", "PageFeedback"), ("text2Creator", "PageUnity"), ("textCreatorLab", "PageCreator"),
            ("textCloud2Creator", "PageCloud2Products"), ("textInformationPlatformProductsProducts", "PageInformationPlatform"),
            ("imageBackInformationPlatform", "PageProducts"), ("textJoinProductsProducts", "PageJoinProducts"),
            ("textNeuroCloudProductsProducts", "PageNeuroCloudProducts"), ("imageBackTestNN", "PageLab"),
            ("textTestNNLab", "PageTestNN"), ("imageBackTestNN", "PageLab"), ("textTestJoinLab", "PageTestJoin"),
            ("imageBackTestJoin", "PageLab"), ("textDicLab", "PageDic"), ("imageBackDic", "PageLab"),
            ("textTestFSLab", "PageTestFS"), ("imageBackTestFS", "PageLab"), ("imageBackLab", "PageHome"),
            ("textCardHome", "PageCard"), ("imageBackCard", "PageHome"), ("textConfigHome", "PageConfig"),
            ("imageBackConfig", "PageHome"), ("textProductsHome", "PageProducts"), ("imageBackProducts", "PageHome"),
        };
        foreach (var (link, page) in chain) Game.Fly(link, page);
    }

    [Fact]
    public void A_web_link_opens_its_address_and_Exit_quits()
    {
        Game.Home();
        Game.Tap("textHttpHome");
        Assert.Equal("OpenURL https://portal.example", Game.log.Last());
        Assert.Null(Init.Cgoto.text);
        Game.Fly("textTORRORIO_1", "PageAbout");
        Game.Tap("textHttpAbout");
        Assert.Equal("OpenURL https://portal.example/About", Game.log.Last());
        Game.Tap("textExitHome");
        Assert.Equal("Quit", Game.log.Last());
        Assert.True(Game.player.quit);
        Game.player.quit = false;
    }

    static void CallInit(string method)
    {
        typeof(Init).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(GameObject.Find("Init").GetComponent<Init>(), null);
    }

    [Fact]
    public void Off_Android_the_mouse_clicks_and_the_cursor_is_set()
    {
        Game.Home();
        Application.platform = RuntimePlatform.WindowsPlayer;
        try
        {
            CallInit("Awake");
            CallInit("SetCursor");
            Assert.NotNull(Cursor.texture);
            Physics.pointed = "textHttpHome";
            Input.mouseButtonDown = true;
            Game.Frames(1);
            Input.mouseButtonDown = false;
            Input.mouseButtonUp = true;
            Game.Frames(1);
            Input.mouseButtonUp = false;
            Assert.Equal("OpenURL https://portal.example", Game.log.Last());
        }
        finally
        {
            Application.platform = RuntimePlatform.Android;
            CallInit("Awake");
        }
    }

    [Fact]
    public void Config_changes_and_shows_the_deltas()
    {
        Game.Home();
        Game.Fly("textConfigHome", "PageConfig");
        Game.Tap("textDeltaTouchInc");
        Game.Tap("textDeltaTouchInc");
        Game.Tap("textDeltaTouchDec");
        Assert.Equal(10.5f, Init.deltaTouch);
        Assert.Equal("10.50", Game.Text("textDeltaTouchVal"));
        Game.Tap("textDeltaTouchSet");
        Assert.Equal(10f, Init.deltaTouch);

        Game.Tap("textDeltaClickInc");
        Assert.Equal(10, Init.deltaClick);
        Assert.Equal("10", Game.Text("textDeltaClickVal"));
        Init.deltaClick = 0;

        Game.Tap("textDeltaMoveDec");
        Assert.Equal(0.49f, Init.deltaMove, 4);
        Assert.Equal("0.490", Game.Text("textDeltaMoveVal"));
        Game.Tap("textDeltaMoveSet");
        Assert.Equal(0.05f, Init.deltaMove);
        Assert.Equal("0.050", Game.Text("textDeltaMoveVal"));
        Game.Fast();

        // The shown values are kept in the page's records: a closed and restored page shows them.
        Game.Fly("imageBackConfig", "PageHome");
        Game.Fly("textConfigHome", "PageConfig");
        Assert.Equal("0.050", Game.Text("textDeltaMoveVal"));
        Game.Fly("imageBackConfig", "PageHome");
    }
}
