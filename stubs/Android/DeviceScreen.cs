// Stand-in for the device's display and touch screen: shows the app's current page as text and turns typed
// commands into the taps, typing, toggles, swipes and back presses a user would make.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Acr.UserDialogs;
using Android.App;
using Plugin.Connectivity;
using Plugin.Toasts;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;

namespace AndroidStandIn
{
    /// <summary>
    /// Drives the running app the way a user on one phone would. Start launches the MainLauncher
    /// activity on the main loop and subscribes to alerts, toasts and notifications. Run executes
    /// one typed command on that loop, waits until the app settles and returns Render's text: what
    /// was shown meanwhile, then the top page. Each render rebuilds the numbered targets that tap,
    /// type, toggle and swipe look up, so a number refers to the latest render. A crash on the loop
    /// surfaces as an exception from Start or Run, and Stop undoes the subscriptions and ends the
    /// loop.
    /// </summary>
    public sealed class DeviceScreen
    {
        private static DeviceScreen _active;

        private readonly MainLoop _mainLoop = MainLoop.Current;
        private readonly List<string> _shown = new List<string>();
        private readonly Queue<AlertArguments> _alerts = new Queue<AlertArguments>();
        private readonly ConditionalWeakTable<WebView, WebViewRenderer> _renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
        private readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        private List<Target> _targets = new List<Target>();
        private List<Android.Webkit.WebView> _webViews = new List<Android.Webkit.WebView>();

        private DeviceScreen()
        {
        }

        /// <summary>
        /// Starts the activity marked MainLauncher in the entry assembly (or in the given type's assembly),
        /// as Android does when the app is launched, and returns the screen once the app has settled.
        /// </summary>
        public static DeviceScreen Start(Type mainActivityAssemblyMarker = null)
        {
            var assembly = mainActivityAssemblyMarker?.Assembly ?? Assembly.GetEntryAssembly();
            var activityType = assembly.GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

            var screen = new DeviceScreen();
            _active = screen;
            MessagingCenter.Subscribe<Page, AlertArguments>(screen, Page.AlertSignalName, (page, alert) => screen.OnAlert(alert));
            UserDialogs.Toasted += screen.OnToasted;
            ToastNotification.Notified += screen.OnNotified;

            screen._mainLoop.Invoke(() => ((Activity)Activator.CreateInstance(activityType)).Launch());
            screen.WaitUntilSettled();
            return screen;
        }

        /// <summary>
        /// Executes one command and returns what was shown meanwhile (toasts, notifications, alerts,
        /// opened links) followed by the page as it is once the app has settled.
        /// </summary>
        public string Run(string command)
        {
            var words = (command ?? string.Empty).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var verb = words.Length > 0 ? words[0] : string.Empty;
            var argument = words.Length > 1 ? words[1].Trim() : string.Empty;

            // While an alert is open it takes every touch: only its answer gets through. The page in a web
            // view is no touch: its script runs on behind the alert.
            _mainLoop.Invoke(() =>
            {
                if (_alerts.Count == 0 || verb == "ok" || verb == "cancel" || verb == "js")
                    Execute(verb, argument);
            });

            WaitUntilSettled();
            return Render();
        }

        /// <summary>
        /// What was shown since the last call, followed by the current page.
        /// </summary>
        public string Render()
        {
            var page = _mainLoop.Invoke(RenderPage);
            var text = new StringBuilder();
            lock (_shown)
            {
                foreach (var line in _shown)
                    text.AppendLine(line);
                _shown.Clear();
            }
            foreach (var line in page)
                text.AppendLine(line);
            return text.ToString();
        }

        public void Stop()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            UserDialogs.Toasted -= OnToasted;
            ToastNotification.Notified -= OnNotified;
            if (_active == this)
                _active = null;
            _mainLoop.Stop();
        }

        /// <summary>
        /// Shows a line on the screen that is running, or on the console when none is.
        /// </summary>
        internal static void Show(string line)
        {
            var screen = _active;
            if (screen == null)
            {
                Console.WriteLine(line);
                return;
            }
            lock (screen._shown)
                screen._shown.Add(line);
        }

        private void WaitUntilSettled()
        {
            _mainLoop.WaitUntilSettled();
            if (_mainLoop.Crash != null)
                throw new InvalidOperationException("The app crashed.", _mainLoop.Crash);
        }

        private void OnAlert(AlertArguments alert)
        {
            var text = new StringBuilder("[alert] ");
            if (!string.IsNullOrEmpty(alert.Title))
                text.Append(alert.Title).Append(": ");
            text.Append(alert.Message);
            if (alert.Accept != null)
                text.Append(" [ok: ").Append(alert.Accept).Append(']');
            if (alert.Cancel != null)
                text.Append(alert.Accept != null ? " [cancel: " : " [ok: ").Append(alert.Cancel).Append(']');
            Show(text.ToString());
            _alerts.Enqueue(alert);
        }

        private void OnToasted(string message)
        {
            Show($"[toast] {message}");
        }

        private void OnNotified(INotificationOptions options)
        {
            Show($"[notification] {options.Title}: {options.Description}");
        }

        private void Execute(string verb, string argument)
        {
            switch (verb)
            {
                case "tap":
                    Find(argument, TargetKind.Tap)?.Act(null);
                    break;
                case "type":
                    Type(argument);
                    break;
                case "toggle":
                    Find(argument, TargetKind.Toggle)?.Act(null);
                    break;
                case "swipe":
                    Swipe(argument);
                    break;
                case "back":
                    Back();
                    break;
                case "offline":
                case "online":
                    ((Connectivity)CrossConnectivity.Current).SetConnected(verb == "online");
                    break;
                case "js":
                    Js(argument);
                    break;
                case "ok":
                case "cancel":
                    if (_alerts.Count == 0)
                    {
                        Show("[screen] no alert is open");
                        break;
                    }
                    var alert = _alerts.Dequeue();
                    // A single-button alert has only its cancel button, which answers false.
                    alert.SetResult(verb == "ok" && alert.Accept != null);
                    break;
                case "":
                    break;
                default:
                    Show($"[screen] unknown command: {verb}");
                    break;
            }
        }

        /// <summary>
        /// The target numbered N, else the first whose caption is TEXT, else the first whose caption contains it.
        /// </summary>
        private Target Find(string reference, TargetKind kind)
        {
            var candidates = _targets.Where(t => t.Kind == kind).ToList();
            var target = int.TryParse(reference, out var number)
                ? candidates.FirstOrDefault(t => t.Number == number)
                : candidates.FirstOrDefault(t => string.Equals(t.Caption, reference, StringComparison.OrdinalIgnoreCase))
                  ?? candidates.FirstOrDefault(t => t.Caption.Contains(reference, StringComparison.OrdinalIgnoreCase));
            if (target == null)
                Show($"[screen] nothing to {kind.ToString().ToLowerInvariant()} matches \"{reference}\"");
            return target;
        }

        /// <summary>
        /// `type N VALUE`, or `type TEXT VALUE` where TEXT may have several words: the first split whose
        /// left part names an entry wins.
        /// </summary>
        private void Type(string argument)
        {
            var words = argument.Split(' ');
            for (var split = 1; split <= words.Length; split++)
            {
                var reference = string.Join(" ", words.Take(split));
                var value = string.Join(" ", words.Skip(split));
                var candidates = _targets.Where(t => t.Kind == TargetKind.Type);
                var target = int.TryParse(reference, out var number)
                    ? candidates.FirstOrDefault(t => t.Number == number)
                    : candidates.FirstOrDefault(t => t.Caption.Contains(reference, StringComparison.OrdinalIgnoreCase));
                if (target != null)
                {
                    target.Act(value);
                    return;
                }
            }
            Show($"[screen] nothing to type into matches \"{argument}\"");
        }

        private void Swipe(string argument)
        {
            var words = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length != 2 || (words[1] != "left" && words[1] != "right"))
            {
                Show("[screen] swipe N left|right");
                return;
            }
            Find(words[0], TargetKind.Swipe)?.Act(words[1]);
        }

        /// <summary>
        /// The device's back button: the popup on top handles it first, and is closed unless it says it
        /// handled it; otherwise the main page handles it.
        /// </summary>
        private void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return;
            }
            Application.Current.MainPage?.SendBackButtonPressed();
        }

        /// <summary>
        /// The page in the shown web view calls invokeCSharpAction(JSON), which hands the JSON to the method
        /// that the object named jsBridge exports as invokeAction.
        /// </summary>
        private void Js(string json)
        {
            var control = _webViews.FirstOrDefault();
            if (control?.Data == null)
            {
                Show("[screen] no page is loaded in a web view");
                return;
            }
            // Unlike a real Android WebView, no script runs here. The bridge counts as defined
            // only when an evaluated script's text contains that function declaration, and the
            // JSON goes straight to the exported method.
            if (!control.EvaluatedScripts.Any(s => s.Contains("function invokeCSharpAction")))
            {
                Show("[js] ReferenceError: invokeCSharpAction is not defined");
                return;
            }
            var bridge = control.GetJavascriptInterface("jsBridge");
            var method = bridge?.GetType().GetMethods().FirstOrDefault(m =>
                m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name == "invokeAction"
                && m.GetCustomAttribute<Android.Webkit.JavascriptInterfaceAttribute>() != null);
            if (method == null)
            {
                Show("[js] TypeError: jsBridge.invokeAction is not a function");
                return;
            }
            method.Invoke(bridge, new object[] { json });
        }

        private List<string> RenderPage()
        {
            _targets = new List<Target>();
            _webViews = new List<Android.Webkit.WebView>();
            var lines = new List<Line>();
            var popups = PopupNavigation.Instance.PopupStack;
            var page = popups.Count > 0 ? popups[popups.Count - 1] : Application.Current?.MainPage;
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            if (page == null)
                return new List<string> { "== (no page) ==" };

            var header = popups.Count > 0 ? $"== popup {page.GetType().Name}" : $"== {page.GetType().Name}";
            if (!string.IsNullOrEmpty(page.Title))
                header += $": {page.Title}";
            lines.Add(new Line(header + " ==", false));
            page.IsPlatformEnabled = true;
            RenderChildren(page, lines);
            if (_alerts.Count > 0)
                lines.Add(new Line("[screen] an alert is open: answer ok or cancel", false));
            return lines.Select(l => l.Text).ToList();
        }

        private void Render(Element element, List<Line> lines)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible)
                    return;
                // As a renderer does once it shows the element: a page's pending alerts now show.
                visual.IsPlatformEnabled = true;
            }

            var taps = element is View view
                ? view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(r => r.Command != null).ToList()
                : new List<TapGestureRecognizer>();
            if (taps.Count == 0)
            {
                RenderContent(element, lines);
                return;
            }

            var target = AddTarget(TargetKind.Tap, _ =>
            {
                foreach (var recognizer in taps)
                    recognizer.SendTapped((View)element);
            });
            var content = new List<Line>();
            RenderContent(element, content);
            target.Caption = string.Join(" | ", content.Where(l => !l.Interactive).Select(l => l.Text));
            lines.Add(new Line($"[{target.Number}] tap: {target.Caption}", true));
            lines.AddRange(content.Where(l => l.Interactive).Select(l => new Line("  " + l.Text, true)));
        }

        private void RenderContent(Element element, List<Line> lines)
        {
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrEmpty(text))
                        lines.Add(new Line(text, false));
                    break;
                case Button button:
                    var clickable = AddTarget(TargetKind.Tap, _ => button.SendClicked());
                    clickable.Caption = button.Text ?? string.Empty;
                    lines.Add(new Line($"[{clickable.Number}] button: {button.Text}{(button.IsEnabled ? "" : " (disabled)")}", true));
                    break;
                case Entry entry:
                    var input = AddTarget(TargetKind.Type, value =>
                    {
                        // A real keyboard changes the text one key at a time and raises Completed
                        // only when its done key is pressed. Here the whole value is set at once,
                        // and Completed always follows.
                        entry.Text = (string)value;
                        entry.SendCompleted();
                    });
                    input.Caption = $"{entry.Placeholder} {entry.Text}".Trim();
                    lines.Add(new Line($"[{input.Number}] entry: {(string.IsNullOrEmpty(entry.Text) ? $"({entry.Placeholder})" : entry.Text)}", true));
                    break;
                case Switch toggle:
                    var switchTarget = AddTarget(TargetKind.Toggle, _ => toggle.IsToggled = !toggle.IsToggled);
                    switchTarget.Caption = "switch";
                    lines.Add(new Line($"[{switchTarget.Number}] switch: {(toggle.IsToggled ? "on" : "off")}", true));
                    break;
                case Image image:
                    var source = SourceName(image.Source);
                    if (source != null)
                        lines.Add(new Line($"image: {source}", false));
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        lines.Add(new Line("(busy)", false));
                    break;
                case WebView webView:
                    RenderWebView(webView, lines);
                    break;
                case CarouselView carousel:
                    RenderCarousel(carousel, lines);
                    break;
                default:
                    RenderChildren(element, lines);
                    break;
            }
        }

        private void RenderChildren(Element element, List<Line> lines)
        {
            foreach (var child in element.LogicalChildren.ToList())
                Render(child, lines);
        }

        /// <summary>
        /// A web view gets the renderer exported for its type, as when a platform first shows it.
        /// </summary>
        private void RenderWebView(WebView webView, List<Line> lines)
        {
            if (!_renderers.TryGetValue(webView, out var renderer))
            {
                var rendererType = Registrar.Registered.GetHandlerTypeForObject(webView);
                if (rendererType == null)
                    return;
                renderer = (WebViewRenderer)Activator.CreateInstance(rendererType, Forms.Context);
                _renderers.Add(webView, renderer);
                renderer.SetElement(webView);
            }
            var control = renderer.Control;
            _webViews.Add(control);
            lines.Add(new Line(control?.Data == null ? "web: (blank)" : $"web: page of {control.Data.Length} characters", false));
            // A page's media sources are what its player shows.
            foreach (Match source in Regex.Matches(control?.Data ?? string.Empty, "<source[^>]*\\ssrc=\"([^\"]*)\"[^>]*\\stype=\"([^\"]*)\""))
                lines.Add(new Line($"web: video {source.Groups[1].Value} ({source.Groups[2].Value})", false));
        }

        /// <summary>
        /// A carousel shows the item at its Position; its CurrentItem follows, as a platform renderer keeps it.
        /// Swiping left shows the next item, right the previous one, wrapping round only when it loops.
        /// </summary>
        private void RenderCarousel(CarouselView carousel, List<Line> lines)
        {
            var items = Items(carousel);
            if (items.Count == 0)
                return;
            var position = Math.Clamp(carousel.Position, 0, items.Count - 1);
            if (carousel.Position != position)
                carousel.Position = position;
            if (!Equals(carousel.CurrentItem, items[position]))
                carousel.CurrentItem = items[position];

            var target = AddTarget(TargetKind.Swipe, direction =>
            {
                var next = carousel.Position + ((string)direction == "left" ? 1 : -1);
                if (carousel.Loop)
                    next = (next + items.Count) % items.Count;
                carousel.Position = Math.Clamp(next, 0, items.Count - 1);
                carousel.CurrentItem = items[carousel.Position];
            });
            target.Caption = "carousel";
            lines.Add(new Line($"[{target.Number}] carousel: item {position + 1} of {items.Count}", true));
            var content = new List<Line>();
            Render(ItemView(carousel, items[position]), content);
            lines.AddRange(content.Select(l => new Line("  " + l.Text, true)));
        }

        private static List<object> Items(ItemsView itemsView)
        {
            return itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        }

        /// <summary>
        /// The view made from the item template for an item, made once and kept while the item is shown,
        /// with the item as its binding context and the items view as its parent.
        /// </summary>
        private View ItemView(ItemsView itemsView, object item)
        {
            var views = _itemViews.GetOrCreateValue(itemsView);
            if (views.TryGetValue(item, out var view))
                return view;

            var template = itemsView.ItemTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, itemsView);
            view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            itemsView.AddLogicalChild(view);
            views[item] = view;
            return view;
        }

        private static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case null:
                    return null;
                default:
                    return source.GetType().Name;
            }
        }

        private Target AddTarget(TargetKind kind, Action<object> act)
        {
            var target = new Target(_targets.Count + 1, kind, act);
            _targets.Add(target);
            return target;
        }

        private enum TargetKind
        {
            Tap,
            Type,
            Toggle,
            Swipe
        }

        private sealed class Target
        {
            public Target(int number, TargetKind kind, Action<object> act)
            {
                Number = number;
                Kind = kind;
                Act = act;
            }

            public int Number { get; }

            public TargetKind Kind { get; }

            public Action<object> Act { get; }

            public string Caption { get; set; } = string.Empty;
        }

        private sealed class Line
        {
            public Line(string text, bool interactive)
            {
                Text = text;
                Interactive = interactive;
            }

            public string Text { get; }

            /// <summary>
            /// The line of a numbered view or one shown inside it, kept apart from a tappable view's caption.
            /// </summary>
            public bool Interactive { get; }
        }
    }
}
