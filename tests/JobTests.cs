using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs that type and ask the server, through Init as the player joins it.</summary>
public class JobTests
{
    public JobTests() { G3Stub.Use(); _ = Game.player; Game.Fast(); }

    static void Type(string prefix, string keys)
    {
        foreach (char c in keys) Game.Tap(prefix + (c == ' ' ? "SP" : c.ToString()));
    }

    [Fact]
    public void The_dictionary_searches_the_typed_word()
    {
        Game.Home();
        Game.Fly("textLabHome", "PageLab");
        Game.Fly("textDicLab", "PageDic");
        Game.Tap("textEnterWord");
        Assert.False(Game.Live("textEnterWord"));
        Type("image", "xy");
        Game.Tap("imageDEL");
        Type("image", "ap l");
        Game.Tap("imageBS");
        Game.Tap("imageBS");
        Type("image", "pl");
        Assert.Equal("appl", Game.Text("textWord"));
        Game.Tap("imageENTER");
        Assert.False(Game.Live("imageq"));
        Assert.Equal("appl", Game.Text("textEnterWord"));
        Assert.Equal("apple - яблоко\napply - применять\n", Game.Text("textRet"));

        Game.Tap("textEnterWord");
        Assert.Equal("appl", Game.Text("textWord"));
        Game.Tap("imageDEL");
        Game.Tap("imageENTER");
        Assert.Equal("<word>", Game.Text("textEnterWord"));
        Assert.Null(Game.Text("textRet"));
        Game.Home();
    }

    [Fact]
    public void Feedback_and_mail_are_typed_on_the_keyboard_and_sent()
    {
        Game.Home();
        Game.Fly("textFeedbackHome", "PageFeedback");
        Game.Tap("textInputFeedback");
        Assert.False(Game.Live("textInputFeedback"));
        Type("imageKeyBoard", "hi x");
        Game.Tap("imageKeyBoardBS");
        Assert.Equal("hi ", Game.Text("textKeyBoard"));
        Game.Tap("imageKeyBoardENTER");
        Assert.False(Game.Live("imageKeyBoarda"));
        Assert.False(Game.Live("textKeyBoard"));
        Assert.Equal("hi ", Game.Text("textTextFeedback"));
        Game.Tap("textSendFeedback");
        Assert.StartsWith("OK", Game.Text("textRetSendFeedback"));
        Assert.EndsWith("hi \n", File.ReadAllText(Path.Combine(G3Stub.Work, "feedback.txt")));
        Assert.False(Game.Live("textSendFeedback"));
        Assert.True(Game.Live("textInputFeedback"));

        // ESC brings the untouched form back.
        Game.Tap("textInputFeedback");
        Type("imageKeyBoard", "z");
        Game.Tap("imageKeyBoardESC");
        Assert.False(Game.Live("imageKeyBoardz"));
        Assert.False(Game.Live("textTextFeedback"));
        Assert.True(Game.Live("textInputFeedback") && Game.Live("textInputMail") && Game.Live("textMail1"));

        // The mail form the same way; an empty text is answered in red.
        Game.Tap("textInputMail");
        Type("imageKeyBoard", "mail me");
        Game.Tap("imageKeyBoardENTER");
        Assert.Equal("mail me", Game.Text("textTextMail"));
        Game.Tap("textSendMail");
        Assert.StartsWith("OK", Game.Text("textRetSendMail"));
        Assert.EndsWith("TORRORIO3D: mail me\n", File.ReadAllText(Path.Combine(G3Stub.Work, "mail.txt")));
        Game.Tap("textInputMail");
        Game.Tap("imageKeyBoardENTER");
        Game.Tap("textSendMail");
        Assert.DoesNotContain("OK", Game.Text("textRetSendMail"));
        Assert.Equal(new Color32(255, 0, 0, 255), Game.Colour("textRetSendMail"));

        // The open keyboard closes and comes back with its page.
        Game.Tap("textInputFeedback");
        Type("imageKeyBoard", "k");
        Game.Fly("imageBackConfig", "PageHome");
        Assert.False(Game.Live("imageKeyBoardk"));
        Game.Fly("textFeedbackHome", "PageFeedback");
        Assert.Equal("k", Game.Text("textKeyBoard"));
        Game.Tap("imageKeyBoardESC");
        Game.Home();
    }

    [Fact]
    public void The_FS_tree_opens_level_by_level_and_a_file_opens_in_the_viewer()
    {
        Game.Home();
        Game.Fly("textLabHome", "PageLab");
        Game.Fly("textTestFSLab", "PageTestFS");
        Game.Tap("textRoot");
        Assert.Equal("Docs", Game.Text("textTheme1"));
        Assert.Equal("Media", Game.Text("textTheme2"));
        Game.Tap("textTheme1");
        Assert.Equal("Guides/", Game.Text("textAssociate21"));
        Game.Tap("textAssociate21");
        Assert.Equal("Advanced/", Game.Text("textAssociate221"));
        Assert.Equal("Intro.txt", Game.Text("textContent222"));
        Assert.Equal("Привіт.txt", Game.Text("textContent223"));
        Game.Tap("textAssociate221");
        Assert.Equal("Deep.txt", Game.Text("textContent2221"));
        float[] xs = new[] { "textRoot", "textTheme1", "textAssociate21", "textAssociate221", "textContent2221" }
            .Select(n => GameObject.Find(n).transform.position.x).ToArray();
        Assert.Equal(xs.OrderBy(x => x), xs);
        Assert.Equal(xs.Length, xs.Distinct().Count());

        Game.Tap("textContent222");
        Assert.Equal("OpenURL https://docs.google.com/viewer?url=https://portal.example/temp/Intro.txt", Game.log.Last());
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data/fs/NISOOsite/Docs/Guides/Intro.txt")),
                     File.ReadAllBytes(Path.Combine(G3Stub.Work, "temp", "Intro.txt")));
        Game.Tap("textContent223");
        string name = Game.log.Last().Split('/').Last();
        Assert.Matches("^[0-9a-f]{32}\\.txt$", name);
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data/fs/NISOOsite/Docs/Guides/Привіт.txt")),
                     File.ReadAllBytes(Path.Combine(G3Stub.Work, "temp", name)));

        Game.Tap("textAssociate221");
        Assert.False(Game.Live("textContent2221"));
        Game.Tap("textRoot");
        Assert.False(Game.Live("textTheme1"));
        Game.Home();
    }

    [Fact]
    public void An_NN_cell_changes_colour_at_once_and_keeps_it_when_the_page_comes_back()
    {
        Game.Home();
        Game.Fly("textLabHome", "PageLab");
        Game.Fly("textTestNNLab", "PageTestNN");
        Assert.True(GO.IsColorLightYellow(Game.Colour("pre23")));
        Game.player.Run("press pre23");
        Assert.True(GO.IsColorBlue(Game.Colour("pre23")));
        Game.player.Run("release pre23");
        Game.player.Run("tap pre23");
        Assert.True(GO.IsColorLightYellow(Game.Colour("pre23")));
        Game.player.Run("tap pre12");
        Game.Fly("imageBackTestNN", "PageLab");
        Assert.False(Game.Live("pre12"));
        Game.Fly("textTestNNLab", "PageTestNN");
        Assert.True(GO.IsColorBlue(Game.Colour("pre12")));
        Assert.True(GO.IsColorLightYellow(Game.Colour("pre23")));
        Game.Tap("pre12");
        Game.Home();
    }
}
