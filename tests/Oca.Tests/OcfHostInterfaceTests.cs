/*
 * Tests the Windows host interface: log filtering by level, and pre-shared keys that persist
 * between host instances sharing an application name. PSK storage is under an ApplicationData
 * folder named after the application, which the test deletes afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UtilitiesLibrary;
using Xunit;

namespace Oca.Tests
{
    // Inside the namespace, so these come before the stack's internal global::OcfHostInterface.
    using Oca.HostInterface.Interfaces;
    using Oca.HostInterface.Windows;

    public class OcfHostInterfaceTests
    {
        /// <summary>
        /// With the level at Warning, the Info call never reaches LogMessage but the Error call
        /// does; the level is set back to Info before the host is disposed.
        /// </summary>
        [Fact]
        public void Log_ReachesLogMessageOnlyUpToTheLogLevel()
        {
            var seen = new List<string>();
            using (var host = new OcfHostInterface())
            {
                host.LogMessage += (s, e) => { lock (seen) seen.Add(e.LogLevel + " " + e.Message); };
                OcfHostInterface.SetLogLevel(LogLevel.Warning);
                OcfHostInterface.LogInfo("host test {0}", 1);
                OcfHostInterface.LogError("host test {0}", 2);
                OcfHostInterface.SetLogLevel(LogLevel.Info);
            }
            Assert.Contains("Error host test 2", seen);
            Assert.DoesNotContain("Info host test 1", seen);
        }

        [Fact]
        public void Psk_IsKeptAcrossRunsAndRemovedOnlyWithItsKey()
        {
            // A GUID in the name gives each run its own storage folder, so keys from earlier runs
            // can't interfere.
            string name = "OcaTests" + Guid.NewGuid().ToString("N");
            try
            {
                using (OcfHostInterface host = Start(name))
                {
                    // The first add succeeds; adding again under the same id fails even with
                    // different bytes, and a key one byte over MaximumPskLength is refused.
                    Assert.True(host.AddPsk("id", new byte[] { 1, 2, 3 }));
                    Assert.False(host.AddPsk("id", new byte[] { 4 }));
                    Assert.False(host.AddPsk("long", new byte[OcfHostInterface.MaximumPskLength + 1]));
                }
                // A second host started with the same name still sees the key, so it was persisted
                // and not held only in memory. Removal needs the exact key bytes, so a wrong key
                // leaves the entry in place.
                using (OcfHostInterface host = Start(name))
                {
                    Assert.Equal(new byte[] { 1, 2, 3 }, host.GetPsk("id"));
                    Assert.False(host.RemovePsk("id", new byte[] { 9 }));
                    Assert.True(host.RemovePsk("id", new byte[] { 1, 2, 3 }));
                    Assert.Null(host.GetPsk("id"));
                }
            }
            finally
            {
                // Deletes the folder under ApplicationData named after the application, with
                // everything in it.
                Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name), true);
            }
        }

        /// <summary>
        /// Creates a host and initializes it through the Windows factory for this test assembly,
        /// using the given name and a 16-byte zero array; the test fails here if Initialize returns
        /// false.
        /// </summary>
        private static OcfHostInterface Start(string name)
        {
            var host = new OcfHostInterface();
            Assert.True(host.Initialize(new OcfHostInterfaceWindowsFactory(Assembly.GetExecutingAssembly(), 0, name, new byte[16], null), 0, 0, 0, 0));
            return host;
        }
    }
}
