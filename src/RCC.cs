using System;

public partial class TORRORIO
{
    /// <summary>
    /// Repository cell: a CKB over a packed Theme / Associate / Content tree. The root compound
    /// holds theme compounds, a theme holds associate compounds, and an associate's b is the
    /// content.
    /// </summary>
    public class RCC
    {
        public readonly CKB ckb;

        public RCC(byte[] data)
        {
            ckb = new CKB(data);
        }
    }

    /// <summary>
    /// ThemeAssociateContent: the lookups over an RCC.
    /// </summary>
    public static class TAC
    {
        public static RCC CreateRCC(byte[] data)
        {
            return new RCC(data);
        }

        /// <summary>
        /// The content of associate in theme, or null where either is absent. Walks level by level:
        /// the root's children, then the theme's children.
        /// </summary>
        public static byte[] SearchContent(string theme, string associate, RCC rcc)
        {
            AC th = Find(rcc.ckb.GetLst(2), theme);
            if (th == null) return null;
            AC ass = Find(rcc.ckb.GetLst(th.p), associate);
            return ass == null ? null : ass.b;
        }

        private static AC Find(AC lst, string text)
        {
            foreach (AC c in lst.LstC) if (c.text == text) return c;
            return null;
        }
    }

    public static byte[] GetImageRCC(string name, RCC rcc) { return TAC.SearchContent("Image", name, rcc); }
    public static byte[] GetEN(string en, RCC rcc) { return TAC.SearchContent("EN", en, rcc); }
    public static byte[] GetSMBL(string smbl, RCC rcc) { return TAC.SearchContent("SMBL", smbl, rcc); }
    public static byte[] GetCNTR(string cntr, RCC rcc) { return TAC.SearchContent("CNTR", cntr, rcc); }

    /// <summary>
    /// The samples of a 16-bit PCM WAV in theme "Sound", each sample / 32768; null when absent.
    /// </summary>
    public static float[] GetSoundRCC(string name, RCC rcc)
    {
        byte[] w = TAC.SearchContent("Sound", name, rcc);
        if (w == null) return null;
        if (w.Length < 12 || AC.ToStr(w[0..4]) != "RIFF" || AC.ToStr(w[8..12]) != "WAVE")
            throw new Exception("Error GetSoundRCC " + name + ": not a WAV");
        int fmt = 0;
        for (int p = 12; p + 8 <= w.Length; )
        {
            string id = AC.ToStr(w[p..(p + 4)]);
            int size = BitConverter.ToInt32(w, p + 4);
            if (id == "fmt ") fmt = p + 8;
            else if (id == "data")
            {
                if (fmt == 0 || BitConverter.ToInt16(w, fmt) != 1 || BitConverter.ToInt16(w, fmt + 14) != 16)
                    throw new Exception("Error GetSoundRCC " + name + ": not 16-bit PCM");
                int count = Math.Min(size, w.Length - p - 8) / 2;
                float[] s = new float[count];
                for (int i = 0; i < count; i++) s[i] = BitConverter.ToInt16(w, p + 8 + 2 * i) / 32768f;
                return s;
            }
            p += 8 + size + (size & 1);
        }
        throw new Exception("Error GetSoundRCC " + name + ": no data chunk");
    }
}
