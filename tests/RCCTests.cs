/*
 * Tests check that content in a packed tree of named themes can be looked up by theme and item
 * name, and that sound items are decoded only from 16-bit PCM WAV data. One shared fixture is
 * built from helper-made themes and in-memory WAV files, packed with CKB.Pack and passed to
 * TAC.CreateRCC, and every test reads from it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static TORRORIO;

public class RCCTests
{
    static AC Theme(string theme, params (string name, byte[] content)[] items)
    {
        var th = new AC { text = theme };
        foreach (var i in items) th.C = new AC { text = i.name, b = i.content };
        return th;
    }

    /// <summary>
    /// Builds a minimal mono 44100 Hz WAV in memory; the RIFF size is 36 plus the data bytes, so
    /// four samples give 8 data bytes and a size of 44. Samples are always written as 16-bit
    /// values, so the bits argument changes only the header field.
    /// </summary>
    static byte[] Wav(short[] samples, short bits = 16)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write("RIFF".ToCharArray()); w.Write(36 + samples.Length * 2); w.Write("WAVE".ToCharArray());
        w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
        w.Write(44100); w.Write(88200); w.Write((short)2); w.Write(bits);
        w.Write("data".ToCharArray()); w.Write(samples.Length * 2);
        foreach (short s in samples) w.Write(s);
        return ms.ToArray();
    }

    /// <summary>
    /// bad.wav is three bytes, too short for any WAV header, while eight.wav has a header that
    /// claims 8 bits per sample.
    /// </summary>
    static readonly RCC rcc = TAC.CreateRCC(CKB.Pack(new AC
    {
        C = Theme("Ver", ("Ver", AC.ToBA("1.6"))),
        LstC =
        {
            Theme("Image", ("a.png", new byte[] { 1 }), ("b.png", new byte[] { 2, 2 })),
            Theme("EN", ("q", new byte[] { 3 })),
            Theme("SMBL", (" ", new byte[] { 4 })),
            Theme("CNTR", ("ENTER", new byte[] { 5 })),
            Theme("Sound", ("s.wav", Wav(new short[] { 0, 16384, -32768, 32767 })), ("bad.wav", new byte[] { 1, 2, 3 }),
                           ("eight.wav", Wav(new short[] { 1 }, 8))),
        }
    }));

    [Fact]
    public void SearchContent_finds_content_by_theme_and_associate_or_gives_null()
    {
        Assert.Equal("1.6", AC.ToStr(TAC.SearchContent("Ver", "Ver", rcc)));
        Assert.Equal(new byte[] { 2, 2 }, TAC.SearchContent("Image", "b.png", rcc));
        Assert.Null(TAC.SearchContent("Video", "b.png", rcc));
        Assert.Null(TAC.SearchContent("Image", "c.png", rcc));
    }

    [Fact]
    public void Images_and_key_images_come_from_their_themes()
    {
        Assert.Equal(new byte[] { 1 }, GetImageRCC("a.png", rcc));
        Assert.Equal(new byte[] { 3 }, GetEN("q", rcc));
        Assert.Equal(new byte[] { 4 }, GetSMBL(" ", rcc));
        Assert.Equal(new byte[] { 5 }, GetCNTR("ENTER", rcc));
        // "ENTER" exists only under CNTR, so this null shows that each getter searches only its
        // own theme.
        Assert.Null(GetEN("ENTER", rcc));
    }

    [Fact]
    public void GetSoundRCC_decodes_16_bit_PCM_and_refuses_anything_else()
    {
        // Each sample is divided by 32768, so 16384 gives 0.5, -32768 gives -1, and 32767 gives
        // just under 1.
        Assert.Equal(new[] { 0f, 0.5f, -1f, 32767 / 32768f }, GetSoundRCC("s.wav", rcc));
        Assert.Null(GetSoundRCC("none.wav", rcc));
        Assert.Contains("not a WAV", Assert.Throws<Exception>(() => GetSoundRCC("bad.wav", rcc)).Message);
        Assert.Contains("not 16-bit PCM", Assert.Throws<Exception>(() => GetSoundRCC("eight.wav", rcc)).Message);
    }
}
