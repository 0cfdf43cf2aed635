// Stand-in of Xamarin.Essentials' device side, on the phone stand-in: the members the app calls.
// Preferences persist in the phone's storage; Launcher and Email show what they open; sensors and
// location deliver the readings typed on the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// Empty in this stub, while Xamarin.Essentials' Init registers the activity that its later
        /// calls use.
        /// </summary>
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }
    }

    public static class Preferences
    {
        static string FilePath => Path.Combine(Phone.Device.StorageFolder, "preferences.json");

        static Dictionary<string, JsonElement> Load()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }

        static T Get<T>(string key, T defaultValue)
        {
            return Load().TryGetValue(key, out var value) ? value.Deserialize<T>() : defaultValue;
        }

        static void Set<T>(string key, T value)
        {
            var all = Load();
            all[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
        }

        public static int Get(string key, int defaultValue) => Get<int>(key, defaultValue);
        public static double Get(string key, double defaultValue) => Get<double>(key, defaultValue);
        public static string Get(string key, string defaultValue) => Get<string>(key, defaultValue);
        public static void Set(string key, int value) => Set<int>(key, value);
        public static void Set(string key, double value) => Set<double>(key, value);
        public static void Set(string key, string value) => Set<string>(key, value);
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Phone.Device.Show("Opened: " + uri.OriginalString);
            return Task.CompletedTask;
        }
    }

    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class EmailAttachment : FileBase
    {
        public EmailAttachment(string fullPath) : base(fullPath)
        {
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            // Shows the message and each attachment's size instead of opening a mail app's
            // composer as Xamarin.Essentials does.
            Phone.Device.Show($"Email composer: subject \"{message.Subject}\", body \"{message.Body}\"");
            foreach (var attachment in message.Attachments)
            {
                var file = new FileInfo(attachment.FullPath);
                Phone.Device.Show($"  attachment {file.FullName} ({(file.Exists ? file.Length + " bytes" : "missing")})");
            }
            return Task.CompletedTask;
        }
    }

    public enum GeolocationAccuracy
    {
        Default,
        Lowest,
        Low,
        Medium,
        High,
        Best
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
            DesiredAccuracy = accuracy;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        static Location Fix()
        {
            var fix = Phone.Device.LastFix;
            return fix == null ? null : new Location { Latitude = fix.Value.Latitude, Longitude = fix.Value.Longitude };
        }

        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Fix());

        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Fix());
    }

    public enum SensorSpeed
    {
        Default,
        UI,
        Game,
        Fastest
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
    }

    public class PermissionException : UnauthorizedAccessException
    {
    }

    /// <summary>Delivers the phone's readings of one sensor while it is started.</summary>
    sealed class PhoneSensor
    {
        readonly string name;
        readonly Action<float[]> deliver;

        public PhoneSensor(string name, Action<float[]> deliver)
        {
            this.name = name;
            this.deliver = deliver;
        }

        public void Start()
        {
            // Removing the handler before adding it lets a second start pass quietly here, whereas
            // Xamarin.Essentials throws InvalidOperationException when a sensor that is already
            // monitoring is started.
            Phone.Device.Sensor -= OnReading;
            Phone.Device.Sensor += OnReading;
        }

        public void Stop() => Phone.Device.Sensor -= OnReading;

        void OnReading(string sensor, float[] values)
        {
            if (sensor == name)
            {
                deliver(values);
            }
        }
    }

    public readonly struct CompassData
    {
        public CompassData(double headingMagneticNorth)
        {
            HeadingMagneticNorth = headingMagneticNorth;
        }

        public double HeadingMagneticNorth { get; }
    }

    public class CompassChangedEventArgs : EventArgs
    {
        public CompassChangedEventArgs(CompassData reading)
        {
            Reading = reading;
        }

        public CompassData Reading { get; }
    }

    public static class Compass
    {
        static readonly PhoneSensor sensor = new PhoneSensor("compass", v => ReadingChanged?.Invoke(null, new CompassChangedEventArgs(new CompassData(v[0]))));

        public static event EventHandler<CompassChangedEventArgs> ReadingChanged;

        /// <summary>
        /// The speed argument is ignored: readings arrive only when typed on the phone.
        /// </summary>
        public static void Start(SensorSpeed sensorSpeed) => sensor.Start();

        public static void Stop() => sensor.Stop();
    }

    public readonly struct AccelerometerData
    {
        public AccelerometerData(float x, float y, float z)
        {
            Acceleration = new Vector3(x, y, z);
        }

        public Vector3 Acceleration { get; }
    }

    public class AccelerometerChangedEventArgs : EventArgs
    {
        public AccelerometerChangedEventArgs(AccelerometerData reading)
        {
            Reading = reading;
        }

        public AccelerometerData Reading { get; }
    }

    public static class Accelerometer
    {
        static readonly PhoneSensor sensor = new PhoneSensor("accel", v => ReadingChanged?.Invoke(null, new AccelerometerChangedEventArgs(new AccelerometerData(v[0], v[1], v[2]))));

        public static event EventHandler<AccelerometerChangedEventArgs> ReadingChanged;

        public static void Start(SensorSpeed sensorSpeed) => sensor.Start();

        public static void Stop() => sensor.Stop();
    }

    public readonly struct MagnetometerData
    {
        public MagnetometerData(float x, float y, float z)
        {
            MagneticField = new Vector3(x, y, z);
        }

        public Vector3 MagneticField { get; }
    }

    public class MagnetometerChangedEventArgs : EventArgs
    {
        public MagnetometerChangedEventArgs(MagnetometerData reading)
        {
            Reading = reading;
        }

        public MagnetometerData Reading { get; }
    }

    public static class Magnetometer
    {
        static readonly PhoneSensor sensor = new PhoneSensor("magnet", v => ReadingChanged?.Invoke(null, new MagnetometerChangedEventArgs(new MagnetometerData(v[0], v[1], v[2]))));

        public static event EventHandler<MagnetometerChangedEventArgs> ReadingChanged;

        public static void Start(SensorSpeed sensorSpeed) => sensor.Start();

        public static void Stop() => sensor.Stop();
    }
}
