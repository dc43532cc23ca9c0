using System;
using System.IO;
using Xunit;
using static TORRORIO;

public class G3Tests
{
    public G3Tests() { G3Stub.Use(); }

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
