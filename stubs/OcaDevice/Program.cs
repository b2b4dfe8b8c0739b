// Stand-in device: an OMNEO device for tries and tests of the upload tool. Everything it reports comes
// from its command line or from what was uploaded to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using Ixdalin.Omneo.DataTypes;

namespace OcaDevice
{
    internal sealed class Options
    {
        internal string Name, Model = string.Empty, Manufacturer = string.Empty, Serial = string.Empty, Role = string.Empty, Inventory = string.Empty, Label, Interface = "lo";
        internal uint ModelId, ManufacturerCode = 0x1C44;
        internal IPAddress Address = IPAddress.Loopback;
        internal ushort Port, ResetPort = 22973, BootloaderPort = 55000;
        internal int InterfaceIndex;
        internal byte[] Mac;
        internal bool Cap, Failsafe;
        internal byte Nand;
        internal readonly SortedDictionary<ushort, uint[]> Versions = new SortedDictionary<ushort, uint[]>();
        internal readonly Dictionary<ushort, uint[]> After = new Dictionary<ushort, uint[]>();
        internal readonly Dictionary<string, string> Packages = new Dictionary<string, string>();
        /// <summary>With --psk: the key of a TLS identity (null for others); the device then speaks TLS-PSK only.</summary>
        internal Func<string, byte[]> PskLookup;

        internal const string Usage =
            "usage: OcaDevice.exe --name NAME [--model NAME] [--model-id N] [--manufacturer NAME] [--mfr-code N] [--serial S]\n" +
            "         [--role TEXT] [--inventory TEXT] [--version [COMPONENT=]MAJOR.MINOR.BUILD]... [--after COMPONENT=MAJOR.MINOR.BUILD]... \n" +
            "         [--package NAME=VERSION]... [--label TEXT] [--address IP] [--port N] [--if NAME] [--mac AA-BB-CC-DD-EE-FF]\n" +
            "         [--reset-port N] [--bootloader-port N] [--nand 2k|4k] [--psk IDENTITY=PASSPHRASE] [--cap | --failsafe]\n" +
            "  COMPONENT: a number, an OmneoComponent or (CAP) OcpComponent name (default FirmwareUpdate);\n" +
            "  --after: the version a component reports once a new image of it has landed;\n" +
            "  --package: an installed operating-system package (RPM images replace it); --cap: a CAP device (CAP OCP on _ocp._tcp, no OCA);\n" +
            "  --failsafe: a device in fail-safe mode (announced as _ixlato-safe._udp; BOOTP, then its boot file over TFTP);\n" +
            "  --psk: OCA only over TLS-PSK (_ocasec._tcp), the key derived from the passphrase as the tool derives it;\n" +
            "         with --cap, CAP OCP only over TLS-PSK on the port above the announced one.\n" +
            "  Ctrl-C or a line 'quit' on standard input stops the device.";

        internal static Options Parse(string[] args)
        {
            var o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                Func<string> next = () => ++i < args.Length ? args[i] : throw new ArgumentException(a + " needs a value");
                switch (a)
                {
                    case "--name": o.Name = next(); break;
                    case "--model": o.Model = next(); break;
                    case "--model-id": o.ModelId = Number(next()); break;
                    case "--manufacturer": o.Manufacturer = next(); break;
                    case "--mfr-code": o.ManufacturerCode = Number(next()); break;
                    case "--serial": o.Serial = next(); break;
                    case "--label": o.Label = next(); break;
                    case "--address": o.Address = IPAddress.Parse(next()); break;
                    case "--port": o.Port = (ushort)Number(next()); break;
                    case "--reset-port": o.ResetPort = (ushort)Number(next()); break;
                    case "--bootloader-port": o.BootloaderPort = (ushort)Number(next()); break;
                    case "--if": o.Interface = next(); break;
                    case "--mac": o.Mac = next().Split('-', ':').Select(x => Convert.ToByte(x, 16)).ToArray(); break;
                    case "--cap": o.Cap = true; break;
                    case "--failsafe": o.Failsafe = true; break;
                    case "--role": o.Role = next(); break;
                    case "--inventory": o.Inventory = next(); break;
                    case "--nand": o.Nand = next() == "4k" ? (byte)1 : (byte)0; break;
                    case "--version": Version(next(), o.Versions); break;
                    case "--after": Version(next(), o.After); break;
                    case "--psk":
                        string[] psk = next().Split(new[] { '=' }, 2);
                        byte[] key = Ixdalin.Dalrenex.Cryptography.CryptoUtilities.DerivePskFromPassword(psk.Length > 1 ? psk[1] : string.Empty, Oca.HostInterface.Interfaces.OcfHostInterface.MaximumPskLength);
                        o.PskLookup = id => id == psk[0] ? key : null;
                        break;
                    case "--package":
                        string[] kv = next().Split(new[] { '=' }, 2);
                        o.Packages[kv[0]] = kv.Length > 1 ? kv[1] : string.Empty;
                        break;
                    default: throw new ArgumentException("unknown option " + a);
                }
            }
            if (string.IsNullOrEmpty(o.Name))
                throw new ArgumentException("--name is required");
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.Name == o.Interface)
                                   ?? throw new ArgumentException("no interface " + o.Interface);
            o.InterfaceIndex = nic.GetIPProperties().GetIPv4Properties().Index;
            o.Mac = o.Mac ?? nic.GetPhysicalAddress().GetAddressBytes();
            if (o.Mac.Length != 6)
                throw new ArgumentException("--mac needs 6 bytes");
            return o;
        }

        private static uint Number(string s)
        {
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToUInt32(s.Substring(2), 16) : uint.Parse(s);
        }

        private static void Version(string s, IDictionary<ushort, uint[]> into)
        {
            string[] kv = s.Split('=');
            ushort component = (ushort)OmneoComponent.FirmwareUpdate;
            if (kv.Length > 1)
                component = ushort.TryParse(kv[0], out ushort n) ? n : Enum.GetNames(typeof(Ixdalin.CAP.OCP.Data.OcpComponent)).Contains(kv[0])
                    ? (ushort)(Ixdalin.CAP.OCP.Data.OcpComponent)Enum.Parse(typeof(Ixdalin.CAP.OCP.Data.OcpComponent), kv[0]) : (ushort)(OmneoComponent)Enum.Parse(typeof(OmneoComponent), kv[0], true);
            uint[] v = kv[kv.Length - 1].Split('.').Select(uint.Parse).ToArray();
            if (v.Length != 3)
                throw new ArgumentException("version " + s + " is not MAJOR.MINOR.BUILD");
            into[component] = v;
        }
    }

    /// <summary>OCP.1 encoding (AES70-3, big-endian) of the few values the stand-in writes and reads itself.</summary>
    internal static class Enc
    {
        internal static byte[] U16(ushort v) { return new[] { (byte)(v >> 8), (byte)v }; }
        internal static byte[] U32(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        internal static byte[] Str(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? string.Empty);
            return U16((ushort)(s ?? string.Empty).Length).Concat(b).ToArray();
        }

        internal static ushort ReadU16(byte[] d, ref int p) { p += 2; return (ushort)(d[p - 2] << 8 | d[p - 1]); }
        internal static uint ReadU32(byte[] d, ref int p) { p += 4; return (uint)(d[p - 4] << 24 | d[p - 3] << 16 | d[p - 2] << 8 | d[p - 1]); }

        /// <summary>An OcaString: a count of characters, then UTF-8.</summary>
        internal static string ReadStr(byte[] d, ref int p)
        {
            int chars = ReadU16(d, ref p), start = p;
            Decoder decoder = Encoding.UTF8.GetDecoder();
            var one = new char[2];
            for (int n = 0; n < chars; )
                n += decoder.GetChars(d, p++, 1, one, 0);
            return Encoding.UTF8.GetString(d, start, p - start);
        }
    }

    internal static class Program
    {
        private static int Main(string[] args)
        {
            Options options;
            try { options = Options.Parse(args); }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Options.Usage);
                return 2;
            }
            var device = new Device(options);
            if (options.Cap)
                device.StartCap();
            else if (options.Failsafe)
                device.StartFailsafe();
            else
            {
                device.Start();
                device.StartResetListener();
            }
            var quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            new Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) if (line.Trim() == "quit") quit.Set(); }) { IsBackground = true }.Start();
            quit.WaitOne();
            device.Stop();
            return 0;
        }
    }
}
