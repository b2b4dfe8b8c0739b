using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>Native half of Oca.HostInterface.Interfaces.OcfHostInterface.</summary>
internal struct NativeOcfHostInterface
{
    internal IntPtr Model;
}

/// <summary>Model of an OcfHostInterface block: the factory it was initialized with and its PSK store.</summary>
internal sealed class OcfHostInterfaceModel
{
    internal OcfHostInterfaceFactoryModel Factory;
    /// <summary>Plain file the PSKs are kept in across runs; null until initialized.</summary>
    internal string PskStorePath;
    /// <summary>
    /// Keyed by identity and guarded by a lock on the model, as Factory and PskStorePath are.
    /// </summary>
    internal readonly Dictionary<string, byte[]> Psks = new Dictionary<string, byte[]>();
}

namespace Oca.HostInterface.Interfaces
{
    internal static unsafe partial class NativeModule
    {
        internal static void* New(ulong size)
        {
            return NativeHeap.New(size);
        }

        internal static void Delete(void* block, ulong size)
        {
            NativeHeap.Delete(block, size);
        }

        internal static global::NativeOcfHostInterface* ConstructHostInterface(global::NativeOcfHostInterface* memory)
        {
            return (global::NativeOcfHostInterface*)NativeHeap.Attach(memory, new OcfHostInterfaceModel());
        }

        internal static void DeleteHostInterface(global::NativeOcfHostInterface* native)
        {
            NativeHeap.Delete(native);
        }

        /// <summary>Takes the factory's settings and loads the PSK store of its instance or model; false when already initialized.</summary>
        internal static bool InitializeHostInterface(global::NativeOcfHostInterface* native, global::OcfHostInterfaceFactory* factory)
        {
            OcfHostInterfaceModel model = NativeHeap.Get<OcfHostInterfaceModel>(native);
            OcfHostInterfaceFactoryModel settings = NativeHeap.Get<OcfHostInterfaceFactoryModel>(factory);
            lock (model)
            {
                // Only the first call takes effect; later calls leave the settings and the loaded
                // keys as they are.
                if (model.Factory != null)
                {
                    return false;
                }
                model.Factory = settings;
                // The store belongs to the OCA model, so the executables of one model (the upload tool's GUI and console) share their keys.
                string name = settings.InstanceName ?? (settings.ModelGuid != 0 ? Path.Combine("Oca", settings.ModelGuid.ToString("X16"))
                                                        : settings.ExecutableAssembly != null ? settings.ExecutableAssembly.GetName().Name : "Oca");
                model.PskStorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name, "PskStore.txt");
                if (File.Exists(model.PskStorePath))
                {
                    foreach (string line in File.ReadAllLines(model.PskStorePath))
                    {
                        // One key per line: Base64 of the UTF-8 identity, a space, Base64 of the
                        // key. Base64 has no spaces, so lines without exactly two fields are
                        // skipped.
                        string[] fields = line.Split(' ');
                        if (fields.Length == 2)
                        {
                            // Assignment by indexer, so a later line with the same identity
                            // replaces an earlier one.
                            model.Psks[Encoding.UTF8.GetString(Convert.FromBase64String(fields[0]))] = Convert.FromBase64String(fields[1]);
                        }
                    }
                }
                return true;
            }
        }

        internal static void TerminateHostInterface(global::NativeOcfHostInterface* native)
        {
            OcfHostInterfaceModel model = NativeHeap.Get<OcfHostInterfaceModel>(native);
            if (model != null)
            {
                lock (model)
                {
                    // With Factory cleared, InitializeHostInterface can run again. The keys stay
                    // in memory, and with no path SavePsks writes nothing.
                    model.Factory = null;
                    model.PskStorePath = null;
                }
            }
        }

        internal static byte[] GetPsk(global::NativeOcfHostInterface* native, string identity)
        {
            OcfHostInterfaceModel model = NativeHeap.Get<OcfHostInterfaceModel>(native);
            lock (model)
            {
                byte[] key;
                // A copy, so callers cannot change the stored key.
                return identity != null && model.Psks.TryGetValue(identity, out key) ? (byte[])key.Clone() : null;
            }
        }

        /// <summary>Adds a new identity; false when it is already known, the key is empty or too long, or the store cannot be written.</summary>
        internal static bool AddPsk(global::NativeOcfHostInterface* native, string identity, byte[] key, int maximumLength)
        {
            OcfHostInterfaceModel model = NativeHeap.Get<OcfHostInterfaceModel>(native);
            // These checks read only the arguments, so they need no lock. The key must hold 1 to
            // maximumLength bytes.
            if (string.IsNullOrEmpty(identity) || key == null || key.Length == 0 || key.Length > maximumLength)
            {
                return false;
            }
            lock (model)
            {
                if (model.Psks.ContainsKey(identity))
                {
                    return false;
                }
                // A copy, so later changes to the caller's array do not reach the store.
                model.Psks.Add(identity, (byte[])key.Clone());
                if (!SavePsks(model))
                {
                    // Rolled back so memory matches the file when writing fails.
                    model.Psks.Remove(identity);
                    return false;
                }
                return true;
            }
        }

        /// <summary>Removes an identity whose stored key equals key.</summary>
        internal static bool RemovePsk(global::NativeOcfHostInterface* native, string identity, byte[] key)
        {
            OcfHostInterfaceModel model = NativeHeap.Get<OcfHostInterfaceModel>(native);
            lock (model)
            {
                byte[] stored;
                // Arrays compare by reference, so the contents are compared through their Base64
                // text.
                if (identity == null || key == null || !model.Psks.TryGetValue(identity, out stored) || Convert.ToBase64String(stored) != Convert.ToBase64String(key))
                {
                    return false;
                }
                model.Psks.Remove(identity);
                if (!SavePsks(model))
                {
                    // Restored so memory matches the file when writing fails.
                    model.Psks.Add(identity, stored);
                    return false;
                }
                return true;
            }
        }

        private static bool SavePsks(OcfHostInterfaceModel model)
        {
            // Not initialized or terminated: the change is kept in memory only and counts as
            // saved.
            if (model.PskStorePath == null)
            {
                return true;
            }
            var lines = new List<string>();
            foreach (KeyValuePair<string, byte[]> psk in model.Psks)
            {
                // Same line format that InitializeHostInterface reads.
                lines.Add(Convert.ToBase64String(Encoding.UTF8.GetBytes(psk.Key)) + " " + Convert.ToBase64String(psk.Value));
            }
            // Only I/O and access errors turn into false; any other exception propagates to the
            // caller.
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(model.PskStorePath));
                // The whole file is rewritten on every change.
                File.WriteAllLines(model.PskStorePath, lines);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
