using System;
using System.IO;
using Phone;

namespace AreaCalc.Tests
{
    /// <summary>Each test gets a new phone with empty storage, started from the launcher activity.</summary>
    public abstract class PhoneTest : IDisposable
    {
        protected readonly string Home = Path.Combine(Path.GetTempPath(), "areacalc-" + Guid.NewGuid());
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        Driver phone;

        protected PhoneTest()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
        }

        protected Driver Phone => phone ??= Start();

        /// <summary>Starts the app again (the previous run ends first), on the same storage.</summary>
        protected Driver Start()
        {
            phone?.Dispose();
            return phone = Driver.Start(typeof(Droid.MainActivity).Assembly);
        }

        public void Dispose()
        {
            phone?.Dispose();
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Directory.Delete(Home, true);
        }
    }
}
