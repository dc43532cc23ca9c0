/*
 * Decodes attribute records from the stream As, each starting with a header byte whose low two
 * bits choose among four kinds: a typed list (AC.AL), an A value (AC.AA), an R value (AC.AR) or a
 * plain AC with optional UTF-8 text. The record does not name its layout; the shared mode field
 * does, one nibble per kind, so the same bytes decode differently under different modes. Each
 * reader seeks to the given position, reads the header and takes the record's end from ReadLen(h)
 * plus that position. ReadAttr decodes the whole payload and leaves As at that end. ReadAttrRshort
 * and ReadAttrAshort read only the first payload byte of R or A records and return null for other
 * kinds.
 */
using System;
using System.Collections.Generic;

public partial class TORRORIO
{
public sealed partial class CKB : IDisposable
{
	//// Common
	public object ReadAttr(long pos)
	{
		// Seeking first makes the method independent of where earlier reads left As. Every
		// returning branch sets Position to nextpos, so the next record starts at pos plus
		// ReadLen(h) however many payload bytes the chosen layout consumed.
		As.Position=pos;
		byte h=As.ReadByte();
		long nextpos=ReadLen(h)+pos;
		// 1 gives an AC.AL list, 0 an AC.AA, 3 an AC.AR and 2 a plain AC; each kind then tests its
		// own part of mode (0xF0, 0x0F, 0xF000, 0x0F00).
		int t=h&3;
		if(t==1){
			AC.AL d=new AC.AL{p=pos};
			if((mode&0xF0)==0x00){
				if((h&4)==0){
					// With bit 2 clear the value fits in 13 bits: header bits 3-7 become bits 8-12
					// and the next byte supplies the low eight. So h=0x29 gives tmp=0x28,
					// 0x28<<5=0x500, and a following 0x12 yields 0x512; tmp of zero means a plain
					// byte.
					int tmp=h&248;
					if(tmp==0) d.l=new List<byte>(){As.ReadByte()};
					else       d.l=new List<ushort>(){(ushort)(As.ReadByte()|tmp<<5)};
				}else{
					d.l=new List<ushort>(){As.ReadUInt16()};
				}
			}else if((mode&0xF0)==0x10){
				// Bits 2-7 hold the count minus one, so 1 to 64 floats.
				int n=(h>>2)+1;
				var tmp=new List<float>(n);
				for(int i=0;i<n;i++) tmp.Add(As.Readfloat());
				d.l=tmp;
			}else if((mode&0xF0)==0x50){
				int n=0;
				// Bit 7 selects a long count: bits 3-6 become bits 8-11 and the byte at pos+1 the
				// low eight, reaching 4096 after the increment; otherwise bits 3-6 alone give 1 to
				// 16.
				if((h&0x80)==0x80){
					n=(h&120)<<5;
					n|=As.GetByte(pos+1);
				}else{
					n=(h&120)>>3;
				}
				// Stored counts are one less than the real count, so n is at least 1 from here on.
				n++;
				if((h&0x04)==0){
					if(n==0) d.l=new List<byte>();
					else     d.l=new List<byte>(As.Read(n));
				}else{
					var tmp=new List<ushort>(n);
					// For more than two entries a bitmap precedes the values, its byte count from
					// AC.DivRem(n,8); a set bit i stores entry i as 16 bits, a clear bit as one
					// byte. Two or fewer entries are full 16-bit words.
					if(n>2){
						byte[] data=As.Read(AC.DivRem(n,8));
						for(int i=0;i<n;i++){
							if(AC.ReadBit(data,i)==1) tmp.Add(As.ReadUInt16());
							else                      tmp.Add(As.ReadByte());
						}
					}else{
						for(int i=0;i<n;i++) tmp.Add(As.ReadUInt16());
					}
					d.l=tmp;
				}
			}else if((mode&0xF0)==0x60){
				int n=0;
				if((h&0x80)==0x80){
					// Same long/short scheme on bits 4-6: the short form gives 1 to 8 entries, the
					// long form up to 2048; bits 2-3 then pick the element width.
					n=(h&112)<<4;
					n|=As.GetByte(pos+1);
				}else{
					n=(h&112)>>4;
				}
				n++;
				switch(h&0x0C){
					case 0x04:
						if(n==0) d.l=new List<byte>();
						else     d.l=new List<byte>(As.Read(n));
						break;
					case 0x08:
						var tu=new List<ushort>(n);
						if(n>2){
							byte[] data=As.Read(AC.DivRem(n,8));
							for(int i=0;i<n;i++){
								if(AC.ReadBit(data,i)==1) tu.Add(As.ReadUInt16());
								else                      tu.Add(As.ReadByte());
							}
						}else{
							for(int i=0;i<n;i++) tu.Add(As.ReadUInt16());
						}
						d.l=tu;
						break;
					case 0x0C:
						var tu2=new List<uint>(n);
						if(n>2){
							// Each entry has a two-bit code read by AC.ReadDBit from a map sized
							// by AC.DivRem(n,4): 0 is a byte, 1 a 16-bit, 2 a 24-bit and 3 a
							// 32-bit value.
							byte[] data=As.Read(AC.DivRem(n,4));
							for(int i=0;i<n;i++){
								if(AC.ReadDBit(data,i)==0)      tu2.Add(As.ReadByte());
								else if(AC.ReadDBit(data,i)==1) tu2.Add(As.ReadUInt16());
								else if(AC.ReadDBit(data,i)==2) tu2.Add(As.ReadUInt24());
								else                            tu2.Add(As.Readuint());
							}
						}else{
							for(int i=0;i<n;i++) tu2.Add(As.Readuint());
						}
						d.l=tu2;
						break;
					default:
						var tu8=new List<ulong>(n);
						if(n>2){
							// The 64-bit variant shifts the codes up one step: 0 byte, 1 16-bit, 2
							// 32-bit, 3 64-bit.
							byte[] data=As.Read(AC.DivRem(n,4));
							for(int i=0;i<n;i++){
								if(AC.ReadDBit(data,i)==0)      tu8.Add(As.ReadByte());
								else if(AC.ReadDBit(data,i)==1) tu8.Add(As.ReadUInt16());
								else if(AC.ReadDBit(data,i)==2) tu8.Add(As.Readuint());
								else                            tu8.Add(As.ReadUInt64());
							}
						}else{
							for(int i=0;i<n;i++) tu8.Add(As.ReadUInt64());
						}
						d.l=tu8;
						break;
				}
			}else if((mode&0xF0)==0x70){
				// Counts are encoded as in mode 0x50, but ushort entries are always full width
				// with no bitmap.
				int n=0;
				if((h&0x80)==0x80){
					n=(h&120)<<5;
					n|=As.GetByte(pos+1);
				}else{
					n=(h&120)>>3;
				}
				n++;
				if((h&0x04)==0){
					if(n==0) d.l=new List<byte>();
					else     d.l=new List<byte>(As.Read(n));
				}else{
					var tmp=new List<ushort>(n);
					for(int i=0;i<n;i++) tmp.Add(As.ReadUInt16());
					d.l=tmp;
				}
			}else if((mode&0xF0)==0x80){
				// Mirrors mode 0x60 without width maps: every element has the width chosen by bits
				// 2-3.
				int n=0;
				if((h&0x80)==0x80){
					n=(h&112)<<4;
					n|=As.GetByte(pos+1);
				}else{
					n=(h&112)>>4;
				}
				n++;
				switch(h&0x0C){
					case 0x04:
						if(n==0) d.l=new List<byte>();
						else     d.l=new List<byte>(As.Read(n));
						break;
					case 0x08:
						var tu=new List<ushort>(n);
						for(int i=0;i<n;i++) tu.Add(As.ReadUInt16());
						d.l=tu;
						break;
					case 0x0C:
						var tu2=new List<uint>(n);
						for(int i=0;i<n;i++) tu2.Add(As.Readuint());
						d.l=tu2;
						break;
					default:
						var tu8=new List<ulong>(n);
						for(int i=0;i<n;i++) tu8.Add(As.ReadUInt64());
						d.l=tu8;
						break;
				}
			}else if((mode&0xF0)==0x90){
				// Two byte strings whose lengths come from header bits 2-4 and 5-7, each plus one;
				// h=0x2D gives 4 bytes, then 2 bytes.
				d.l=new List<List<byte>>()
				   {new List<byte>(As.Read((h>>2&7)+1))
				   ,new List<byte>(As.Read((h>>5&7)+1))};
			}else if((mode&0xF0)==0xA0){
				// Three byte strings with two-bit lengths in header bits 2-3, 4-5 and 6-7, so each
				// holds 1 to 4 bytes.
				d.l=new List<List<byte>>()
				   {new List<byte>(As.Read((h>>2&3)+1))
				   ,new List<byte>(As.Read((h>>4&3)+1))
				   ,new List<byte>(As.Read((h>>6&3)+1))};
			}else if((mode&0xF0)==0xD0){
				// Bits 3-7 give 1 to 32 entries and bit 2 picks bytes or 16-bit words.
				int n=(h>>3)+1;
				switch(h&0x04){
					case 0x00:
						if(n==0) d.l=new List<byte>();
						else     d.l=new List<byte>(As.Read(n));
						break;
					default:
						var tmp=new List<ushort>(n);
						for(int i=0;i<n;i++) tmp.Add(As.ReadUInt16());
						d.l=tmp;
						break;
				}
			}else if((mode&0xF0)==0xE0){
				// Bits 4-7 give 1 to 16 entries; bits 2-3 choose byte, 16-bit, float, or double
				// for code 0.
				int n=(h>>4)+1;
				switch(h&0x0C){
					case 0x04:
						if(n==0) d.l=new List<byte>();
						else     d.l=new List<byte>(As.Read(n));
						break;
					case 0x08:
						var tmp=new List<ushort>(n);
						for(int i=0;i<n;i++) tmp.Add(As.ReadUInt16());
						d.l=tmp;
						break;
					case 0x0C:
						var tmp2=new List<float>(n);
						for(int i=0;i<n;i++) tmp2.Add(As.Readfloat());
						d.l=tmp2;
						break;
					default:
						var tmp3=new List<double>(n);
						for(int i=0;i<n;i++) tmp3.Add(As.ReadDouble());
						d.l=tmp3;
						break;
				}
			}else if((mode&0xF0)==0xF0){
				// Same count as mode 0xE0, but codes 0x0C and 0 read unsigned 32- and 64-bit
				// integers instead of floating values.
				int n=(h>>4)+1;
				switch(h&0x0C){
					case 0x04:
						if(n==0) d.l=new List<byte>();
						else     d.l=new List<byte>(As.Read(n));
						break;
					case 0x08:
						var tmp=new List<ushort>(n);
						for(int i=0;i<n;i++) tmp.Add(As.ReadUInt16());
						d.l=tmp;
						break;
					case 0x0C:
						var tmp2=new List<uint>(n);
						for(int i=0;i<n;i++) tmp2.Add(As.Readuint());
						d.l=tmp2;
						break;
					default:
						var tmp3=new List<ulong>(n);
						for(int i=0;i<n;i++) tmp3.Add(As.ReadUInt64());
						d.l=tmp3;
						break;
				}
			}else{ if(t!=0)throw new Exception("Error CKB.ReadAttr(pos) L mode="+Convert.ToString(mode,16));}
			As.Position=nextpos;
			return d;
		}else if(t==0){
			AC.AA d=new AC.AA{p=pos};
			if((mode&0x0F)==0x00){
				// Bits 5-7 choose the payload: 0x00 an empty array, 0x20 one inline byte, 0x40 to
				// 0xC0 a length prefix of 1, 2, 3, 4 or 5 bytes followed by that many bytes, and
				// 0xE0 null.
				switch(h&0xE0){
					case 0x00:
						d.a=new byte[]{};
						break;
					case 0x20:
						d.a=As.ReadByte();
						break;
					case 0x40:
						d.a=As.Read(As.ReadByte());
						break;
					case 0x60:
						d.a=As.Read(As.ReadUInt16());
						break;
					case 0x80:
						d.a=As.Read(As.ReadUInt24());
						break;
					case 0xA0:
						d.a=As.Read(As.Readuint());
						break;
					case 0xC0:
						d.a=As.Read((long)As.ReadUInt40());
						break;
					default:
						d.a=null;
						break;
				}
			}else if((mode&0x0F)==0x01){
			}else if((mode&0x0F)==0x07){
				d.a=As.ReadByte();
			}else if((mode&0x0F)==0x09){
				// Bit 7 picks an 8- or 16-bit length prefix.
				if((h&0x80)==0x00) d.a=As.Read(As.ReadByte());
				else               d.a=As.Read(As.ReadUInt16());
			}else if((mode&0x0F)==0x0E){
				d.a=As.ReadByte();
			}else if((mode&0x0F)==0x0F){
				d.a=null;
			}else{
				throw new Exception("Error CKB.ReadAttr(pos) A mode="+Convert.ToString(mode,16));
			}
			As.Position=nextpos;
			return d;
		}else if(t==3){
			AC.AR d=new AC.AR{p=pos};
			// R mode 0x0000 decodes payloads exactly as A mode 0x00 does.
			if((mode&0xF000)==0x0000){
				switch(h&0xE0){
					case 0x00:
						d.r=new byte[]{};
						break;
					case 0x20:
						d.r=As.ReadByte();
						break;
					case 0x40:
						d.r=As.Read(As.ReadByte());
						break;
					case 0x60:
						d.r=As.Read(As.ReadUInt16());
						break;
					case 0x80:
						d.r=As.Read(As.ReadUInt24());
						break;
					case 0xA0:
						d.r=As.Read(As.Readuint());
						break;
					case 0xC0:
						d.r=As.Read((long)As.ReadUInt40());
						break;
					default:
						d.r=null;
						break;
				}
			}else if((mode&0xF000)==0x1000){
			}else if((mode&0xF000)==0x2000){
				// The length is split: the next byte supplies bits 5 and up, header bits 3-7 the
				// low five, so h=0x1B followed by 2 gives 2*32+3=67 bytes.
				long tmp=(long)As.ReadByte()<<5;
				tmp|=(h&0xF8)>>3;
				d.r=As.Read(tmp);
			}else if((mode&0xF000)==0x3000){
				if((h&0x80)==0x00) d.r=As.ReadByte();
				else               d.r=As.Read(As.ReadByte());
			}else if((mode&0xF000)==0x4000){
				// Like 0x2000 but with six low bits from header bits 2-7, giving lengths up to
				// 16383.
				long tmp=(long)As.ReadByte()<<6;
				tmp|=(h&0xFC)>>2;
				d.r=As.Read(tmp);
			}else if((mode&0xF000)==0x5000){
				d.r=As.Read(As.ReadByte());
			}else if((mode&0xF000)==0x6000){
				if((h&0x80)==0x00) d.r=As.Read(As.ReadByte());
				else               d.r=As.Read(As.ReadUInt16());
			}else if((mode&0xF000)==0x7000){
				if((h&0x80)==0x00) d.r=As.Read(As.ReadByte());
				else               d.r=As.Read(As.ReadUInt16());
			}else if((mode&0xF000)==0x8000){
				d.r=As.Read(As.ReadByte());
			}else if((mode&0xF000)==0x9000){
				if((h&0x80)==0x00) d.r=As.Read(As.ReadByte());
				else               d.r=As.Read(As.ReadUInt16());
			}else if((mode&0xF000)==0xA000){
				if((h&0x80)==0x00) d.r=As.ReadByte();
				else               d.r=As.Read(As.ReadByte());
			}else if((mode&0xF000)==0xB000){
				// Header bits 6-7 choose one inline byte or a length prefix of 1, 2 or 3 bytes.
				if((h&0xC0)==0x00) d.r=As.ReadByte();
				else if((h&0xC0)==0x40) d.r=As.Read(As.ReadByte());
				else if((h&0xC0)==0x80) d.r=As.Read(As.ReadUInt16());
				else                    d.r=As.Read(As.ReadUInt24());
			}else if((mode&0xF000)==0xC000){
			}else if((mode&0xF000)==0xD000){
				d.r=As.ReadByte();
			}else if((mode&0xF000)==0xE000){
				d.r=As.ReadByte();
			}else if((mode&0xF000)==0xF000){
				if((h&0xC0)==0x00) d.r=As.ReadByte();
				else if((h&0xC0)==0x40) d.r=As.Read(As.ReadByte());
				else if((h&0xC0)==0x80) d.r=As.Read(As.ReadUInt16());
				else                    d.r=As.Read(As.ReadUInt24());
			}else{
				throw new Exception("Error CKB.ReadAttr(pos) R mode="+Convert.ToString(mode,16));
			}
			As.Position=nextpos;
			return d;
		}else{
			AC d=new AC{p=pos};
			if((mode&0x0F00)==0x0100){
				// Bits 2-3 give the width of the text length (none, 1, 2 or 3 bytes); a zero
				// length leaves d.text unset rather than decoding an empty string.
				long l=0;
				if((h&0xC)==0x4)
					l=As.ReadByte();
				else if((h&0xC)==0x8)
					l=As.ReadUInt16();
				else if((h&0xC)==0xC)
					l=As.ReadUInt24();
				if(l!=0) d.text=System.Text.Encoding.UTF8.GetString(As.Read(l));
			}else if((mode&0x0F00)==0x0B00){
				// These modes defer to the ReadAttr overload taking the AC object; this method
				// still repositions to nextpos afterwards.
				ReadAttr(d);
			}else if((mode&0x0F00)==0x0C00){
				ReadAttr(d);
			}else if((mode&0x0F00)==0x0D00){
			}else if((mode&0x0F00)==0x0F00){
				ReadAttr(d);
			}else{
				throw new Exception("Error CKB.ReadAttr(pos) C mode="+Convert.ToString(mode,16));
			}
			As.Position=nextpos;
			return d;
		}
	}
	/// <summary>
	/// Returns inline bytes as a byte; for length-prefixed payloads it skips the prefix and returns
	/// only the first byte as a one-byte array. Headers whose low two bits are not 3 give null.
	/// Only the 0xA000, 0xB000, 0xD000, 0xE000 and 0xF000 branches restore As to nextpos; the rest
	/// leave it just past the byte read.
	/// </summary>
	public AC.AR ReadAttrRshort(long pos)
	{
		As.Position=pos;
		byte h=As.ReadByte();
		long nextpos=ReadLen(h)+pos;
		if((h&3)==3){
			AC.AR d=new AC.AR{p=pos};
			if((mode&0xF000)==0x0000){
				switch(h&0xE0){
					case 0x00:
						d.r=new byte[]{};
						break;
					case 0x20:
						d.r=As.ReadByte();
						break;
					case 0x40:
						// Skip widths match the prefixes ReadAttr reads for 0x40 to 0xC0, so the
						// byte read is the first payload byte.
						As.Skip(1);
						d.r=As.Read(1);
						break;
					case 0x60:
						As.Skip(2);
						d.r=As.Read(1);
						break;
					case 0x80:
						As.Skip(3);
						d.r=As.Read(1);
						break;
					case 0xA0:
						As.Skip(4);
						d.r=As.Read(1);
						break;
					case 0xC0:
						As.Skip(5);
						d.r=As.Read(1);
						break;
					default:
						d.r=null;
						break;
				}
			}else if((mode&0xF000)==0x1000){
			}else if((mode&0xF000)==0x2000){
				// Skips the length byte that follows the header in this mode.
				As.Skip(1);
				d.r=As.Read(1);
			}else if((mode&0xF000)==0x3000){
				if((h&0x80)==0x00){
					d.r=As.ReadByte();
				}else{
					As.Skip(1);
					d.r=As.Read(1);
				}
			}else if((mode&0xF000)==0x4000){
				As.Skip(1);
				d.r=As.Read(1);
			}else if((mode&0xF000)==0x5000){
				As.Skip(1);
				d.r=As.Read(1);
			}else if((mode&0xF000)==0x6000){
				if((h&0x80)==0x00){
					As.Skip(1);
					d.r=As.Read(1);
				}else{
					As.Skip(2);
					d.r=As.Read(1);
				}
			}else if((mode&0xF000)==0x7000){
				if((h&0x80)==0x00){
					As.Skip(1);
					d.r=As.Read(1);
				}else{
					As.Skip(2);
					d.r=As.Read(1);
				}
			}else if((mode&0xF000)==0x8000){
				As.Skip(1);
				d.r=As.Read(1);
			}else if((mode&0xF000)==0x9000){
				if((h&0x80)==0x00){
					As.Skip(1);
					d.r=As.Read(1);
				}else{
					As.Skip(2);
					d.r=As.Read(1);
				}
			}else if((mode&0xF000)==0xA000){
				if((h&0x80)==0x00){
					d.r=As.ReadByte();
				}else{
					As.Skip(1);
					d.r=As.Read(1);
				}
				As.Position=nextpos;
			}else if((mode&0xF000)==0xB000){
				if((h&0xC0)==0x00){
					d.r=As.ReadByte();
				}else if((h&0xC0)==0x40){
					As.Skip(1);
					d.r=As.Read(1);
				}else if((h&0xC0)==0x80){
					As.Skip(2);
					d.r=As.Read(1);
				}else{
					As.Skip(3);
					d.r=As.Read(1);
				}
				As.Position=nextpos;
			}else if((mode&0xF000)==0xC000){
			}else if((mode&0xF000)==0xD000){
				d.r=As.ReadByte();
				As.Position=nextpos;
			}else if((mode&0xF000)==0xE000){
				d.r=As.ReadByte();
				As.Position=nextpos;
			}else if((mode&0xF000)==0xF000){
				if((h&0xC0)==0x00){
					d.r=As.ReadByte();
				}else if((h&0xC0)==0x40){
					As.Skip(1);
					d.r=As.Read(1);
				}else if((h&0xC0)==0x80){
					As.Skip(2);
					d.r=As.Read(1);
				}else{
					As.Skip(3);
					d.r=As.Read(1);
				}
				As.Position=nextpos;
			}else{
				throw new Exception("Error CKB.ReadAttrRshort(pos) mode="+Convert.ToString(mode,16));
			}
			return d;
		}else{ return null;}
	}
	/// <summary>
	/// A-kind counterpart of ReadAttrRshort keyed on mode&amp;0x0F: returns null for headers whose
	/// low two bits are not 0, and only modes 0x07, 0x0E and 0x0F move As to nextpos.
	/// </summary>
	public AC.AA ReadAttrAshort(long pos)
	{
		As.Position=pos;
		byte h=As.ReadByte();
		long nextpos=ReadLen(h)+pos;
		if((h&3)==0){
			AC.AA d=new AC.AA{p=pos};
			if((mode&0x0F)==0x00){
				switch(h&0xE0){
					case 0x00:
						d.a=new byte[]{};
						break;
					case 0x20:
						d.a=As.ReadByte();
						break;
					case 0x40:
						// Skipping the length prefix leaves the first payload byte, returned as a
						// one-byte array.
						As.Skip(1);
						d.a=As.Read(1);
						break;
					case 0x60:
						As.Skip(2);
						d.a=As.Read(1);
						break;
					case 0x80:
						As.Skip(3);
						d.a=As.Read(1);
						break;
					case 0xA0:
						As.Skip(4);
						d.a=As.Read(1);
						break;
					case 0xC0:
						As.Skip(5);
						d.a=As.Read(1);
						break;
					default:
						d.a=null;
						break;
				}
			}else if((mode&0x0F)==0x01){
			}else if((mode&0x0F)==0x07){
				d.a=As.ReadByte();
				As.Position=nextpos;
			}else if((mode&0x0F)==0x09){
				// Bit 7 tells whether the prefix to skip is one or two bytes.
				if((h&0x80)==0x00){
					As.Skip(1);
					d.a=As.Read(1);
				}else{
					As.Skip(2);
					d.a=As.Read(1);
				}
			}else if((mode&0x0F)==0x0E){
				d.a=As.ReadByte();
				As.Position=nextpos;
			}else if((mode&0x0F)==0x0F){
				d.a=null;
				As.Position=nextpos;
			}else{
				throw new Exception("Error CKB.ReadAttrAshort(pos) mode="+Convert.ToString(mode,16));
			}
			return d;
		}else{ return null;}
	}
}
};
