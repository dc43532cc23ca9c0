using System;
using System.IO;
using System.Linq;
using Xunit;
using static TORRORIO;

public class G3Tests
{
    public G3Tests() { G3Stub.Use(); }

    static string[] Texts(AC c) { return c.LstC.Select(x => x.text).ToArray(); }

    [Fact]
    public void The_FS_tree_lists_themes_associations_and_files_with_their_ids()
    {
        Assert.Equal(new[] { "Docs", "Media" }, Texts(AC.PostG3(new AC { t = "GetLstThemeFS", text = "NISOOsite" })));
        Assert.Equal(new[] { "Guides/" }, Texts(AC.PostG3(new AC { t = "LstAssociateFS", text = "NISOOsite", n = "Docs" })));

        AC guides = AC.PostG3(new AC { t = "LstAssociateFS", text = "NISOOsite", n = "Docs", l = "Guides/" });
        Assert.Equal(new[] { "Advanced/", "Intro.txt", "Привіт.txt" }, Texts(guides));
        Assert.Empty(guides.LstC[0].LstL);
        Assert.Equal(new uint[] { 2 }, guides.LstC[1].LstL.Single().l);
        Assert.Equal(new uint[] { 3 }, guides.LstC[2].LstL.Single().l);

        AC nested = AC.PostG3(new AC { t = "LstAssociateFS", text = "NISOOsite", n = "Docs", l = "Guides/Advanced/" });
        Assert.Equal(new[] { "Deep.txt" }, Texts(nested));
        Assert.Equal(new uint[] { 1 }, nested.LstC[0].LstL.Single().l);

        Assert.StartsWith("Error", AC.PostG3(new AC { t = "LstAssociateFS", text = "NISOOsite", n = "Docs", l = "../../" }).text);
        Assert.StartsWith("Error", AC.PostG3(new AC { t = "GetLstThemeFS", text = "Other" }).text);
    }

    [Fact]
    public void ToTempFS_copies_the_content_byte_for_byte()
    {
        Assert.Equal("OK", AC.PostG3(new AC { t = "ToTempFS", text = "NISOOsite", n = "3", l = "copy.txt" }).text);
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data/fs/NISOOsite/Docs/Guides/Привіт.txt")),
                     File.ReadAllBytes(Path.Combine(G3Stub.Work, "temp", "copy.txt")));
        Assert.StartsWith("Error", AC.PostG3(new AC { t = "ToTempFS", text = "NISOOsite", n = "9", l = "x.txt" }).text);
    }

    [Fact]
    public void SearchDic_answers_the_lines_whose_word_starts_with_the_asked_one()
    {
        Assert.Equal(new[] { "apple - яблоко", "apply - применять" }, Texts(SearchDicGtk("en-ru", "ApP")));
        Assert.Empty(SearchDicGtk("en-ru", "<word>").LstC);
        Assert.Empty(SearchDicGtk("en-ru", "zebra").LstC);
    }

    [Fact]
    public void Feedback_and_mail_are_kept_and_answered_OK_and_empty_text_is_refused()
    {
        Assert.StartsWith("OK", Feedback("hello studio"));
        Assert.Contains("hello studio", File.ReadAllText(Path.Combine(G3Stub.Work, "feedback.txt")));
        Assert.StartsWith("OK", SendMail("TORRORIO3D", "a letter"));
        Assert.Contains("TORRORIO3D: a letter", File.ReadAllText(Path.Combine(G3Stub.Work, "mail.txt")));
        Assert.DoesNotContain("OK", Feedback(""));
        Assert.DoesNotContain("OK", SendMail("TORRORIO3D", null));
    }

    [Fact]
    public void GetImageGtk_gives_the_image_bytes()
    {
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data/images/placeholder.png")), GetImageGtk("placeholder.png"));
        Assert.Null(GetImageGtk("none.png"));
    }

    [Fact]
    public void A_call_where_nothing_listens_throws_with_the_reason()
    {
        try
        {
            Environment.SetEnvironmentVariable("TORRORIO_G3", "http://127.0.0.1:" + G3Stub.FreePort() + "/G3");
            var e = Assert.Throws<Exception>(() => Feedback("x"));
            Assert.Contains("Error PostG3 Feedback", e.Message);
            Assert.Contains("refused", e.Message);
        }
        finally { G3Stub.Use(); }
    }
}
