using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class TORRORIO
{
    /// <summary>
    /// AContent: one node of the hierarchical data that CKB packs and reads. The fields hold the
    /// node's own data, the four lists its children by kind, and Link a live object that is never
    /// packed.
    /// </summary>
    public partial class AC
    {
        public string t, text, n, l, k;
        public byte[] b;
        public object Link;
        public long p;
        public List<AC> LstC = new List<AC>();
        public List<AA> LstA = new List<AA>();
        public List<AR> LstR = new List<AR>();
        public List<AL> LstL = new List<AL>();

        // The setters add rather than replace, so an initializer can hang a child on a new node.
        public AC C { set { LstC.Add(value); } }
        public AA A { set { LstA.Add(value); } }
        public AR R { set { LstR.Add(value); } }
        /// <summary>
        /// Adds a record to the list of its kind, as CKB.ReadAttr returns it. AA and AR are tested
        /// before AC, since both derive from it.
        /// </summary>
        public object Lst
        {
            set
            {
                if (value is AL) LstL.Add((AL)value);
                else if (value is AA) LstA.Add((AA)value);
                else if (value is AR) LstR.Add((AR)value);
                else if (value is AC) LstC.Add((AC)value);
            }
        }

        public AC Content(string t)
        {
            foreach (AC c in LstC) if (c.t == t) return c;
            return null;
        }

        public void ClearLst()
        {
            LstC.Clear(); LstA.Clear(); LstR.Clear(); LstL.Clear();
        }

        /// <summary>
        /// Orders the children by text (ordinal, stable) and returns this node for chaining.
        /// </summary>
        public AC SortLstC()
        {
            LstC = LstC.OrderBy(c => c.text, StringComparer.Ordinal).ToList();
            return this;
        }

        public static string ToStr(byte[] b)
        {
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        public static byte[] ToBA(string s)
        {
            return s == null ? null : Encoding.UTF8.GetBytes(s);
        }

        /// <summary>
        /// True when k matches mask, where each '*' in the mask stands for any run of characters
        /// (the empty run too) and every other character must match exactly. A null k matches
        /// nothing.
        /// </summary>
        public static bool CompareMask(string k, string mask)
        {
            if (k == null || mask == null) return false;
            return Match(k, 0, mask, 0);
        }

        static bool Match(string k, int i, string mask, int j)
        {
            while (j < mask.Length)
            {
                if (mask[j] == '*')
                {
                    for (int s = i; s <= k.Length; s++)
                        if (Match(k, s, mask, j + 1)) return true;
                    return false;
                }
                if (i >= k.Length || k[i] != mask[j]) return false;
                i++; j++;
            }
            return i == k.Length;
        }

        /// <summary>
        /// n / d rounded up: the bytes that hold n flags of 1/d byte each.
        /// </summary>
        public static int DivRem(int n, int d)
        {
            return (n + d - 1) / d;
        }

        /// <summary>
        /// Bit j % 8 of flg[j / 8], least significant first.
        /// </summary>
        public static int ReadBit(byte[] flg, int j)
        {
            return (flg[j / 8] >> (j % 8)) & 1;
        }

        /// <summary>
        /// The two-bit code j % 4 of flg[j / 4], the lowest pair first: 0..3.
        /// </summary>
        public static int ReadDBit(byte[] flg, int j)
        {
            return (flg[j / 4] >> (2 * (j % 4))) & 3;
        }

        /// <summary>
        /// A new unique key of letters and digits.
        /// </summary>
        public static string GetKey()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>Attribute record: a is byte[], a single byte, or null.</summary>
        public class AA : AC
        {
            public object a;
        }

        /// <summary>Reference record: r is byte[], a single byte, or null.</summary>
        public class AR : AC
        {
            public object r;
        }

        /// <summary>List record: l is a typed List of numbers or of byte blocks.</summary>
        public class AL
        {
            public long p;
            public object l;
        }
    }
}
