// The phone stand-in's touch screen: it starts the app's launcher activity, sends the page
// lifecycle, hands registered elements to their renderers, takes the user's touches and sensor
// readings, and prints the visible page. Tests drive it in-process; the Phone program reads the same
// commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Activity = Android.App.Activity;
using ActivityAttribute = Android.App.ActivityAttribute;
using Result = Android.App.Result;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

namespace Phone
{
    public sealed class Driver : IDisposable
    {
        /// <summary>
        /// Pages are laid out in this fixed 360 x 640 area, matching ScreenInfo's scaled size,
        /// rather than the size of a real screen.
        /// </summary>
        const double ScreenWidth = 360, ScreenHeight = 640;

        readonly FormsAppCompatActivity activity;
        readonly SynchronizationContext previousContext;
        readonly Dictionary<VisualElement, IPhoneRenderer> renderers = new Dictionary<VisualElement, IPhoneRenderer>();
        readonly List<string> shown = new List<string>();
        readonly List<string> shownSinceScreen = new List<string>();
        Page visible;
        bool asleep;

        Driver(FormsAppCompatActivity activity, SynchronizationContext previousContext)
        {
            this.activity = activity;
            this.previousContext = previousContext;
        }

        public Application App => activity.Application;

        /// <summary>The page on screen: the top modal page, else the navigation page's current one.</summary>
        public Page Page => visible;

        /// <summary>The alert on screen, until the user answers it.</summary>
        public AlertArguments Alert { get; private set; }

        /// <summary>Everything the phone showed besides the pages since it started.</summary>
        public IReadOnlyList<string> Shown => shown;

        public bool Finished => activity.Finished;

        /// <summary>
        /// Starts the [Activity(MainLauncher = true)] activity of the app's assembly with the
        /// phone's storage in $AREACALC_PHONE_STORAGE, else ~/.areacalc-phone.
        /// </summary>
        public static Driver Start(Assembly appAssembly)
        {
            string home = Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            Device.StorageFolder = Environment.GetEnvironmentVariable("AREACALC_PHONE_STORAGE") ?? Path.Combine(home, ".areacalc-phone");
            Directory.CreateDirectory(Device.StorageFolder);
            // The app's own files folder, which a device always has.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            Device.LastFix = null;
            Device.TakeShown();

            var previous = SynchronizationContext.Current;
            Device.Loop = new UiLoop();
            SynchronizationContext.SetSynchronizationContext(Device.Loop);

            var type = appAssembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (FormsAppCompatActivity)Activator.CreateInstance(type);
            Device.Activity = activity;
            var driver = new Driver(activity, previous);
            MessagingCenter.Subscribe<Page, AlertArguments>(driver, Page.AlertSignalName, (page, alert) => driver.Alert = alert);
            activity.PerformCreate(null);
            driver.App.SendStart();
            driver.Settle();
            return driver;
        }

        public void Dispose()
        {
            Sleep();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }

        void Sleep()
        {
            if (!asleep)
            {
                asleep = true;
                App.SendSleep();
                Device.Loop.Settle(() => true);
            }
        }

        /// <summary>Runs one touch: an alert left unanswered is dismissed first, with its cancel button.</summary>
        void Act(Action touch)
        {
            if (Finished)
            {
                throw new InvalidOperationException("The app has finished.");
            }
            if (Alert != null)
            {
                Answer(false);
            }
            touch();
            Settle();
        }

        void Settle()
        {
            for (int round = 0; round < 20; round++)
            {
                Device.Loop.Settle(() => Alert != null);
                if (Finished || !UpdatePage())
                {
                    break;
                }
            }
            var lines = Device.TakeShown();
            shown.AddRange(lines);
            shownSinceScreen.AddRange(lines);
            if (Finished)
            {
                Sleep();
            }
        }

        /// <summary>Sends appearing and disappearing, creates renderers and lays the page out.</summary>
        bool UpdatePage()
        {
            bool changed = false;
            foreach (var element in App.Descendants().OfType<VisualElement>().Where(e => !e.IsPlatformEnabled).ToList())
            {
                element.IsPlatformEnabled = true;
            }
            Page page = App.MainPage.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;
            while (page is NavigationPage navigation)
            {
                page = navigation.CurrentPage;
            }
            if (page != visible)
            {
                var old = visible;
                visible = page;
                old?.SendDisappearing();
                page.SendAppearing();
                changed = true;
            }
            foreach (var element in page.Descendants().OfType<VisualElement>().Where(e => !renderers.ContainsKey(e)).ToList())
            {
                var type = Registrar.Registered.GetHandlerTypeForObject(element);
                if (type != null && typeof(IPhoneRenderer).IsAssignableFrom(type))
                {
                    var renderer = (IPhoneRenderer)Activator.CreateInstance(type, activity);
                    renderers[element] = renderer;
                    renderer.SetElement(element);
                    changed = true;
                }
            }
            page.Layout(new Rectangle(0, 0, ScreenWidth, ScreenHeight));
            page.ForceLayout();
            return changed;
        }

        // ---- touches ----

        public void Tap(string target, int nth = 1) => Act(() =>
        {
            var item = visible.ToolbarItems.FirstOrDefault(t => t.Text == target);
            if (item != null)
            {
                ((IMenuItemController)item).Activate();
                return;
            }
            var hit = Visible(visible).Where(h => Matches(h.Element, target)).Skip(nth - 1).FirstOrDefault()
                ?? throw new InvalidOperationException("Nothing on screen to tap: " + target);
            Press(hit);
        });

        public void Type(string name, string text) => Act(() =>
        {
            var input = Find<InputView>(name);
            input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            // The whole text is set in one step, so TextChanged fires once for the whole string
            // rather than once per keystroke as with a keyboard. Completed is never raised.
            input.SetValueFromRenderer(InputView.TextProperty, text);
            input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        });

        public void Pick(string name, string indexOrText) => Act(() =>
        {
            var picker = Find<Picker>(name);
            int index = picker.Items.IndexOf(indexOrText);
            if (index < 0 && int.TryParse(indexOrText, out int i))
            {
                index = i;
            }
            if (index < 0 || index >= picker.Items.Count)
            {
                throw new InvalidOperationException($"{name} has no option {indexOrText}");
            }
            // The index is set directly, without the option dialog a real picker opens.
            picker.SetValueFromRenderer(Picker.SelectedIndexProperty, index);
        });

        /// <summary>Flips the switch with this x:Name, or the one in row 1, 2, … of the list with it.</summary>
        public void Toggle(string name, int row = 0) => Act(() =>
        {
            var toggle = row == 0 ? Find<Switch>(name)
                : Visible(((ViewCell)Rows(Find<ListView>(name))[row - 1]).View).Select(h => h.Element).OfType<Switch>().First();
            toggle.SetValueFromRenderer(Switch.IsToggledProperty, !toggle.IsToggled);
        });

        /// <summary>The hardware back button; unhandled on the first page it finishes the activity.</summary>
        public void Back() => Act(() =>
        {
            if (activity.PendingResult != null)
            {
                var pending = activity.PendingResult.Value;
                activity.PendingResult = null;
                activity.PerformActivityResult(pending.RequestCode, Result.Canceled, null);
            }
            else if (!App.MainPage.SendBackButtonPressed())
            {
                activity.Finish();
            }
        });

        /// <summary>Presses the alert's accept button (yes) or its cancel button (no).</summary>
        public void Answer(bool yes)
        {
            var alert = Alert ?? throw new InvalidOperationException("No alert on screen.");
            Alert = null;
            alert.SetResult(yes && alert.Accept != null);
            Settle();
        }

        public void MapClick(double latitude, double longitude) => Act(() => Map().Click(new LatLng(latitude, longitude)));

        public void MarkerClick(int number) => Act(() => Map().ClickMarker(Marker(number)));

        public void Drag(int number, double latitude, double longitude) => Act(() => Map().Drag(Marker(number), new LatLng(latitude, longitude)));

        public void Camera(double latitude, double longitude) => Act(() =>
            Map().MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(latitude, longitude), Map().CameraPosition.Zoom)));

        /// <summary>Picks a place on the Places screen that the app opened.</summary>
        public void Place(double latitude, double longitude, string name = null) => Act(() =>
        {
            var pending = activity.PendingResult ?? throw new InvalidOperationException("No Places screen is open.");
            activity.PendingResult = null;
            Device.Show($"Place picked: {name ?? "place"} ({latitude}, {longitude})");
            activity.PerformActivityResult(pending.RequestCode, Result.Ok, Google.Places.Autocomplete.Result(latitude, longitude));
        });

        public void Compass(double degrees) => Act(() => Device.Read("compass", (float)degrees));

        public void Accelerometer(double x, double y, double z) => Act(() => Device.Read("accel", (float)x, (float)y, (float)z));

        public void Magnetometer(double x, double y, double z) => Act(() => Device.Read("magnet", (float)x, (float)y, (float)z));

        public void Gps(double latitude, double longitude) => Act(() => Device.LastFix = (latitude, longitude));

        /// <summary>Lets the phone's clock run on: timers and animations.</summary>
        public void Wait(int milliseconds) => Act(() => Device.Loop.Advance(milliseconds));

        // ---- reading the screen ----

        /// <summary>The visible element with this x:Name.</summary>
        public T Find<T>(string name) where T : Element
        {
            return Visible(visible).Select(h => h.Element).OfType<T>().FirstOrDefault(e => e.StyleId == name)
                ?? throw new InvalidOperationException($"No {typeof(T).Name} named {name} on screen.");
        }

        /// <summary>The text of the visible label, button or entry with this x:Name.</summary>
        public string Text(string name)
        {
            return TextOf(Visible(visible).Select(h => h.Element).FirstOrDefault(e => e.StyleId == name && (e is Label || e is Button || e is InputView))
                ?? throw new InvalidOperationException($"No text named {name} on screen."));
        }

        /// <summary>The GoogleMap behind the visible map.</summary>
        public GoogleMap Map()
        {
            var map = Find<Xamarin.Forms.Maps.Map>(visible.Descendants().OfType<Xamarin.Forms.Maps.Map>().First().StyleId);
            return (renderers[map] as MapRenderer)?.ShownMap ?? throw new InvalidOperationException("The map is not ready.");
        }

        /// <summary>The markers of the visible map, as "title:latitude,longitude".</summary>
        public string[] Markers() => Map().Markers.Select(m => FormattableString.Invariant($"{m.Title}:{m.Position.Latitude},{m.Position.Longitude}")).ToArray();

        /// <summary>How many points each outline drawn on the visible map has.</summary>
        public int[] Outlines() => Map().Polygons.Select(p => p.Count).ToArray();

        /// <summary>The texts of each row of the visible list with this x:Name.</summary>
        public List<string> RowTexts(string listName)
        {
            var list = Find<ListView>(listName);
            return Rows(list).Select(RowText).ToList();
        }

        Marker Marker(int number) => Map().Markers.FirstOrDefault(m => m.Title == number.ToString())
            ?? throw new InvalidOperationException("No marker " + number);

        sealed class Hit
        {
            public Element Element;
            public ListView List;
            public int Row;
        }

        static IReadOnlyList<Cell> Rows(ListView list)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            return Enumerable.Range(0, items.Count).Select(i => items[i]).ToList();
        }

        /// <summary>Visible elements in tree order, the rows of lists included.</summary>
        static IEnumerable<Hit> Visible(Element element, ListView list = null, int row = -1)
        {
            if (element is VisualElement ve && !ve.IsVisible)
            {
                yield break;
            }
            yield return new Hit { Element = element, List = list, Row = row };
            if (element is ListView listView)
            {
                var rows = Rows(listView);
                for (int i = 0; i < rows.Count; i++)
                {
                    var content = rows[i] is ViewCell cell ? (Element)cell.View : rows[i];
                    foreach (var hit in Visible(content, listView, i))
                    {
                        yield return hit;
                    }
                }
                yield break;
            }
            foreach (var child in element.LogicalChildren)
            {
                foreach (var hit in Visible(child, list, row))
                {
                    yield return hit;
                }
            }
        }

        static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.Text;
                case Button button: return button.Text;
                case InputView input: return input.GetValue(InputView.TextProperty) as string;
                case TextCell cell: return cell.Text;
                default: return null;
            }
        }

        static string SourceOf(Element element)
        {
            var source = element is Image image ? image.Source : element is ImageButton button ? button.Source : null;
            return (source as FileImageSource)?.File;
        }

        static bool Matches(Element element, string target)
        {
            string source = SourceOf(element);
            return element.StyleId == target || TextOf(element)?.Trim() == target
                || (source != null && (source == target || Path.GetFileNameWithoutExtension(source) == target));
        }

        static bool Tappable(Element element)
        {
            for (; element != null && !(element is Page); element = element.Parent)
            {
                if (element is Button || element is ImageButton || (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                {
                    return true;
                }
            }
            return false;
        }

        void Press(Hit hit)
        {
            switch (hit.Element)
            {
                case Button button:
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    imageButton.SendClicked();
                    return;
            }
            for (var element = hit.Element; element != null && element != hit.List && !(element is Page); element = element.Parent)
            {
                var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped((View)element);
                    return;
                }
            }
            if (hit.List == null)
            {
                throw new InvalidOperationException("Nothing to tap there.");
            }
            hit.List.NotifyRowTapped(hit.Row, Rows(hit.List)[hit.Row]);
        }

        /// <summary>The visible page as text, then what the phone showed since the last screen.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            if (Finished)
            {
                text.AppendLine("(the app has finished)");
            }
            else
            {
                text.AppendLine($"== {visible.Title} ==");
                if (visible.ToolbarItems.Count > 0)
                {
                    text.AppendLine("Toolbar: " + string.Join(" | ", visible.ToolbarItems.Select(t => t.Text)));
                }
                Describe(visible, text);
                if (Alert != null)
                {
                    text.AppendLine($"ALERT {Alert.Title}: {Alert.Message} [{string.Join("] [", new[] { Alert.Accept, Alert.Cancel }.Where(b => b != null))}]");
                }
            }
            foreach (var line in shownSinceScreen)
            {
                text.AppendLine("* " + line);
            }
            shownSinceScreen.Clear();
            return text.ToString();
        }

        void Describe(Element element, StringBuilder text)
        {
            if (element is VisualElement ve && !ve.IsVisible)
            {
                return;
            }
            string name = string.IsNullOrEmpty(element.StyleId) ? "" : " " + element.StyleId;
            string tap = Tappable(element) && !(element is Layout) ? " (tap)" : "";
            switch (element)
            {
                case Label label when !string.IsNullOrWhiteSpace(label.Text) || name != "":
                    text.AppendLine($"Label{name}: {label.Text}{tap}");
                    break;
                case Button button:
                    text.AppendLine($"Button{name}: [{button.Text}]");
                    break;
                case ImageButton imageButton:
                    text.AppendLine($"ImageButton{name}: [{SourceOf(imageButton)}]");
                    break;
                case Image image:
                    var bounds = AbsoluteLayout.GetLayoutBounds(image);
                    text.AppendLine($"Image{name}: {SourceOf(image)}{tap}"
                        + (image.Rotation != 0 ? $" rotation {image.Rotation}" : "")
                        + (bounds.Width >= 0 && image.Parent is AbsoluteLayout ? $" at {bounds.X:0.#},{bounds.Y:0.#} size {bounds.Width:0.#}x{bounds.Height:0.#}" : ""));
                    break;
                case InputView input:
                    string value = (string)input.GetValue(InputView.TextProperty);
                    string placeholder = (input as Entry)?.Placeholder ?? (input as SearchBar)?.Placeholder;
                    text.AppendLine($"{input.GetType().Name}{name}: \"{value}\"" + (string.IsNullOrEmpty(value) && placeholder != null ? $" ({placeholder})" : ""));
                    break;
                case Picker picker:
                    text.AppendLine($"Picker{name}: {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "(none)")} of [{string.Join(" | ", picker.Items)}]");
                    break;
                case Switch toggle:
                    text.AppendLine($"Switch{name}: {(toggle.IsToggled ? "on" : "off")}");
                    break;
                case WebView web:
                    text.AppendLine($"WebView{name}:");
                    foreach (var line in HtmlText((web.Source as HtmlWebViewSource)?.Html ?? ""))
                    {
                        text.AppendLine("  " + line);
                    }
                    break;
                case ListView list:
                    var rows = Rows(list);
                    text.AppendLine($"ListView{name}: {rows.Count} rows");
                    for (int i = 0; i < rows.Count; i++)
                    {
                        text.AppendLine($"  {i + 1}. {RowText(rows[i])}");
                    }
                    return;
                case Xamarin.Forms.Maps.Map map:
                    DescribeMap(map, name, text);
                    return;
            }
            foreach (var child in element.LogicalChildren)
            {
                Describe(child, text);
            }
        }

        static string RowText(Cell cell)
        {
            if (cell is TextCell textCell)
            {
                return textCell.Text;
            }
            var view = ((ViewCell)cell).View;
            var parts = Visible(view).Select(h => h.Element).Select(e =>
                e is Switch s ? (s.IsToggled ? "[on]" : "[off]") : e is ImageButton b ? $"[{SourceOf(b)}]" : e is Button button ? $"[{button.Text}]" : TextOf(e));
            return string.Join(" | ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }

        void DescribeMap(Xamarin.Forms.Maps.Map element, string name, StringBuilder text)
        {
            var map = (renderers.TryGetValue(element, out var renderer) ? renderer as MapRenderer : null)?.ShownMap;
            if (map == null)
            {
                text.AppendLine($"Map{name}: (loading)");
                return;
            }
            string type = map.MapType == GoogleMap.MapTypeSatellite ? "Satellite" : map.MapType == GoogleMap.MapTypeHybrid ? "Hybrid" : "Street";
            var camera = map.CameraPosition;
            text.AppendLine($"Map{name}: {type}, camera {camera.Target.Latitude:0.######},{camera.Target.Longitude:0.######} zoom {camera.Zoom:0.#}");
            foreach (var marker in map.Markers)
            {
                text.AppendLine($"  marker {marker.Title} at {marker.Position.Latitude:0.######},{marker.Position.Longitude:0.######}");
            }
            foreach (var polygon in map.Polygons.Where(p => p.Count > 0))
            {
                text.AppendLine($"  outline through {polygon.Count} points");
            }
        }

        static IEnumerable<string> HtmlText(string html)
        {
            string text = Regex.Replace(html, @"<br\s*/?>|</tr>|</p>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</td>", " | ", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return text.Split('\n').Select(l => l.Trim().TrimEnd('|').Trim()).Where(l => l.Length > 0);
        }

        // ---- typed commands ----

        /// <summary>Runs one typed command line; returns false at "quit".</summary>
        public bool Run(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            double D(int i) => double.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                case "tap":
                    var nth = Regex.Match(rest, @"^(.*) #(\d+)$");
                    if (nth.Success)
                        Tap(nth.Groups[1].Value, int.Parse(nth.Groups[2].Value));
                    else
                        Tap(rest);
                    break;
                case "type":
                    Type(words[1], words.Length > 2 ? rest.Substring(words[1].Length).Trim() : "");
                    break;
                case "pick":
                    Pick(words[1], rest.Substring(words[1].Length).Trim());
                    break;
                case "toggle":
                    Toggle(words[1], words.Length > 2 ? int.Parse(words[2]) : 0);
                    break;
                case "back":
                    Back();
                    break;
                case "alert":
                    Answer(words[1] == "yes");
                    break;
                case "map":
                    MapClick(D(1), D(2));
                    break;
                case "marker":
                    MarkerClick(int.Parse(words[1]));
                    break;
                case "drag":
                    Drag(int.Parse(words[1]), D(2), D(3));
                    break;
                case "camera":
                    Camera(D(1), D(2));
                    break;
                case "place":
                    Place(D(1), D(2), words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    break;
                case "compass":
                    Compass(D(1));
                    break;
                case "accel":
                    Accelerometer(D(1), D(2), D(3));
                    break;
                case "magnet":
                    Magnetometer(D(1), D(2), D(3));
                    break;
                case "gps":
                    Gps(D(1), D(2));
                    break;
                case "wait":
                    Wait(int.Parse(words[1]));
                    break;
                case "quit":
                    return false;
                default:
                    throw new InvalidOperationException("Unknown command: " + words[0]);
            }
            return true;
        }
    }
}
