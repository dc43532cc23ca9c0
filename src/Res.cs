using System.Linq;
using static TORRORIO;
/// <summary>
/// The program's embedded resource container (Init.InitRCC writes it to res.rcc): a CKB-packed
/// Theme / Associate / Content tree. The art is missing: every image is one blank 1x1 PNG and the
/// sound a short silent WAV (44100 Hz, mono, 16-bit).
/// </summary>
public class Res{
  static byte[] png={137,80,78,71,13,10,26,10,0,0,0,13,73,72,68,82,0,0,0,1,0,0,0,1,8,6,0,0,0,31,21,196,137,
                     0,0,0,11,73,68,65,84,120,156,99,96,0,2,0,0,5,0,1,122,94,171,63,0,0,0,0,73,69,78,68,174,66,96,130};
  //=========================================
  static byte[] Wav(int samples){
    byte[] w=new byte[44+2*samples];
    System.Text.Encoding.ASCII.GetBytes("RIFF----WAVEfmt ").CopyTo(w,0);
    System.BitConverter.GetBytes(36+2*samples).CopyTo(w,4);
    new int[]{16,1|1<<16,44100,88200,2|16<<16}.SelectMany(System.BitConverter.GetBytes).ToArray().CopyTo(w,16);
    System.Text.Encoding.ASCII.GetBytes("data").CopyTo(w,36);
    System.BitConverter.GetBytes(2*samples).CopyTo(w,40);
    return w;
  }
  //=========================================
  static AC Theme(string theme, byte[] content, params string[] names){
    AC th=new AC{text=theme};
    foreach(string n in names) th.C=new AC{text=n, b=content};
    return th;
  }
  //=========================================
  public static byte[] rcc=CKB.Pack(new AC{t="RCC", LstC={
    Theme("Ver", AC.ToBA("1.6"), "Ver"),
    Theme("Image", png, "NISOO7piko.png", "TORRORIO.png", "Unity_Logo.png", "blueball.png", "cursor2.png", "documents.png",
                        "folder.png", "fonts.png", "memo.png", "ret_over.png", "sun.png"),
    Theme("EN", png, Enumerable.Range('a', 26).Select(c => ((char)c).ToString()).ToArray()),
    Theme("SMBL", png, " "),
    Theme("CNTR", png, "BS", "DEL", "ENTER", "ESC"),
    Theme("Sound", Wav(4410), "sel.wav")}});
}
