using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public partial class TORRORIO
{
    /// <summary>
    /// The rest of CKB: the stream behind the readers, the record lengths they seek by, the
    /// compound fields, the lists of children, and the one writer (Pack). The record layout is the
    /// one that ReadAttr and its siblings read.
    /// </summary>
    public sealed partial class CKB : IDisposable
    {
        /// <summary>
        /// Four layout selectors from the blob's first two bytes: bits 0..3 for AA records, 4..7
        /// for AL, 8..11 for AC and 12..15 for AR.
        /// </summary>
        public ushort mode;
        public AStream As;

        public CKB(byte[] data)
        {
            As = new AStream(new MemoryStream(data, false));
            mode = (ushort)(data[0] | data[1] << 8);
        }

        public void Dispose()
        {
            As.Dispose();
        }

        /// <summary>
        /// Little-endian reader over the blob, with the members the record readers use.
        /// </summary>
        public sealed class AStream : IDisposable
        {
            private readonly Stream s;

            public AStream(Stream s)
            {
                this.s = s;
            }

            public long Position
            {
                get { return s.Position; }
                set { s.Position = value; }
            }

            public byte ReadByte()
            {
                int b = s.ReadByte();
                if (b < 0) throw new EndOfStreamException("Error CKB: no data at " + s.Position);
                return (byte)b;
            }

            public byte[] Read(long n)
            {
                byte[] r = new byte[n];
                int got = 0;
                while (got < n)
                {
                    int k = s.Read(r, got, (int)(n - got));
                    if (k <= 0) throw new EndOfStreamException("Error CKB: no data at " + s.Position);
                    got += k;
                }
                return r;
            }

            private ulong ReadLE(int width)
            {
                byte[] r = Read(width);
                ulong v = 0;
                for (int i = width - 1; i >= 0; i--) v = v << 8 | r[i];
                return v;
            }

            public ushort ReadUInt16() { return (ushort)ReadLE(2); }
            public uint ReadUInt24() { return (uint)ReadLE(3); }
            public uint Readuint() { return (uint)ReadLE(4); }
            public ulong ReadUInt40() { return ReadLE(5); }
            public ulong ReadUInt64() { return ReadLE(8); }
            public float Readfloat() { return BinaryPrimitives.ReadSingleLittleEndian(Read(4)); }
            public double ReadDouble() { return BinaryPrimitives.ReadDoubleLittleEndian(Read(8)); }

            /// <summary>
            /// The byte at an absolute position; the reading position stays where it was.
            /// </summary>
            public byte GetByte(long pos)
            {
                long keep = s.Position;
                s.Position = pos;
                byte b = ReadByte();
                s.Position = keep;
                return b;
            }

            public void Skip(long n)
            {
                s.Position += n;
            }

            public void Dispose()
            {
                s.Dispose();
            }
        }

        /// <summary>
        /// Called right after the header h of the record at pos is read. Returns the record's whole
        /// length from pos. Layouts that keep the length in fixed bytes after the header read them
        /// and leave the position after them; a long-count list leaves it after its count byte;
        /// every other layout works the length out and leaves the position at pos + 1.
        /// </summary>
        public long ReadLen(byte h)
        {
            long pos = As.Position - 1;
            int kind = h & 3;
            if (kind == 0)
            {
                switch (mode & 0xF)
                {
                    case 0x0: SkipMode0(h); break;
                    case 0x1: case 0xF: break;
                    case 0x7: return As.ReadUInt24();
                    case 0x9: case 0xE: return As.ReadUInt16();
                    default: throw new Exception("Error CKB.ReadLen(h) A mode=" + Convert.ToString(mode, 16));
                }
            }
            else if (kind == 3)
            {
                switch (mode & 0xF000)
                {
                    case 0x0000: SkipMode0(h); break;
                    case 0x1000: case 0xC000: break;
                    case 0x2000: As.Skip((long)As.ReadByte() << 5 | (long)(h & 0xF8) >> 3); break;
                    case 0x3000: if ((h & 0x80) == 0) As.Skip(1); else As.Skip(As.ReadByte()); break;
                    case 0x4000: As.Skip((long)As.ReadByte() << 6 | (long)(h & 0xFC) >> 2); break;
                    case 0x5000: As.Skip(As.ReadByte()); break;
                    case 0x6000: if ((h & 0x80) == 0) As.Skip(As.ReadByte()); else As.Skip(As.ReadUInt16()); break;
                    case 0x7000: case 0xF000: return As.ReadUInt24();
                    case 0x8000: case 0x9000: case 0xA000: case 0xB000: case 0xD000: case 0xE000: return As.ReadUInt16();
                }
            }
            else if (kind == 2)
            {
                switch (mode & 0xF00)
                {
                    case 0x100: case 0xB00: return As.ReadUInt24();
                    case 0xF00: return As.Readuint();
                    case 0xC00: SkipFields(6); break;
                    case 0xD00: break;
                    default: throw new Exception("Error CKB.ReadLen(h) C mode=" + Convert.ToString(mode, 16));
                }
            }
            else
            {
                int lay = mode & 0xF0;
                if (lay == 0x00) As.Skip((h & 4) == 0 ? 1 : 2);
                else if (lay == 0x10) As.Skip(4 * ((h >> 2) + 1));
                else if (lay == 0x50 || lay == 0x70)
                {
                    bool lng = (h & 0x80) != 0;
                    int n = (lng ? (h & 0x78) << 5 | As.ReadByte() : (h & 0x78) >> 3) + 1;
                    if ((h & 4) == 0) As.Skip(n);
                    else if (lay == 0x50 && n > 2) SkipWidths(n, 2);
                    else As.Skip(2 * n);
                    if (lng) { long len = As.Position - pos; As.Position = pos + 2; return len; }
                }
                else if (lay == 0x60 || lay == 0x80)
                {
                    bool lng = (h & 0x80) != 0;
                    int n = (lng ? (h & 0x70) << 4 | As.ReadByte() : (h & 0x70) >> 4) + 1;
                    int w = Width(h);
                    if (lay == 0x60 && n > 2 && w > 1) SkipWidths(n, w);
                    else As.Skip((long)w * n);
                    if (lng) { long len = As.Position - pos; As.Position = pos + 2; return len; }
                }
                else if (lay == 0x90) As.Skip((h >> 2 & 7) + 1 + (h >> 5 & 7) + 1);
                else if (lay == 0xA0) As.Skip((h >> 2 & 3) + 1 + (h >> 4 & 3) + 1 + (h >> 6 & 3) + 1);
                else if (lay == 0xD0) As.Skip(((h >> 3) + 1) * ((h & 4) == 0 ? 1 : 2));
                else if (lay == 0xE0 || lay == 0xF0) As.Skip(((h >> 4) + 1) * Width(h));
                else throw new Exception("Error CKB.ReadLen(h) L mode=" + Convert.ToString(mode, 16));
            }
            long end = As.Position;
            As.Position = pos + 1;
            return end - pos;
        }

        /// <summary>
        /// Item width in bytes from header bits 2..3: 4 is 1, 8 is 2, 0xC is 4 and 0 is 8.
        /// </summary>
        private static int Width(byte h)
        {
            switch (h & 0xC)
            {
                case 0x4: return 1;
                case 0x8: return 2;
                case 0xC: return 4;
                default: return 8;
            }
        }

        /// <summary>
        /// Skips a width bitmap and the n items it sizes: one bit per item for 16-bit lists (1 or
        /// 2 bytes), two bits for 32-bit (1, 2, 3 or 4 bytes) and 64-bit lists (1, 2, 4 or 8).
        /// </summary>
        private void SkipWidths(int n, int w)
        {
            byte[] flg = As.Read(AC.DivRem(n, w == 2 ? 8 : 4));
            for (int j = 0; j < n; j++)
            {
                if (w == 2) As.Skip(AC.ReadBit(flg, j) + 1);
                else if (w == 4) As.Skip(AC.ReadDBit(flg, j) + 1);
                else As.Skip(new[] { 1, 2, 4, 8 }[AC.ReadDBit(flg, j)]);
            }
        }

        private static int PrefixMode0(byte h)
        {
            int s = (h & 0xE0) >> 5;
            return s >= 2 && s <= 6 ? s - 1 : 0;
        }

        /// <summary>
        /// Length of a mode-0 value whose header h was just read: 0 when empty, 1 for a single
        /// byte, the length read from the 1- to 5-byte prefix, or -1 for null.
        /// </summary>
        public long Read_lenbMode0(byte h)
        {
            switch (PrefixMode0(h))
            {
                case 1: return As.ReadByte();
                case 2: return As.ReadUInt16();
                case 3: return As.ReadUInt24();
                case 4: return As.Readuint();
                case 5: return (long)As.ReadUInt40();
            }
            if ((h & 0xE0) == 0x20) return 1;
            return (h & 0xE0) == 0xE0 ? -1 : 0;
        }

        /// <summary>
        /// Absolute position of the first byte of a mode-0 value whose header h was just read, or
        /// -1 when the value is empty or null.
        /// </summary>
        public long Read_posbMode0(byte h)
        {
            if ((h & 0xE0) == 0x00 || (h & 0xE0) == 0xE0) return -1;
            return As.Position + PrefixMode0(h);
        }

        private void SkipMode0(byte h)
        {
            long len = Read_lenbMode0(h);
            if (len > 0) As.Skip(len);
        }

        private void SkipFields(int count)
        {
            for (int i = 0; i < count; i++) SkipMode0(As.ReadByte());
        }

        private byte[] ReadMode0()
        {
            long len = Read_lenbMode0(As.ReadByte());
            return len < 0 ? null : As.Read(len);
        }

        /// <summary>
        /// Reads the six fields of a compound at the current position: text, t, n, l, k and b.
        /// </summary>
        public void ReadAttr(AC d)
        {
            ReadAttrWithout_b(d);
            d.b = ReadMode0();
        }

        /// <summary>
        /// Reads the first five fields and leaves b unread.
        /// </summary>
        public void ReadAttrWithout_b(AC d)
        {
            d.text = AC.ToStr(ReadMode0());
            d.t = AC.ToStr(ReadMode0());
            d.n = AC.ToStr(ReadMode0());
            d.l = AC.ToStr(ReadMode0());
            d.k = AC.ToStr(ReadMode0());
        }

        public string Read_text() { return AC.ToStr(ReadMode0()); }
        public string Read_t() { SkipFields(1); return AC.ToStr(ReadMode0()); }
        public string Read_n() { SkipFields(2); return AC.ToStr(ReadMode0()); }
        public long Read_lenb() { SkipFields(5); return Read_lenbMode0(As.ReadByte()); }
        public long Read_posb() { SkipFields(5); return Read_posbMode0(As.ReadByte()); }

        /// <summary>
        /// Positions of the direct children of the compound at pos: right after its fields, each
        /// next one ReadLen further, up to the record's end. Records without children give none.
        /// </summary>
        private List<long> LstPos(long pos)
        {
            var r = new List<long>();
            As.Position = pos;
            byte h = As.ReadByte();
            long end = ReadLen(h) + pos;
            if ((h & 3) != 2 || ((mode & 0xF00) != 0xB00 && (mode & 0xF00) != 0xF00)) return r;
            SkipFields(6);
            for (long cp = As.Position; cp < end; )
            {
                r.Add(cp);
                As.Position = cp;
                cp += ReadLen(As.ReadByte());
            }
            return r;
        }

        /// <summary>
        /// A new AC holding each direct child of the compound at pos, read by ReadAttr (so a
        /// compound child comes without its own children).
        /// </summary>
        public AC GetLst(long pos)
        {
            AC r = new AC();
            foreach (long cp in LstPos(pos)) r.Lst = ReadAttr(cp);
            return r;
        }

        /// <summary>
        /// The compound at pos with all its descendants.
        /// </summary>
        public AC GetAC(long pos)
        {
            AC c = (AC)ReadAttr(pos);
            foreach (long cp in LstPos(pos)) c.Lst = (As.GetByte(cp) & 3) == 2 ? GetAC(cp) : ReadAttr(cp);
            return c;
        }

        /// <summary>
        /// Packs c with mode 0x0F80: compounds in layout 0xF00 (four length bytes, the six fields,
        /// then LstC, LstA, LstR and LstL), lists in layout 0x80, AA and AR values in layout 0.
        /// Link and p are not packed.
        /// </summary>
        public static byte[] Pack(AC c)
        {
            var ms = new MemoryStream();
            ms.WriteByte(0x80);
            ms.WriteByte(0x0F);
            PackAC(ms, c);
            return ms.ToArray();
        }

        private static void PackAC(MemoryStream ms, AC c)
        {
            long pos = ms.Position;
            ms.WriteByte(2);
            ms.Write(new byte[4], 0, 4);
            foreach (byte[] f in new[] { AC.ToBA(c.text), AC.ToBA(c.t), AC.ToBA(c.n), AC.ToBA(c.l), AC.ToBA(c.k), c.b })
                PackMode0(ms, 0, f);
            foreach (AC x in c.LstC) PackAC(ms, x);
            foreach (AC.AA x in c.LstA) PackMode0(ms, 0, x.a);
            foreach (AC.AR x in c.LstR) PackMode0(ms, 3, x.r);
            foreach (AC.AL x in c.LstL) PackAL(ms, x.l);
            long end = ms.Position;
            byte[] len = new byte[4];
            BinaryPrimitives.WriteUInt32LittleEndian(len, (uint)(end - pos));
            ms.Position = pos + 1;
            ms.Write(len, 0, 4);
            ms.Position = end;
        }

        private static void PackMode0(MemoryStream ms, int kind, object v)
        {
            if (v == null) { ms.WriteByte((byte)(0xE0 | kind)); return; }
            if (v is byte) { ms.WriteByte((byte)(0x20 | kind)); ms.WriteByte((byte)v); return; }
            byte[] b = v as byte[];
            if (b == null) throw new Exception("Error CKB.Pack value type " + v.GetType().Name);
            if (b.Length == 0) { ms.WriteByte((byte)kind); return; }
            int w = b.Length < 0x100 ? 1 : b.Length < 0x10000 ? 2 : b.Length < 0x1000000 ? 3 : 4;
            ms.WriteByte((byte)((w + 1) << 5 | kind));
            for (int i = 0; i < w; i++) ms.WriteByte((byte)(b.Length >> 8 * i));
            ms.Write(b, 0, b.Length);
        }

        private static void PackAL(MemoryStream ms, object l)
        {
            ulong[] v;
            int type;
            if (l is List<byte>) { type = 0x4; v = ((List<byte>)l).Select(x => (ulong)x).ToArray(); }
            else if (l is List<ushort>) { type = 0x8; v = ((List<ushort>)l).Select(x => (ulong)x).ToArray(); }
            else if (l is List<uint>) { type = 0xC; v = ((List<uint>)l).Select(x => (ulong)x).ToArray(); }
            else if (l is List<ulong>) { type = 0x0; v = ((List<ulong>)l).ToArray(); }
            else throw new Exception("Error CKB.Pack list type " + (l == null ? "null" : l.GetType().Name));
            if (v.Length < 1 || v.Length > 2048) throw new Exception("Error CKB.Pack list count=" + v.Length);
            int c = v.Length - 1;
            if (c < 8) ms.WriteByte((byte)(1 | type | c << 4));
            else { ms.WriteByte((byte)(0x81 | type | (c >> 8) << 4)); ms.WriteByte((byte)c); }
            int w = Width((byte)type);
            foreach (ulong x in v)
                for (int i = 0; i < w; i++) ms.WriteByte((byte)(x >> 8 * i));
        }
    }
}
