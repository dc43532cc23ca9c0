using System;
using System.Collections.Generic;
using System.Text;
using System.Numerics;

public partial class TORRORIO
{
    public sealed partial class CKB : IDisposable
    {
        /// <summary>
        /// Reads flag byte fg at pos, then branches on fg &amp; 3: 1 builds an AC.AL list, 0 builds
        /// an AC.AA, 3 builds an AC.AR, and anything else (2) builds a plain AC. The end offset pos
        /// + ReadLen(fg) is computed before any payload is read. Every successful branch seeks to
        /// that offset before returning, so the stream lands after the record however many bytes
        /// the chosen layout consumed. A mode nibble with no layout for the record's kind throws an
        /// Exception that includes mode in hexadecimal.
        /// </summary>
        public Object ReadAttrWithout_b(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            long nextpos = ReadLen(fg) + pos;
            int kind = fg & 3;
            if (kind == 1)
            {
                AC.AL aL = new AC.AL
                {
                    p = pos
                };
                // Mode nibble 0x00 stores one number. With fg bit 2 clear, fg bits 3–7 become bits
                // 8–12 of the value and the next byte supplies the low 8 bits. For example, fg
                // 0x09 gives highBits 0x08, and a following byte 0x34 yields 0x08 << 5 | 0x34 =
                // 0x134.
                if ((mode & 0xF0) == 0)
                {
                    if ((fg & 4) == 0)
                    {
                        ushort highBits = (ushort)(fg & 0xF8);
                        // When all five high bits are zero the value is just the following byte,
                        // so it is kept as a List<byte> rather than a List<ushort>.
                        if (highBits == 0)
                        {
                            aL.l = new List<byte> { As.ReadByte() };
                        }
                        else
                        {
                            aL.l = new List<ushort> { (ushort)(As.ReadByte() | (highBits << 5)) };
                        }
                    }
                    else
                    {
                        // With fg bit 2 set, the value is a full 16-bit ushort that immediately
                        // follows the flag byte.
                        aL.l = new List<ushort> { As.ReadUInt16() };
                    }
                }
                else if ((mode & 0xF0) == 0x10)
                {
                    // Mode 0x10: fg bits 2–7 hold the count minus one, so 1 to 64 floats follow.
                    // For example, fg 0x0D gives (0x0D >> 2) + 1 = 4 floats.
                    int i = (fg >> 2) + 1;
                    var lst = new List<float>(i);
                    for (int j = 0; j < i; j++)
                    {
                        lst.Add(As.Readfloat());
                    }
                    aL.l = lst;
                }
                else if ((mode & 0xF0) == 0x50)
                {
                    // Mode 0x50: the count minus one sits in fg bits 3–6. With fg bit 7 clear,
                    // those four bits alone give 1–16 elements. With bit 7 set they become bits
                    // 8–11, and the byte at pos + 1 supplies the low 8 bits. For example, fg 0x8D
                    // with next byte 0x20 gives (0x08 << 5 | 0x20) + 1 = 289 elements.
                    int k = 0;
                    if ((fg & 128) == 128)
                    {
                        k = (fg & 120) << 5;
                        k |= As.GetByte(pos + 1L);
                    }
                    else
                    {
                        k = (fg & 120) >> 3;
                    }
                    k++;
                    // kind is reused here to hold fg bit 2: clear means k raw bytes follow, set
                    // means k unsigned 16-bit values follow.
                    kind = fg & 4;
                    if (kind == 0)
                    {
                        if (k == 0)
                        {
                            aL.l = new List<byte>();
                        }
                        else
                        {
                            aL.l = new List<byte>(As.Read(k));
                        }
                    }
                    else
                    {
                        var lst = new List<ushort>(k);
                        // For more than two values, a bitmap precedes the data, its byte count
                        // taken from AC.DivRem(k, 8). Bit j set means value j occupies two bytes;
                        // bit j clear means one byte, widened to ushort. With one or two values
                        // there is no bitmap and every value is a full ushort.
                        if (k > 2)
                        {
                            byte[] flg = As.Read(AC.DivRem(k, 8));
                            for (int j = 0; j < k; j++)
                            {
                                if (AC.ReadBit(flg, j) == 1)
                                {
                                    lst.Add(As.ReadUInt16());
                                }
                                else
                                {
                                    lst.Add(As.ReadByte());
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < k; j++)
                            {
                                lst.Add(As.ReadUInt16());
                            }
                        }
                        aL.l = lst;
                    }
                }
                else if ((mode & 0xF0) == 0x60)
                {
                    // Mode 0x60: the count minus one sits in fg bits 4–6, giving 1–8 elements.
                    // With bit 7 set, those bits become bits 8–10 above the byte at pos + 1. For
                    // example, fg 0x9D with next byte 0x05 gives (0x10 << 4 | 0x05) + 1 = 262
                    // elements.
                    int k = 0;
                    if ((fg & 128) == 128)
                    {
                        k = (fg & 0x70) << 4;
                        k |= As.GetByte(pos + 1L);
                    }
                    else
                    {
                        k = (fg & 0x70) >> 4;
                    }
                    k++;
                    // fg bits 2–3 select the element type: 4 means bytes, 8 ushort, 12 uint, and 0
                    // (the default branch) ulong.
                    kind = fg & 12;
                    switch (kind)
                    {
                        case 4:
                            if (k == 0)
                            {
                                aL.l = new List<byte>();
                            }
                            else
                            {
                                aL.l = new List<byte>(As.Read(k));
                            }
                            break;
                        case 8:
                            {
                                // Same bitmap scheme as mode 0x50: one bit per value picks a
                                // two-byte or one-byte width, and a count of two or fewer means
                                // plain ushorts.
                                var lst = new List<ushort>(k);
                                if (k > 2)
                                {
                                    byte[] flg = As.Read(AC.DivRem(k, 8));
                                    for (int j = 0; j < k; j++)
                                    {
                                        if (AC.ReadBit(flg, j) == 1)
                                        {
                                            lst.Add(As.ReadUInt16());
                                        }
                                        else
                                        {
                                            lst.Add(As.ReadByte());
                                        }
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < k; j++)
                                    {
                                        lst.Add(As.ReadUInt16());
                                    }
                                }
                                aL.l = lst;
                            }
                            break;
                        case 12:
                            {
                                var lst = new List<uint>(k);
                                if (k > 2)
                                {
                                    // Each value gets a 2-bit width code from AC.ReadDBit over a
                                    // bitmap sized by AC.DivRem(k, 4). Codes 0, 1, 2 and 3 mean a
                                    // 1-, 2-, 3- or 4-byte unsigned number, each widened to uint.
                                    // One or two values are always full 4-byte uints with no
                                    // bitmap.
                                    byte[] flg = As.Read(AC.DivRem(k, 4));
                                    for (int j = 0; j < k; j++)
                                    {
                                        if (AC.ReadDBit(flg, j) == 0)
                                        {
                                            lst.Add(As.ReadByte());
                                        }
                                        else if (AC.ReadDBit(flg, j) == 1)
                                        {
                                            lst.Add(As.ReadUInt16());
                                        }
                                        else if (AC.ReadDBit(flg, j) == 2)
                                        {
                                            lst.Add(As.ReadUInt24());
                                        }
                                        else
                                        {
                                            lst.Add(As.Readuint());
                                        }
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < k; j++)
                                    {
                                        lst.Add(As.Readuint());
                                    }
                                }
                                aL.l = lst;
                            }
                            break;
                        default:
                            {
                                var lst = new List<ulong>(k);
                                if (k > 2)
                                {
                                    // In the ulong variant the four width codes mean 1, 2, 4 and 8
                                    // bytes; there is no three-byte width. Short lists of one or
                                    // two values are full 8-byte numbers.
                                    byte[] flg = As.Read(AC.DivRem(k, 4));
                                    for (int j = 0; j < k; j++)
                                    {
                                        if (AC.ReadDBit(flg, j) == 0)
                                        {
                                            lst.Add(As.ReadByte());
                                        }
                                        else if (AC.ReadDBit(flg, j) == 1)
                                        {
                                            lst.Add(As.ReadUInt16());
                                        }
                                        else if (AC.ReadDBit(flg, j) == 2)
                                        {
                                            lst.Add(As.Readuint());
                                        }
                                        else
                                        {
                                            lst.Add(As.ReadUInt64());
                                        }
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < k; j++)
                                    {
                                        lst.Add(As.ReadUInt64());
                                    }
                                }
                                aL.l = lst;
                            }
                            break;
                    }
                }
                else if ((mode & 0xF0) == 0x70)
                {
                    // Mode 0x70 decodes the count exactly as mode 0x50 does, but its ushort values
                    // are always two bytes each, with no width bitmap.
                    int k = 0;
                    if ((fg & 128) == 128)
                    {
                        k = (fg & 120) << 5;
                        k |= As.GetByte(pos + 1L);
                    }
                    else
                    {
                        k = (fg & 120) >> 3;
                    }
                    k++;
                    kind = fg & 4;
                    if (kind == 0)
                    {
                        if (k == 0)
                        {
                            aL.l = new List<byte>();
                        }
                        else
                        {
                            aL.l = new List<byte>(As.Read(k));
                        }
                    }
                    else
                    {
                        var lst = new List<ushort>(k);
                        for (int j = 0; j < k; j++)
                        {
                            lst.Add(As.ReadUInt16());
                        }
                        aL.l = lst;
                    }
                }
                else if ((mode & 0xF0) == 0x80)
                {
                    // Mode 0x80 uses mode 0x60's count and type bits, with every element at its
                    // full fixed width and no bitmap.
                    int k = 0;
                    if ((fg & 128) == 128)
                    {
                        k = (fg & 0x70) << 4;
                        k |= As.GetByte(pos + 1L);
                    }
                    else
                    {
                        k = (fg & 0x70) >> 4;
                    }
                    k++;
                    kind = fg & 12;
                    switch (kind)
                    {
                        case 4:
                            if (k == 0)
                            {
                                aL.l = new List<byte>();
                            }
                            else
                            {
                                aL.l = new List<byte>(As.Read(k));
                            }
                            break;
                        case 8:
                            {
                                var lst = new List<ushort>(k);
                                for (int j = 0; j < k; j++)
                                {
                                    lst.Add(As.ReadUInt16());
                                }
                                aL.l = lst;
                            }
                            break;
                        case 12:
                            {
                                var lst = new List<uint>(k);
                                for (int j = 0; j < k; j++)
                                {
                                    lst.Add(As.Readuint());
                                }
                                aL.l = lst;
                            }
                            break;
                        default:
                            {
                                var lst = new List<ulong>(k);
                                for (int j = 0; j < k; j++)
                                {
                                    lst.Add(As.ReadUInt64());
                                }
                                aL.l = lst;
                            }
                            break;
                    }
                }
                else if ((mode & 0xF0) == 0x90)
                {
                    // Mode 0x90 stores two byte lists, each 1–8 bytes long, with lengths from fg
                    // bits 2–4 and 5–7 plus one. For example, fg 0x65 gives lengths (1 + 1) = 2
                    // and (3 + 1) = 4, so six bytes follow.
                    aL.l = new List<List<byte>>()
                    {
                        new List<byte>(As.Read(((fg >> 2) & 7) + 1)),
                        new List<byte>(As.Read(((fg >> 5) & 7) + 1))
                    };
                }
                else if ((mode & 0xF0) == 0xA0)
                {
                    // Mode 0xA0 stores three byte lists, each 1–4 bytes long, with 2-bit lengths
                    // from fg bits 2–3, 4–5 and 6–7.
                    aL.l = new List<List<byte>>()
                    {
                        new List<byte>(As.Read(((fg >> 2) & 3) + 1)),
                        new List<byte>(As.Read(((fg >> 4) & 3) + 1)),
                        new List<byte>(As.Read(((fg >> 6) & 3) + 1))
                    };
                }
                else if ((mode & 0xF0) == 0xD0)
                {
                    // Mode 0xD0 has no long form: the count is (fg >> 3) + 1, so 1–32 elements,
                    // and fg bit 2 again picks bytes or ushorts.
                    int k = (fg >> 3) + 1;
                    kind = fg & 4;
                    if (kind == 0)
                    {
                        if (k == 0)
                        {
                            aL.l = new List<byte>();
                        }
                        else
                        {
                            aL.l = new List<byte>(As.Read(k));
                        }
                    }
                    else
                    {
                        var lst = new List<ushort>(k);
                        for (int j = 0; j < k; j++)
                        {
                            lst.Add(As.ReadUInt16());
                        }
                        aL.l = lst;
                    }
                }
                else if ((mode & 0xF0) == 0xE0)
                {
                    // Mode 0xE0: the count is fg bits 4–7 plus one (1–16). fg bits 2–3 pick bytes
                    // (4), ushorts (8), floats (12) or doubles (0).
                    int l = (fg >> 4) + 1;
                    kind = fg & 12;
                    switch (kind)
                    {
                        case 4:
                            if (l == 0)
                            {
                                aL.l = new List<byte>();
                            }
                            else
                            {
                                aL.l = new List<byte>(As.Read(l));
                            }
                            break;
                        case 8:
                            {
                                var lst = new List<ushort>(l);
                                for (int j = 0; j < l; j++)
                                {
                                    lst.Add(As.ReadUInt16());
                                }
                                aL.l = lst;
                            }
                            break;
                        case 12:
                            {
                                var lst = new List<float>(l);
                                for (int j = 0; j < l; j++)
                                {
                                    lst.Add(As.Readfloat());
                                }
                                aL.l = lst;
                            }
                            break;
                        default:
                            {
                                var lst = new List<double>(l);
                                for (int j = 0; j < l; j++)
                                {
                                    lst.Add(As.ReadDouble());
                                }
                                aL.l = lst;
                            }
                            break;
                    }
                }
                else if ((mode & 0xF0) == 0xF0)
                {
                    // Mode 0xF0 uses the same count and selector as mode 0xE0, but its wide types
                    // are integers: uint for 12 and ulong for 0.
                    int l = (fg >> 4) + 1;
                    kind = fg & 12;
                    switch (kind)
                    {
                        case 4:
                            if (l == 0)
                            {
                                aL.l = new List<byte>();
                            }
                            else
                            {
                                aL.l = new List<byte>(As.Read(l));
                            }
                            break;
                        case 8:
                            {
                                var lst = new List<ushort>(l);
                                for (int j = 0; j < l; j++)
                                {
                                    lst.Add(As.ReadUInt16());
                                }
                                aL.l = lst;
                            }
                            break;
                        case 12:
                            {
                                var lst = new List<uint>(l);
                                for (int j = 0; j < l; j++)
                                {
                                    lst.Add(As.Readuint());
                                }
                                aL.l = lst;
                            }
                            break;
                        default:
                            {
                                var lst = new List<ulong>(l);
                                for (int j = 0; j < l; j++)
                                {
                                    lst.Add(As.ReadUInt64());
                                }
                                aL.l = lst;
                            }
                            break;
                    }
                }
                else
                {
                    // Reached for list-mode nibbles 0x20–0x40, 0xB0 and 0xC0, which have no layout
                    // in this method.
                    throw new Exception("Error CKB.ReadAttrWithout_b(pos) L mode=" + Convert.ToString(mode, 16));
                }
                As.Position = nextpos;
                return aL;
            }
            if (kind == 0)
            {
                // Kind 0 uses mode bits 0–3. Modes 1 and 15 read no payload, so aA.a keeps
                // whatever the initializer left.
                AC.AA aA = new AC.AA
                {
                    p = pos
                };
                if ((mode & 15) == 0)
                {
                    // Mode 0: fg bits 5–7 form a width code. 0 and 32 encode the constants 0 and 1
                    // with no payload. 64 through 192 read an unsigned 1-, 2-, 3-, 4- or 5-byte
                    // number. 224 yields null. Numbers are stored as the 8-byte array from
                    // BitConverter.GetBytes(long), in the machine's byte order. For example, fg
                    // 0x60 reads a ushort.
                    if ((fg & 224) == 0)
                    {
                        aA.a = BitConverter.GetBytes(0L);
                    }
                    else if ((fg & 224) == 32)
                    {
                        aA.a = BitConverter.GetBytes(1L);
                    }
                    else if ((fg & 224) == 64)
                    {
                        aA.a = BitConverter.GetBytes((long)As.ReadByte());
                    }
                    else if ((fg & 224) == 96)
                    {
                        aA.a = BitConverter.GetBytes((long)As.ReadUInt16());
                    }
                    else if ((fg & 224) == 128)
                    {
                        aA.a = BitConverter.GetBytes((long)As.ReadUInt24());
                    }
                    else if ((fg & 224) == 160)
                    {
                        aA.a = BitConverter.GetBytes((long)As.Readuint());
                    }
                    else if ((fg & 224) == 192)
                    {
                        aA.a = BitConverter.GetBytes((long)As.ReadUInt40());
                    }
                    else
                    {
                        aA.a = null;
                    }
                }
                else if ((mode & 15) == 1)
                {
                }
                else if ((mode & 15) == 7)
                {
                    // Mode 7 stores one payload byte as a boxed byte rather than a byte array, so
                    // consumers of a must handle both object types.
                    aA.a = As.ReadByte();
                }
                else if ((mode & 15) == 9)
                {
                    // Mode 9 is a length-prefixed byte run: fg bit 7 clear means a one-byte
                    // length, set means a two-byte length, and that many bytes follow. For
                    // example, a prefix of 0x03 reads three bytes.
                    if ((fg & 128) == 0)
                    {
                        aA.a = As.Read(As.ReadByte());
                    }
                    else
                    {
                        aA.a = As.Read(As.ReadUInt16());
                    }
                }
                else if ((mode & 15) == 14)
                {
                    // Mode 14 also stores a single boxed byte.
                    aA.a = As.ReadByte();
                }
                else if ((mode & 15) == 15)
                {
                }
                else
                {
                    throw new Exception("Error CKB.ReadAttr(pos) A mode=" + Convert.ToString(mode, 16));
                }
                As.Position = nextpos;
                return aA;
            }
            if (kind == 3)
            {
                // Kind 3 uses mode bits 12–15. Modes 0x1000 and 0xC000 read no payload, so aR.r
                // keeps its initial value.
                AC.AR aR = new AC.AR
                {
                    p = pos
                };
                if ((mode & 61440) == 0)
                {
                    // Mode 0x0000 mirrors kind 0's mode 0: the same fg bits 5–7 width codes, the
                    // same 0 and 1 constants, and the same null for code 224.
                    if ((fg & 224) == 0)
                    {
                        aR.r = BitConverter.GetBytes(0L);
                    }
                    else if ((fg & 224) == 32)
                    {
                        aR.r = BitConverter.GetBytes(1L);
                    }
                    else if ((fg & 224) == 64)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                    else if ((fg & 224) == 96)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt16());
                    }
                    else if ((fg & 224) == 128)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt24());
                    }
                    else if ((fg & 224) == 160)
                    {
                        aR.r = BitConverter.GetBytes((long)As.Readuint());
                    }
                    else if ((fg & 224) == 192)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt40());
                    }
                    else
                    {
                        aR.r = null;
                    }
                }
                else if ((mode & 61440) == 4096)
                {
                }
                else if ((mode & 61440) == 8192)
                {
                    // Mode 0x2000 forms a 13-bit value: the next byte supplies bits 5–12 and fg
                    // bits 3–7 supply the low five bits. For example, fg 0x1B with byte 0x02 gives
                    // 0x02 << 5 | 3 = 67.
                    long n = ((long)As.ReadByte()) << 5;
                    n |= ((fg & 0xF8L) >> 3);
                    aR.r = BitConverter.GetBytes(n);
                }
                else if ((mode & 61440) == 12288)
                {
                    // Mode 0x3000: with fg bit 7 clear the byte is kept as a boxed byte; with bit
                    // 7 set the same byte is widened into an 8-byte long array.
                    if ((fg & 128) == 0)
                    {
                        aR.r = As.ReadByte();
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                }
                else if ((mode & 61440) == 16384)
                {
                    // Mode 0x4000 forms a 14-bit value: the next byte supplies bits 6–13 and fg
                    // bits 2–7 the low six bits. For example, fg 0x07 with byte 0x01 gives 64 | 1
                    // = 65.
                    long i = ((long)As.ReadByte()) << 6;
                    i |= ((fg & 0xFCL) >> 2);
                    aR.r = BitConverter.GetBytes(i);
                }
                else if ((mode & 61440) == 20480)
                {
                    // Mode 0x5000 always reads one byte and widens it to an 8-byte long array.
                    aR.r = BitConverter.GetBytes((long)As.ReadByte());
                }
                else if ((mode & 61440) == 24576)
                {
                    // Mode 0x6000: fg bit 7 chooses a one-byte or two-byte unsigned number, both
                    // widened to long.
                    if ((fg & 128) == 0)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt16());
                    }
                }
                else if ((mode & 61440) == 28672)
                {
                    if ((fg & 128) == 0)
                    {
                        // Mode 0x7000 produces 2-byte arrays: a byte cast to short, which is
                        // always 0–255, or a raw ushort when fg bit 7 is set. Mode 0x8000 always
                        // takes the byte-to-short form.
                        aR.r = BitConverter.GetBytes((short)As.ReadByte());
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes(As.ReadUInt16());
                    }
                }
                else if ((mode & 61440) == 32768)
                {
                    aR.r = BitConverter.GetBytes((short)As.ReadByte());
                }
                else if ((mode & 61440) == 36864)
                {
                    if ((fg & 128) == 0)
                    {
                        // Mode 0x9000 decodes exactly like mode 0x6000.
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt16());
                    }
                }
                else if ((mode & 61440) == 40960)
                {
                    if ((fg & 128) == 0)
                    {
                        // Mode 0xA000 decodes exactly like mode 0x3000: a boxed byte when fg bit 7
                        // is clear, an 8-byte long array when it is set.
                        aR.r = As.ReadByte();
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                }
                else if ((mode & 61440) == 45056)
                {
                    // Mode 0xB000 uses fg bits 6–7: 0 keeps a boxed byte, 64 widens a byte to
                    // long, 128 a ushort, and 192 a 3-byte number.
                    if ((fg & 192) == 0)
                    {
                        aR.r = As.ReadByte();
                    }
                    else if ((fg & 192) == 64)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                    else if ((fg & 192) == 128)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt16());
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt24());
                    }
                }
                else if ((mode & 61440) == 49152)
                {
                }
                else if ((mode & 61440) == 53248)
                {
                    // Modes 0xD000 and 0xE000 both keep one boxed byte.
                    aR.r = As.ReadByte();
                }
                else if ((mode & 61440) == 57344)
                {
                    aR.r = As.ReadByte();
                }
                else if ((mode & 61440) == 61440)
                {
                    // Mode 0xF000 follows mode 0xB000. In the three-byte case, ReadUInt24's result
                    // goes straight to BitConverter.GetBytes without a long cast, so that array's
                    // length follows ReadUInt24's return type.
                    if ((fg & 192) == 0)
                    {
                        aR.r = As.ReadByte();
                    }
                    else if ((fg & 192) == 64)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadByte());
                    }
                    else if ((fg & 192) == 128)
                    {
                        aR.r = BitConverter.GetBytes((long)As.ReadUInt16());
                    }
                    else
                    {
                        aR.r = BitConverter.GetBytes(As.ReadUInt24());
                    }
                }
                else
                {
                    throw new Exception("Error CKB.ReadAttrWithout_b(pos) R mode=" + Convert.ToString(mode, 16));
                }
                As.Position = nextpos;
                return aR;
            }
            // Fallback for fg & 3 == 2. This record kind uses mode bits 8–11.
            AC aC = new AC
            {
                p = pos
            };
            if ((mode & 0xF00) == 0x100)
            {
                // Mode 0x100 holds text. fg bits 2–3 give the size of the length field: 4 means
                // one byte, 8 two, 12 three, and 0 means no field and no text. The length is
                // followed by that many UTF-8 bytes. A zero length leaves aC.text unset.
                long textLength = 0L;
                if ((fg & 12) == 4)
                {
                    textLength = As.ReadByte();
                }
                else if ((fg & 12) == 8)
                {
                    textLength = As.ReadUInt16();
                }
                else if ((fg & 12) == 12)
                {
                    textLength = As.ReadUInt24();
                }
                if (textLength != 0L)
                {
                    aC.text = Encoding.UTF8.GetString(As.Read(textLength));
                }
            }
            else if ((mode & 0xF00) == 0xB00)
            {
                // Modes 0xB00, 0xC00 and 0xF00 hand the object to the AC-taking overload, which
                // starts reading just after the flag byte. Mode 0xD00 reads nothing.
                ReadAttrWithout_b(aC);
            }
            else if ((mode & 0xF00) == 0xC00)
            {
                ReadAttrWithout_b(aC);
            }
            else if ((mode & 0xF00) == 0xD00)
            {
            }
            else if ((mode & 0xF00) == 0xF00)
            {
                ReadAttrWithout_b(aC);
            }
            else
            {
                throw new Exception("Error CKB.ReadAttrWithout_b(pos) C mode=" + Convert.ToString(mode, 16));
            }
            // Whatever the overload consumed, the stream is moved to the end offset computed from
            // ReadLen.
            As.Position = nextpos;
            return aC;
        }
        /// <summary>
        /// Fills a caller-supplied AC. It clears the object's lists, records pos, stores
        /// ReadAttr(pos) in Lst, then fetches GetLst(pos). That second result is attached to the
        /// single entry of LstC, else LstA, else LstR, checking each collection's count after Lst
        /// is assigned. The first collection holding exactly one entry wins. If none holds exactly
        /// one, the GetLst result is dropped.
        /// </summary>
        public void GetAttrWithLst(long pos, AC Cret)
        {
            Cret.ClearLst();
            Cret.p = pos;
            Cret.Lst = ReadAttr(pos);
            AC lst = GetLst(pos);
            if (Cret.LstC.Count == 1)
            {
                Cret.LstC[0].Lst = lst;
                return;
            }
            if (Cret.LstA.Count == 1)
            {
                Cret.LstA[0].Lst = lst;
                return;
            }
            if (Cret.LstR.Count == 1)
            {
                Cret.LstR[0].Lst = lst;
            }
        }
        /// <summary>
        /// Returns the payload length of a kind-0 record, or -1 when the flag at pos is another
        /// kind. Mode 0 defers to Read_lenbMode0 with the flag. Mode 1 reports 0. Modes 7 and 14
        /// report one byte. Mode 15 reports -1.
        /// </summary>
        public long Read_lena(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 0)
            {
                if ((mode & 15) == 0)
                {
                    return Read_lenbMode0(fg);
                }
                if ((mode & 15) == 1)
                {
                    return 0L;
                }
                if ((mode & 15) == 7)
                {
                    return 1L;
                }
                if ((mode & 15) == 9)
                {
                    // In mode 9 the length field sits two bytes past the flag, at pos + 3. fg bit
                    // 7 picks a one-byte or two-byte length. For example, with bit 7 set, the
                    // length is the ushort at pos + 3.
                    As.Position += 2L;
                    if ((fg & 128) == 0)
                    {
                        return As.ReadByte();
                    }
                    else
                    {
                        return As.ReadUInt16();
                    }
                }
                else if ((mode & 15) == 14)
                {
                    return 1L;
                }
                else if ((mode & 15) == 15)
                {
                    return -1L;
                }
                throw new Exception("Error CKB.Read_lena(pos) A mode=" + Convert.ToString(mode, 16));
            }
            return -1L;
        }
        /// <summary>
        /// Returns the offset where a kind-0 record's payload starts, matching Read_lena's length.
        /// Returns -1 for other kinds and for modes 1 and 15, which have no payload position. Mode
        /// 0 defers to Read_posbMode0.
        /// </summary>
        public long Read_posa(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 0)
            {
                if ((mode & 15) == 0)
                {
                    return Read_posbMode0(fg);
                }
                if ((mode & 15) == 1)
                {
                    return -1L;
                }
                if ((mode & 15) == 7)
                {
                    // The flag read already advanced the stream to pos + 1, so this returns pos +
                    // 4.
                    As.Position += 3L;
                    return As.Position;
                }
                if ((mode & 15) == 9)
                {
                    // Mode 9 skips the two bytes after the flag and then the one- or two-byte
                    // length field, returning pos + 4 or pos + 5.
                    As.Position += 2L;
                    if ((fg & 128) == 0)
                    {
                        As.Skip(1L);
                    }
                    else
                    {
                        As.Skip(2L);
                    }
                    return As.Position;
                }
                else if ((mode & 15) == 14)
                {
                    // Mode 14's payload starts at pos + 3.
                    As.Position += 2L;
                    return As.Position;
                }
                else if ((mode & 15) == 15)
                {
                    return -1L;
                }
                throw new Exception("Error CKB.Read_posa(pos) A mode=" + Convert.ToString(mode, 16));
            }
            return -1L;
        }
        /// <summary>
        /// Returns the payload length of a kind-3 record, or -1 for other kinds or mode 0xC000.
        /// Mode 0 defers to Read_lenbMode0. Every other nibble reads its length from fields placed
        /// differently per mode. Modes 0x7000 and 0xF000 put the length three bytes past the flag,
        /// and modes 0x8000–0xB000 two bytes past it.
        /// </summary>
        public long Read_lenr(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 3)
            {
                if ((mode & 61440) == 0)
                {
                    return Read_lenbMode0(fg);
                }
                if ((mode & 61440) == 4096)
                {
                    return 0L;
                }
                if ((mode & 61440) == 8192)
                {
                    // Mode 0x2000 rebuilds the same 13-bit number that ReadAttrWithout_b decodes,
                    // here returned as a length.
                    return ((long)(As.ReadByte())) << 5 | ((fg & 0xF8L) >> 3);
                }
                if ((mode & 61440) == 12288)
                {
                    // Mode 0x3000 reports 1 when fg bit 7 is clear; otherwise the following byte
                    // is the length.
                    if ((fg & 128) == 0)
                    {
                        return 1L;
                    }
                    else
                    {
                        return As.ReadByte();
                    }
                }
                if ((mode & 61440) == 16384)
                {
                    // Mode 0x4000 returns the same 14-bit combination ReadAttrWithout_b decodes.
                    return ((long)(As.ReadByte())) << 6 | ((fg & 0xFCL) >> 2);
                }
                if ((mode & 61440) == 20480)
                {
                    return As.ReadByte();
                }
                if ((mode & 61440) == 24576)
                {
                    if ((fg & 128) == 0)
                    {
                        return As.ReadByte();
                    }
                    else
                    {
                        return As.ReadUInt16();
                    }
                }
                else if ((mode & 61440) == 28672)
                {
                    // After skipping three bytes, fg bit 7 chooses a one-byte or two-byte length.
                    As.Position += 3L;
                    if ((fg & 128) == 0)
                    {
                        return As.ReadByte();
                    }
                    else
                    {
                        return As.ReadUInt16();
                    }
                }
                else if ((mode & 61440) == 32768)
                {
                    As.Position += 2L;
                    return As.ReadByte();
                }
                else if ((mode & 61440) == 36864)
                {
                    As.Position += 2L;
                    if ((fg & 128) == 0)
                    {
                        return As.ReadByte();
                    }
                    else
                    {
                        return As.ReadUInt16();
                    }
                }
                else if ((mode & 61440) == 40960)
                {
                    // Mode 0xA000 has the opposite sense to mode 0x3000: bit 7 clear reads a
                    // one-byte length, set reports 1.
                    As.Position += 2L;
                    if ((fg & 128) == 0)
                    {
                        return As.ReadByte();
                    }
                    else
                    {
                        return 1L;
                    }
                }
                else if ((mode & 61440) == 45056)
                {
                    // fg bits 6–7 give the width of the length field: 0 means a fixed length of 1,
                    // and 64, 128 and 192 mean a 1-, 2- or 3-byte length.
                    As.Position += 2L;
                    if ((fg & 192) == 0)
                    {
                        return 1L;
                    }
                    if ((fg & 192) == 64)
                    {
                        return As.ReadByte();
                    }
                    if ((fg & 192) == 128)
                    {
                        return As.ReadUInt16();
                    }
                    return As.ReadUInt24();
                }
                else if ((mode & 61440) == 49152)
                {
                    return -1L;
                }
                else if ((mode & 61440) == 53248)
                {
                    // Modes 0xD000 and 0xE000 always report a one-byte payload.
                    return 1L;
                }
                else if ((mode & 61440) == 57344)
                {
                    return 1L;
                }
                else if ((mode & 61440) == 61440)
                {
                    // Mode 0xF000 uses the same width codes as mode 0xB000, but its length field
                    // sits one byte further on.
                    As.Position += 3L;
                    if ((fg & 192) == 0)
                    {
                        return 1L;
                    }
                    if ((fg & 192) == 64)
                    {
                        return As.ReadByte();
                    }
                    if ((fg & 192) == 128)
                    {
                        return As.ReadUInt16();
                    }
                    return As.ReadUInt24();
                }
                throw new Exception("Error CKB.Read_lenr(pos) R mode=" + Convert.ToString(mode, 16));
            }
            return -1L;
        }
        /// <summary>
        /// Returns where a kind-3 record's payload starts, paired with Read_lenr: each branch skips
        /// the fixed bytes and the length field that Read_lenr reads. It returns -1 for other kinds
        /// and for modes 0x1000 and 0xC000. For example, mode 0x7000 with fg bit 7 set skips to pos
        /// + 4 and then past a two-byte length, returning pos + 6.
        /// </summary>
        public long Read_posr(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 3)
            {
                if ((mode & 61440) == 0)
                {
                    return Read_posbMode0(fg);
                }
                if ((mode & 61440) == 4096)
                {
                    return -1L;
                }
                if ((mode & 61440) == 8192)
                {
                    As.Skip(1L);
                    return As.Position;
                }
                if ((mode & 61440) == 12288)
                {
                    if ((fg & 128) == 0)
                    {
                        // With fg bit 7 clear in mode 0x3000, the length is implied, so the
                        // payload begins right after the flag at pos + 1.
                        return As.Position;
                    }
                    As.Skip(1L);
                    return As.Position;
                }
                else if ((mode & 61440) == 16384)
                {
                    As.Skip(1L);
                    return As.Position;
                }
                else if ((mode & 61440) == 20480)
                {
                    As.Skip(1L);
                    return As.Position;
                }
                else if ((mode & 61440) == 24576)
                {
                    if ((fg & 128) == 0)
                    {
                        As.Skip(1L);
                    }
                    else
                    {
                        As.Skip(2L);
                    }
                    return As.Position;
                }
                else if ((mode & 61440) == 28672)
                {
                    As.Position += 3L;
                    if ((fg & 128) == 0)
                    {
                        As.Skip(1L);
                    }
                    else
                    {
                        As.Skip(2L);
                    }
                    return As.Position;
                }
                else if ((mode & 61440) == 32768)
                {
                    As.Position += 2L;
                    As.Skip(1L);
                    return As.Position;
                }
                else if ((mode & 61440) == 36864)
                {
                    As.Position += 2L;
                    if ((fg & 128) == 0)
                    {
                        As.Skip(1L);
                    }
                    else
                    {
                        As.Skip(2L);
                    }
                    return As.Position;
                }
                else if ((mode & 61440) == 40960)
                {
                    As.Position += 2L;
                    if ((fg & 128) == 0)
                    {
                        As.Skip(1L);
                    }
                    // Mode 0xA000 skips a length byte only when fg bit 7 is clear; when it is set
                    // the payload begins at pos + 3.
                    return As.Position;
                }
                else if ((mode & 61440) == 45056)
                {
                    As.Position += 2L;
                    // A zero width code has no length field, so the payload starts right after the
                    // two skipped bytes. Codes 64, 128 and 192 skip a 1-, 2- or 3-byte length.
                    if ((fg & 192) != 0)
                    {
                        if ((fg & 192) == 64)
                        {
                            As.Skip(1L);
                        }
                        else if ((fg & 192) == 128)
                        {
                            As.Skip(2L);
                        }
                        else
                        {
                            As.Skip(3L);
                        }
                        return As.Position;
                    }
                    return As.Position;
                }
                else if ((mode & 61440) == 49152)
                {
                    return -1L;
                }
                else if ((mode & 61440) == 53248)
                {
                    // Modes 0xD000 and 0xE000 have a fixed one-byte payload starting at pos + 3.
                    As.Position += 2L;
                    return As.Position;
                }
                else if ((mode & 61440) == 57344)
                {
                    As.Position += 2L;
                    return As.Position;
                }
                else if ((mode & 61440) == 61440)
                {
                    As.Position += 3L;
                    if ((fg & 192) != 0)
                    {
                        if ((fg & 192) == 64)
                        {
                            As.Skip(1L);
                        }
                        else if ((fg & 192) == 128)
                        {
                            As.Skip(2L);
                        }
                        else
                        {
                            As.Skip(3L);
                        }
                        return As.Position;
                    }
                    return As.Position;
                }
                throw new Exception("Error CKB.Read_posr(pos) R mode=" + Convert.ToString(mode, 16));
            }
            return -1L;
        }
        /// <summary>
        /// Length query for kind-2 records. Mode 0x100 (text) is rejected with an exception, and
        /// mode 0xD00 has no payload, so it returns -1. Otherwise it skips 3 bytes for mode 0xB00,
        /// none for 0xC00 and 4 for 0xF00, then lets the parameterless overload read from that
        /// position. Other kinds give -1.
        /// </summary>
        public long Read_lenb(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 2)
            {
                if ((mode & 0xF00) == 0x100)
                {
                    throw new Exception("Error CKB.Read_lenb(pos) modeC1");
                }
                if ((mode & 0xF00) == 0xB00)
                {
                    As.Position += 3L;
                }
                else if ((mode & 0xF00) == 0xC00)
                {
                }
                else if ((mode & 0xF00) == 0xD00)
                {
                    return -1L;
                }
                else if ((mode & 0xF00) == 0xF00)
                {
                    As.Position += 4L;
                }
                else
                {
                    throw new Exception("Error CKB.Read_lenb(pos) C mode=" + Convert.ToString(mode, 16));
                }
                return Read_lenb();
            }
            return -1L;
        }
        /// <summary>
        /// Uses the same mode dispatch and skips as Read_lenb, but returns the payload start offset
        /// from the parameterless Read_posb.
        /// </summary>
        public long Read_posb(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 2)
            {
                if ((mode & 0xF00) == 0x100)
                {
                    throw new Exception("Error CKB.Read_posb(pos) modeC1");
                }
                if ((mode & 0xF00) == 0xB00)
                {
                    As.Position += 3L;
                }
                else if ((mode & 0xF00) == 0xC00)
                {
                }
                else if ((mode & 0xF00) == 0xD00)
                {
                    return -1L;
                }
                else if ((mode & 0xF00) == 0xF00)
                {
                    As.Position += 4L;
                }
                else
                {
                    throw new Exception("Error CKB.Read_posb(pos) C mode=" + Convert.ToString(mode, 16));
                }
                return Read_posb();
            }
            return -1L;
        }
        /// <summary>
        /// Returns a kind-2 record's text, or null for other kinds, for mode 0xD00 and for empty
        /// text. In mode 0x100 the length field sits three bytes after the flag, and fg bits 2–3
        /// set its width exactly as ReadAttrWithout_b does. For example, fg 0x06 reads a one-byte
        /// length at pos + 4 and then that many UTF-8 bytes. Modes 0xB00, 0xC00 and 0xF00 skip 3, 0
        /// or 4 bytes and defer to the parameterless Read_text.
        /// </summary>
        public string Read_text(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 2)
            {
                if ((mode & 0xF00) == 0x100)
                {
                    As.Position += 3L;
                    string result = null;
                    long n = 0L;
                    if ((fg & 12) == 4)
                    {
                        n = As.ReadByte();
                    }
                    else if ((fg & 12) == 8)
                    {
                        n = As.ReadUInt16();
                    }
                    else if ((fg & 12) == 12)
                    {
                        n = As.ReadUInt24();
                    }
                    if (n != 0L)
                    {
                        result = Encoding.UTF8.GetString(As.Read(n));
                    }
                    return result;
                }
                if ((mode & 0xF00) == 0xB00)
                {
                    As.Position += 3L;
                }
                else if ((mode & 0xF00) == 0xC00)
                {
                }
                else if ((mode & 0xF00) == 0xD00)
                {
                    return null;
                }
                else if ((mode & 0xF00) == 0xF00)
                {
                    As.Position += 4L;
                }
                else
                {
                    throw new Exception("Error CKB.Read_text(pos) C mode=" + Convert.ToString(mode, 16));
                }
                return Read_text();
            }
            return null;
        }
        /// <summary>
        /// Uses the same kind-2 dispatch as Read_lenb: mode 0x100 throws, mode 0xD00 and non-kind-2
        /// flags give null, and modes 0xB00, 0xC00 and 0xF00 skip 3, 0 or 4 bytes before the
        /// parameterless Read_t reads.
        /// </summary>
        public string Read_t(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 2)
            {
                if ((mode & 0xF00) == 0x100)
                {
                    throw new Exception("Error CKB.Read_t(pos) modeC1");
                }
                if ((mode & 0xF00) == 0xB00)
                {
                    As.Position += 3L;
                }
                else if ((mode & 0xF00) == 0xC00)
                {
                }
                else if ((mode & 0xF00) == 0xD00)
                {
                    return null;
                }
                else if ((mode & 0xF00) == 0xF00)
                {
                    As.Position += 4L;
                }
                else
                {
                    throw new Exception("Error CKB.Read_t(pos) C mode=" + Convert.ToString(mode, 16));
                }
                return Read_t();
            }
            return null;
        }
        /// <summary>
        /// Follows Read_t's dispatch and skips exactly, but finishes with the parameterless Read_n,
        /// so both return null in the same cases.
        /// </summary>
        public string Read_n(long pos)
        {
            As.Position = pos;
            byte fg = As.ReadByte();
            if ((fg & 3) == 2)
            {
                if ((mode & 0xF00) == 0x100)
                {
                    throw new Exception("Error CKB.Read_n(pos) modeC1");
                }
                if ((mode & 0xF00) == 0xB00)
                {
                    As.Position += 3L;
                }
                else if ((mode & 0xF00) == 0xC00)
                {
                }
                else if ((mode & 0xF00) == 0xD00)
                {
                    return null;
                }
                else if ((mode & 0xF00) == 0xF00)
                {
                    As.Position += 4L;
                }
                else
                {
                    throw new Exception("Error CKB.Read_n(pos) C mode=" + Convert.ToString(mode, 16));
                }
                return Read_n();
            }
            return null;
        }
    }
}
