// Stand-in for the Bonjour (DNS-SD) service: DNS message format (RFC 1035 section 4, RFC 6762 section 18).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Mdns
{
    internal sealed class DnsQuestion
    {
        public string[] Name;
        public ushort Type;
    }

    internal sealed class DnsRecord
    {
        public const ushort A = 1, PTR = 12, TXT = 16, SRV = 33, ANY = 255;

        public string[] Name;
        public ushort Type;
        public bool CacheFlush;
        public uint Ttl;
        public string[] Target;
        public ushort Port;
        public List<string> Txt;
        public IPAddress Address;

        public DnsRecord WithTtl(uint ttl)
        {
            var copy = (DnsRecord)MemberwiseClone();
            copy.Ttl = ttl;
            return copy;
        }
    }

    internal sealed class DnsMessage
    {
        public bool IsResponse;
        public readonly List<DnsQuestion> Questions = new List<DnsQuestion>();
        /// <summary>Written as the answer section; on parsing, the records of all three sections.</summary>
        public readonly List<DnsRecord> Answers = new List<DnsRecord>();
        public readonly List<DnsRecord> Additionals = new List<DnsRecord>();

        public static bool SameName(string[] a, string[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (!string.Equals(a[i], b[i], StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        public static string[] Labels(params string[] parts)
        {
            var labels = new List<string>();
            foreach (string part in parts)
            {
                labels.AddRange(part.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return labels.ToArray();
        }

        public byte[] ToBytes()
        {
            var s = new MemoryStream();
            WriteUInt16(s, 0);
            WriteUInt16(s, (ushort)(IsResponse ? 0x8400 : 0));
            WriteUInt16(s, (ushort)Questions.Count);
            WriteUInt16(s, (ushort)Answers.Count);
            // The authority count is always written as 0, and no authority records are written.
            WriteUInt16(s, 0);
            WriteUInt16(s, (ushort)Additionals.Count);
            foreach (DnsQuestion q in Questions)
            {
                WriteName(s, q.Name);
                WriteUInt16(s, q.Type);
                // The question class is always 1, with the unicast-response bit clear.
                WriteUInt16(s, 1);
            }
            foreach (DnsRecord r in Answers)
            {
                WriteRecord(s, r);
            }
            foreach (DnsRecord r in Additionals)
            {
                WriteRecord(s, r);
            }
            return s.ToArray();
        }

        private static void WriteRecord(MemoryStream s, DnsRecord r)
        {
            WriteName(s, r.Name);
            WriteUInt16(s, r.Type);
            WriteUInt16(s, (ushort)(r.CacheFlush ? 0x8001 : 1));
            WriteUInt16(s, (ushort)(r.Ttl >> 16));
            WriteUInt16(s, (ushort)r.Ttl);
            var data = new MemoryStream();
            // Only A, PTR, SRV and TXT get record data here, and any other type is written with
            // empty data; A writes the first four address bytes.
            switch (r.Type)
            {
                case DnsRecord.A:
                    data.Write(r.Address.GetAddressBytes(), 0, 4);
                    break;
                case DnsRecord.PTR:
                    WriteName(data, r.Target);
                    break;
                case DnsRecord.SRV:
                    // SRV priority and weight are always written as 0 here, and Parse skips them.
                    WriteUInt16(data, 0);
                    WriteUInt16(data, 0);
                    WriteUInt16(data, r.Port);
                    WriteName(data, r.Target);
                    break;
                case DnsRecord.TXT:
                    foreach (string entry in r.Txt)
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(entry);
                        data.WriteByte((byte)Math.Min(bytes.Length, 255));
                        data.Write(bytes, 0, Math.Min(bytes.Length, 255));
                    }
                    if (data.Length == 0)
                    {
                        data.WriteByte(0);
                    }
                    break;
            }
            WriteUInt16(s, (ushort)data.Length);
            data.WriteTo(s);
        }

        private static void WriteName(MemoryStream s, string[] labels)
        {
            foreach (string label in labels)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(label);
                // Labels longer than 63 bytes are cut to 63, and TXT strings to 255, rather than
                // refused.
                s.WriteByte((byte)Math.Min(bytes.Length, 63));
                s.Write(bytes, 0, Math.Min(bytes.Length, 63));
            }
            s.WriteByte(0);
        }

        private static void WriteUInt16(Stream s, ushort value)
        {
            s.WriteByte((byte)(value >> 8));
            s.WriteByte((byte)value);
        }

        /// <summary>Parses a message; throws on a malformed one.</summary>
        public static DnsMessage Parse(byte[] b, int length)
        {
            var m = new DnsMessage { IsResponse = (b[2] & 0x80) != 0 };
            int pos = 12;
            int questions = ReadUInt16(b, 4, length);
            int records = ReadUInt16(b, 6, length) + ReadUInt16(b, 8, length) + ReadUInt16(b, 10, length);
            for (int i = 0; i < questions; i++)
            {
                var q = new DnsQuestion { Name = ReadName(b, ref pos, length) };
                q.Type = ReadUInt16(b, pos, length);
                // The question class, including its unicast-response bit, is skipped unread.
                pos += 4;
                m.Questions.Add(q);
            }
            for (int i = 0; i < records; i++)
            {
                var r = new DnsRecord { Name = ReadName(b, ref pos, length) };
                r.Type = ReadUInt16(b, pos, length);
                r.CacheFlush = (ReadUInt16(b, pos + 2, length) & 0x8000) != 0;
                r.Ttl = ((uint)ReadUInt16(b, pos + 4, length) << 16) | ReadUInt16(b, pos + 6, length);
                int end = pos + 10 + ReadUInt16(b, pos + 8, length);
                pos += 10;
                if (end > length)
                {
                    throw new InvalidDataException("record beyond message");
                }
                // Types other than these four leave Address, Target, Port and Txt unset.
                switch (r.Type)
                {
                    case DnsRecord.A:
                        // An A record whose data is not four bytes gives a null Address instead of
                        // an error.
                        r.Address = end - pos == 4 ? new IPAddress(new[] { b[pos], b[pos + 1], b[pos + 2], b[pos + 3] }) : null;
                        break;
                    case DnsRecord.PTR:
                        r.Target = ReadName(b, ref pos, length);
                        break;
                    case DnsRecord.SRV:
                        r.Port = ReadUInt16(b, pos + 4, length);
                        pos += 6;
                        r.Target = ReadName(b, ref pos, length);
                        break;
                    case DnsRecord.TXT:
                        r.Txt = new List<string>();
                        while (pos < end)
                        {
                            int n = b[pos++];
                            if (n > 0 && pos + n <= end)
                            {
                                r.Txt.Add(Encoding.UTF8.GetString(b, pos, n));
                            }
                            pos += n;
                        }
                        break;
                }
                pos = end;
                m.Answers.Add(r);
            }
            return m;
        }

        private static ushort ReadUInt16(byte[] b, int pos, int length)
        {
            if (pos + 2 > length)
            {
                throw new InvalidDataException("truncated message");
            }
            return (ushort)((b[pos] << 8) | b[pos + 1]);
        }

        private static string[] ReadName(byte[] b, ref int pos, int length)
        {
            var labels = new List<string>();
            int p = pos;
            bool jumped = false;
            for (int jumps = 0; jumps < 64; )
            {
                if (p >= length)
                {
                    throw new InvalidDataException("truncated name");
                }
                int n = b[p];
                if ((n & 0xC0) == 0xC0)
                {
                    if (!jumped)
                    {
                        pos = p + 2;
                    }
                    jumped = true;
                    jumps++;
                    p = ReadUInt16(b, p, length) & 0x3FFF;
                }
                else if (n == 0)
                {
                    if (!jumped)
                    {
                        pos = p + 1;
                    }
                    return labels.ToArray();
                }
                else
                {
                    if (p + 1 + n > length)
                    {
                        throw new InvalidDataException("truncated label");
                    }
                    labels.Add(Encoding.UTF8.GetString(b, p + 1, n));
                    p += 1 + n;
                }
            }
            throw new InvalidDataException("name compression loop");
        }
    }
}
