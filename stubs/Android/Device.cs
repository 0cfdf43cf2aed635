// The phone stand-in itself: its storage folder, its UI loop and clock, its sensors and location,
// and the messages it shows besides the app's pages (toasts, alerts, opened addresses, ad requests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class Device
    {
        static readonly List<string> shown = new List<string>();

        /// <summary>Where the phone keeps preferences, app properties and its external storage.</summary>
        public static string StorageFolder { get; internal set; }

        public static Android.App.Activity Activity { get; internal set; }

        /// <summary>The last location fix; null until the user gives one.</summary>
        public static (double Latitude, double Longitude)? LastFix { get; internal set; }

        /// <summary>Raised with a sensor's name ("compass", "accel", "magnet") and its reading.</summary>
        public static event Action<string, float[]> Sensor;

        internal static UiLoop Loop { get; set; }

        /// <summary>Something the phone shows outside the app's pages.</summary>
        public static void Show(string line)
        {
            lock (shown)
            {
                shown.Add(line);
            }
        }

        internal static List<string> TakeShown()
        {
            lock (shown)
            {
                var lines = shown.ToList();
                shown.Clear();
                return lines;
            }
        }

        internal static void Read(string sensor, params float[] values) => Sensor?.Invoke(sensor, values);
    }

    /// <summary>
    /// The UI thread's loop: posted work, timers and animation frames. Time is the phone's own
    /// clock, which moves only when the user waits.
    /// </summary>
    sealed class UiLoop : SynchronizationContext
    {
        const int Frame = 16;
        readonly Queue<Action> queue = new Queue<Action>();
        readonly AutoResetEvent posted = new AutoResetEvent(false);
        readonly List<(long Due, TimeSpan Interval, Func<bool> Callback)> timers = new List<(long, TimeSpan, Func<bool>)>();
        int outstanding;
        long now;

        public readonly Thread Thread = Thread.CurrentThread;
        public readonly PhoneTicker Ticker = new PhoneTicker();

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { d(state); done.Set(); });
                done.Wait();
            }
        }

        public override void OperationStarted() => Interlocked.Increment(ref outstanding);

        public override void OperationCompleted() => Interlocked.Decrement(ref outstanding);

        public override SynchronizationContext CreateCopy() => this;

        public void Enqueue(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
            }
            posted.Set();
        }

        /// <summary>
        /// Timers fall due on the phone's own clock, which moves only in Advance. Xamarin.Forms'
        /// Device.StartTimer on Android fires them as real time passes.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => timers.Add((now + (long)interval.TotalMilliseconds, interval, callback));

        void RunQueued()
        {
            while (true)
            {
                Action action;
                lock (queue)
                {
                    if (queue.Count == 0)
                    {
                        return;
                    }
                    action = queue.Dequeue();
                }
                action();
            }
        }

        /// <summary>
        /// Runs posted work until the app is idle. While an async handler still waits for work on
        /// another thread (and not for the user, a timer or an animation), waits for it to post back.
        /// </summary>
        public void Settle(Func<bool> waitingForUser)
        {
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (true)
            {
                RunQueued();
                if (Volatile.Read(ref outstanding) <= 0 || waitingForUser() || Ticker.Running)
                {
                    return;
                }
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !posted.WaitOne(left))
                {
                    return;
                }
            }
        }

        /// <summary>Moves the clock on, firing timers and animation frames as they fall due.</summary>
        public void Advance(int milliseconds)
        {
            long end = now + milliseconds;
            while (true)
            {
                long next = Ticker.Running ? now + Frame : long.MaxValue;
                if (timers.Count > 0)
                {
                    next = Math.Min(next, timers.Min(t => t.Due));
                }
                if (next > end)
                {
                    break;
                }
                long step = next - now;
                now = next;
                foreach (var timer in timers.Where(t => t.Due <= now).ToList())
                {
                    timers.Remove(timer);
                    if (timer.Callback())
                    {
                        timers.Add((now + (long)timer.Interval.TotalMilliseconds, timer.Interval, timer.Callback));
                    }
                }
                if (Ticker.Running)
                {
                    Ticker.Tick(step);
                }
                RunQueued();
            }
            now = end;
        }
    }

    sealed class PhoneTicker : Ticker
    {
        public bool Running { get; private set; }

        protected override void EnableTimer() => Running = true;

        protected override void DisableTimer() => Running = false;

        public void Tick(long milliseconds) => SendSignals(milliseconds);
    }

    sealed class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => Thread.CurrentThread != Device.Loop.Thread;

        public string RuntimePlatform => Xamarin.Forms.Device.Android;

        /// <summary>
        /// The theme is always Light here, whatever the system setting. On Android it follows the
        /// device's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Device.Loop.Enqueue(action);

        public Ticker CreateTicker() => Device.Loop.Ticker;

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>FNV-1a of the text, as hex.</summary>
        public string GetHash(string input)
        {
            uint hash = 2166136261;
            foreach (char c in input)
            {
                hash = (hash ^ c) * 16777619;
            }
            return hash.ToString("x8");
        }

        /// <summary>
        /// This gives the same FNV-1a hex as GetHash, not an MD5 digest as the Android platform
        /// does.
        /// </summary>
        public string GetMD5Hash(string input) => GetHash(input);

        /// <summary>
        /// Every name gives Color.Default in this stub; Android looks the name up among its system
        /// colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        /// <summary>
        /// Every view measures 0 x 0 here, whatever the constraints. On Android the native view is
        /// measured.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

        /// <summary>
        /// This throws instead of downloading the stream as the Android platform does.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// The address is only recorded as a shown line; nothing is opened, unlike Android, which
        /// starts an activity for it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Device.Show("Opened: " + uri.OriginalString);

        public void QuitApplication() => Device.Activity.Finish();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => Device.Loop.StartTimer(interval, callback);
    }

    /// <summary>A 1080 x 1920 pixel screen at density 3.</summary>
    sealed class ScreenInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Application.Properties, kept as JSON in the phone's storage.</summary>
    sealed class PropertiesStore : IDeserializer
    {
        static string FilePath => Path.Combine(Device.StorageFolder, "properties.json");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = new Dictionary<string, object>();
            if (File.Exists(FilePath))
            {
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                {
                    properties[pair.Key] = pair.Value.ValueKind != JsonValueKind.Number ? pair.Value.ToString()
                        : pair.Value.TryGetInt64(out long whole) ? whole : (object)pair.Value.GetDouble();
                }
            }
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(properties));
            return Task.CompletedTask;
        }
    }
}
