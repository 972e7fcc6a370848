// Stands in for the person holding the phone: runs typed commands (taps, typing, picks, answers
// to alerts) against the app on the UI thread and prints what they did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AListView = Android.Widget.ListView;
using ATextView = Android.Widget.TextView;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace WearCalc.Device
{
    public sealed class Commands
    {
        public const string Help =
@"commands:
  help                          this list
  screen                        print the current screen
  tap <target>                  tap a button, a picker with a list dialog, a switch or check box,
                                or the view whose tap recognizer (its own or an ancestor's) fires
  type <target> [text]          set the text of an Entry/Editor (or the first one inside target);
                                the text is the rest of the line, none clears it
  submit <target>               press the keyboard's done key in an Entry (Completed)
  pick <picker> <index>         select item <index> (through the list dialog if it has one)
  choose <row>                  tap row <row> of the open list dialog
  toggle <target>               flip a Switch (or a check box)
  check <target> / uncheck <target>   set IsChecked of a CheckBox or a view with IsCheckedProperty
  select <list> <row>           tap row <row> of a ListView
  action <list> <row> <item>    run the context action <item> of a ListView row
  back                          the back key
  accept                        press the accept button of the open alert or prompt
  cancel                        press cancel of the open alert, action sheet, prompt or dialog
  answer <text>                 press the action sheet button <text>, or enter <text> in a prompt
  wait <ms>                     let the app run for <ms> milliseconds
  waitfor <text> [ms]           wait until the screen shows <text> (default 10000 ms)
  network off|on                switch the phone's network off or on
  native <target>               the native control of an Entry, Editor or Picker renderer (or
                                of the first one inside target)
  quit                          end the device
targets: an AutomationId, else the visible text of a button, then of a label, else an entry's
placeholder or a picker's title; Outer/Inner finds Inner inside Outer. Quote a target that
has spaces where more arguments follow: type ""First name"" Ann";

        private readonly Phone _phone;

        public Commands(Phone phone)
        {
            _phone = phone;
        }

        private Platform Platform
        {
            get { return _phone.Platform; }
        }

        /// <summary>
        /// The screen as text, brought up to date first.
        /// </summary>
        public string RenderScreen()
        {
            return _phone.Looper.Send(() =>
            {
                Platform?.Refresh();
                return Screen.Render(Platform);
            });
        }

        /// <summary>
        /// Runs one command line and prints its outcome; false when the device should end.
        /// </summary>
        public bool Execute(string line)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string name = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            try
            {
                switch (name)
                {
                    case "help":
                        Console.WriteLine(Help);
                        return true;
                    case "quit":
                    case "exit":
                        return false;
                    case "screen":
                        Console.Write(RenderScreen());
                        return true;
                    case "wait":
                        Thread.Sleep(ParseInt(rest, "wait <ms>"));
                        _phone.Settle();
                        return true;
                    case "waitfor":
                        WaitFor(rest);
                        return true;
                    case "network":
                        Network(rest);
                        return true;
                    default:
                        Console.WriteLine(_phone.Looper.Send(() =>
                        {
                            string outcome = Run(name, rest);
                            Platform?.Refresh();
                            return outcome;
                        }));
                        _phone.Settle();
                        return true;
                }
            }
            catch (DeviceException ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex);
            }
            return true;
        }

        private string Run(string name, string rest)
        {
            Platform?.Refresh();
            switch (name)
            {
                case "tap":
                    NoOverlay();
                    return Tap(Unquote(rest));
                case "type":
                    NoOverlay();
                    return Type(rest);
                case "submit":
                    NoOverlay();
                    return Submit(Unquote(rest));
                case "pick":
                    NoOverlay();
                    return Pick(rest);
                case "choose":
                    return Choose(ParseInt(rest, "choose <row>"));
                case "toggle":
                    NoOverlay();
                    return SetChecked(Unquote(rest), null);
                case "check":
                    NoOverlay();
                    return SetChecked(Unquote(rest), true);
                case "uncheck":
                    NoOverlay();
                    return SetChecked(Unquote(rest), false);
                case "select":
                    NoOverlay();
                    return Select(rest);
                case "action":
                    NoOverlay();
                    return Action(rest);
                case "back":
                    return Back();
                case "accept":
                    return Accept();
                case "cancel":
                    return Cancel();
                case "answer":
                    return Answer(rest);
                case "native":
                    return Native(Unquote(rest));
                default:
                    throw new DeviceException("unknown command '" + name + "' (help lists them)");
            }
        }

        private string Tap(string target)
        {
            Element element = Find(target);
            switch (element)
            {
                case Button button:
                    if (!button.IsEnabled)
                    {
                        return "tap: " + target + " is disabled, nothing happens";
                    }
                    // Only Clicked, and the button's Command, is raised here; a finger on a phone
                    // also raises Pressed and Released.
                    button.SendClicked();
                    return "tapped " + target;
                case ImageButton imageButton:
                    if (!imageButton.IsEnabled)
                    {
                        return "tap: " + target + " is disabled, nothing happens";
                    }
                    imageButton.SendClicked();
                    return "tapped " + target;
                case Picker picker:
                    AView control = NativeControl(picker);
                    if (control == null || !control.HasOnClickListeners)
                    {
                        throw new DeviceException(target + " opens no list dialog here; use pick " + target + " <index>");
                    }
                    control.PerformClick();
                    return "tapped " + target;
                case Switch toggle:
                    ((IElementController)toggle).SetValueFromRenderer(Switch.IsToggledProperty, !toggle.IsToggled);
                    return "tapped " + target + ": " + (toggle.IsToggled ? "on" : "off");
                case CheckBox checkBox:
                    ((IElementController)checkBox).SetValueFromRenderer(CheckBox.IsCheckedProperty, !checkBox.IsChecked);
                    return "tapped " + target + ": " + (checkBox.IsChecked ? "checked" : "unchecked");
            }
            for (Element current = element; current != null && !(current is Page); current = current.Parent)
            {
                TapGestureRecognizer recognizer = Screen.TapRecognizer(current);
                if (recognizer != null)
                {
                    recognizer.SendTapped((View)current);
                    return "tapped " + target;
                }
            }
            if (element is InputView)
            {
                throw new DeviceException(target + " is a text field; use type " + target + " <text>");
            }
            throw new DeviceException(target + " is not tappable (" + element.GetType().Name + ")");
        }

        /// <summary>
        /// The whole text is set in one step from the renderer side, so TextChanged and bindings
        /// see a single change. Typing on a phone changes the text once per key.
        /// </summary>
        private string Type(string rest)
        {
            string text;
            string target = FirstArgument(rest, out text);
            Element element = Find(target);
            InputView input = element as InputView
                ?? Screen.VisibleElements(element).OfType<InputView>().FirstOrDefault(v => v is Entry || v is Editor);
            if (input == null)
            {
                throw new DeviceException(target + " has no Entry or Editor");
            }
            if (!input.IsEnabled || input.IsReadOnly)
            {
                throw new DeviceException(target + " does not take text (disabled or read-only)");
            }
            ((IElementController)input).SetValueFromRenderer(InputView.TextProperty, text);
            return "typed " + Screen.Quote(text) + " into " + target;
        }

        private string Submit(string target)
        {
            Element element = Find(target);
            Entry entry = element as Entry ?? Screen.VisibleElements(element).OfType<Entry>().FirstOrDefault();
            if (entry == null)
            {
                throw new DeviceException(target + " has no Entry");
            }
            entry.SendCompleted();
            return "submitted " + target;
        }

        private string Pick(string rest)
        {
            int index;
            string target = LastArgument(rest, "pick <picker> <index>", out index);
            var picker = Find(target) as Picker ?? throw new DeviceException(target + " is not a picker");
            AView control = NativeControl(picker);
            if (control != null && control.HasOnClickListeners)
            {
                control.PerformClick();
                if (Dialog.Showing.Count == 0)
                {
                    throw new DeviceException("tapping " + target + " opened no list dialog");
                }
                return Choose(index).Replace("chose", "picked");
            }
            if (index < -1 || index >= picker.Items.Count)
            {
                throw new DeviceException(target + " has " + picker.Items.Count + " items; no index " + index);
            }
            ((IElementController)picker).SetValueFromRenderer(Picker.SelectedIndexProperty, index);
            return "picked " + index + " in " + target + ": " + Screen.Quote(index >= 0 ? picker.Items[index] : string.Empty);
        }

        private string Choose(int row)
        {
            if (Platform.Popups.Count > 0)
            {
                throw new DeviceException("an alert is open; accept, cancel or answer it");
            }
            Dialog dialog = Dialog.Showing.LastOrDefault() ?? throw new DeviceException("no list dialog is open");
            AListView list = Screen.NativeViews(dialog.DecorView).OfType<AListView>().FirstOrDefault()
                ?? throw new DeviceException("the open dialog has no list");
            int count = list.Adapter?.Count ?? 0;
            if (row < 0 || row >= count)
            {
                throw new DeviceException("the list has " + count + " rows; no row " + row);
            }
            // The listener gets no row view and the row number as its id, whereas a touch on
            // Android passes the row's view and the adapter's item id.
            list.PerformItemClick(null, row, row);
            return "chose " + row + ": " + list.Adapter.GetItem(row);
        }

        private string SetChecked(string target, bool? value)
        {
            Element element = Find(target);
            if (element is Switch toggle)
            {
                bool on = value ?? !toggle.IsToggled;
                ((IElementController)toggle).SetValueFromRenderer(Switch.IsToggledProperty, on);
                return target + ": " + (on ? "on" : "off");
            }
            BindableProperty property = Screen.IsCheckedProperty(element)
                ?? throw new DeviceException(target + " is neither a switch nor a check box");
            bool isChecked = value ?? !(bool)element.GetValue(property);
            ((IElementController)element).SetValueFromRenderer(property, isChecked);
            return target + ": " + (isChecked ? "checked" : "unchecked");
        }

        private string Select(string rest)
        {
            int row;
            string target = LastArgument(rest, "select <list> <row>", out row);
            ListView list = FindList(target);
            var items = list.TemplatedItems;
            if (row < 0 || row >= items.Count)
            {
                throw new DeviceException(target + " has " + items.Count + " rows; no row " + row);
            }
            ((IListViewController)list).NotifyRowTapped(row, items[row]);
            return "selected row " + row + " of " + target;
        }

        private string Action(string rest)
        {
            string afterList;
            string target = FirstArgument(rest, out afterList);
            string menuText;
            string rowText = FirstArgument(afterList, out menuText);
            int row = ParseInt(rowText, "action <list> <row> <menu item text>");
            ListView list = FindList(target);
            var items = list.TemplatedItems;
            if (row < 0 || row >= items.Count)
            {
                throw new DeviceException(target + " has " + items.Count + " rows; no row " + row);
            }
            MenuItem item = items[row].ContextActions.FirstOrDefault(m => m.Text == menuText)
                ?? throw new DeviceException("row " + row + " has no action " + Screen.Quote(menuText));
            ((IMenuItemController)item).Activate();
            return "ran " + Screen.Quote(menuText) + " on row " + row + " of " + target;
        }

        private string Back()
        {
            if (Platform.Popups.Count > 0 || Dialog.Showing.Count > 0)
            {
                return "back: " + Cancel();
            }
            if (_phone.Activity.IsFinishing)
            {
                throw new DeviceException("the activity has finished");
            }
            _phone.Activity.OnBackPressed();
            if (!_phone.Activity.IsFinishing)
            {
                return "back";
            }
            // Android pauses and stops a finishing activity, so the app goes to sleep.
            _phone.Activity.PerformPause();
            _phone.Activity.PerformStop();
            return "back: nothing handled it; the activity finished and the app sleeps";
        }

        private string Accept()
        {
            object popup = Platform.Popups.LastOrDefault() ?? throw new DeviceException("no alert or prompt is open");
            switch (popup)
            {
                case AlertArguments alert:
                    // An alert with a single button has only its cancel button.
                    Close(popup, () => alert.SetResult(alert.Accept != null));
                    return "accepted " + Screen.Quote(alert.Accept ?? alert.Cancel);
                case PromptArguments prompt:
                    // Nothing can be typed into an open prompt here, so accept returns its initial
                    // text; answer <text> returns any other text.
                    Close(popup, () => prompt.SetResult(prompt.InitialValue ?? string.Empty));
                    return "accepted " + Screen.Quote(prompt.Accept);
                default:
                    throw new DeviceException("an action sheet is open; answer <button text> or cancel");
            }
        }

        private string Cancel()
        {
            object popup = Platform.Popups.LastOrDefault();
            switch (popup)
            {
                case AlertArguments alert:
                    Close(popup, () => alert.SetResult(false));
                    return "cancelled " + Screen.Quote(alert.Cancel);
                case ActionSheetArguments sheet:
                    Close(popup, () => sheet.SetResult(sheet.Cancel));
                    return "cancelled " + Screen.Quote(sheet.Cancel);
                case PromptArguments prompt:
                    Close(popup, () => prompt.SetResult(null));
                    return "cancelled " + Screen.Quote(prompt.Cancel);
            }
            Dialog dialog = Dialog.Showing.LastOrDefault() ?? throw new DeviceException("nothing to cancel");
            AView negative = (dialog as AlertDialog)?.GetButton((int)DialogButtonType.Negative);
            if (negative != null && negative.Visibility == Android.Views.ViewStates.Visible)
            {
                negative.PerformClick();
                return "cancelled " + Screen.Quote(((ATextView)negative).Text);
            }
            dialog.Cancel();
            return "cancelled the dialog";
        }

        private string Answer(string text)
        {
            object popup = Platform.Popups.LastOrDefault() ?? throw new DeviceException("no alert, action sheet or prompt is open");
            switch (popup)
            {
                case PromptArguments prompt:
                    Close(popup, () => prompt.SetResult(text));
                    return "answered " + Screen.Quote(text);
                case ActionSheetArguments sheet:
                    var buttons = (sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Destruction, sheet.Cancel });
                    if (!buttons.Contains(text))
                    {
                        throw new DeviceException("the action sheet has no button " + Screen.Quote(text));
                    }
                    Close(popup, () => sheet.SetResult(text));
                    return "answered " + Screen.Quote(text);
                case AlertArguments alert:
                    if (text != alert.Accept && text != alert.Cancel)
                    {
                        throw new DeviceException("the alert has no button " + Screen.Quote(text));
                    }
                    Close(popup, () => alert.SetResult(text == alert.Accept));
                    return "answered " + Screen.Quote(text);
                default:
                    throw new DeviceException("nothing to answer");
            }
        }

        private string Native(string target)
        {
            // A named control (a ContentView) stands for the first rendered view inside it, as for
            // type.
            Element element = Find(target);
            var view = element as VisualElement;
            if (view == null || Platform.GetRenderer(view) == null)
            {
                view = Screen.VisibleElements(element).OfType<VisualElement>().FirstOrDefault(v => Platform.GetRenderer(v) != null) ?? view;
            }
            IVisualElementRenderer renderer = view == null ? null : Platform.GetRenderer(view);
            if (renderer == null)
            {
                throw new DeviceException(target + " has no renderer (Entry, Editor and Picker on the shown page get one)");
            }
            AView control = NativeControl(view);
            var lines = new List<string> { "native " + target + ": " + renderer.GetType().Name };
            if (control == null)
            {
                lines.Add("  control: none");
                return string.Join(Environment.NewLine, lines);
            }
            lines.Add("  control: " + control.GetType().Name);
            lines.Add("  background: " + (control.Background?.ToString() ?? "none"));
            lines.Add("  padding: " + control.PaddingLeft + "," + control.PaddingTop + "," + control.PaddingRight + "," + control.PaddingBottom);
            if (control is ATextView textView)
            {
                lines.Add("  text: " + Screen.Quote(textView.Text) + " hint: " + Screen.Quote(textView.Hint));
                lines.Add("  textSize: " + textView.TextSize.ToString(CultureInfo.InvariantCulture) + " textColor: " + textView.TextColor + " hintColor: " + textView.HintTextColor + " inputType: " + textView.InputType);
            }
            lines.Add("  focusable: " + (control.Focusable ? "yes" : "no") + " click handler: " + (control.HasOnClickListeners ? "yes" : "no"));
            if (view is Picker)
            {
                lines.Add("  list dialog: " + (control.HasOnClickListeners ? "yes (tap opens it)" : "no"));
            }
            return string.Join(Environment.NewLine, lines);
        }

        private void WaitFor(string rest)
        {
            string text = rest;
            int timeout = 10000;
            int space = rest.LastIndexOf(' ');
            int parsed;
            if (space > 0 && int.TryParse(rest.Substring(space + 1), NumberStyles.None, CultureInfo.InvariantCulture, out parsed))
            {
                text = rest.Substring(0, space).TrimEnd();
                timeout = parsed;
            }
            text = Unquote(text);
            if (text.Length == 0)
            {
                throw new DeviceException("waitfor <text> [ms]");
            }
            var clock = System.Diagnostics.Stopwatch.StartNew();
            string screen = RenderScreen();
            while (!screen.Contains(text) && clock.ElapsedMilliseconds < timeout)
            {
                Thread.Sleep(50);
                screen = RenderScreen();
            }
            Console.WriteLine(screen.Contains(text) ? "waitfor: ok" : "waitfor: TIMEOUT");
            Console.Write(screen);
        }

        private static void Network(string state)
        {
            switch (state.ToLowerInvariant())
            {
                case "off":
                    ConnectivityManager.AirplaneMode = true;
                    break;
                case "on":
                    ConnectivityManager.AirplaneMode = false;
                    break;
                default:
                    throw new DeviceException("network off|on");
            }
            Console.WriteLine("network: " + state.ToLowerInvariant());
        }

        private void Close(object popup, Action answer)
        {
            Platform.RemovePopup(popup);
            answer();
        }

        private void NoOverlay()
        {
            if (Platform.Popups.Count > 0)
            {
                throw new DeviceException("an alert is open; accept, cancel or answer it first");
            }
            if (Dialog.Showing.Count > 0)
            {
                throw new DeviceException("a dialog is open; choose <row> or cancel first");
            }
        }

        /// <summary>
        /// The native control of a view's renderer: the renderer's child view.
        /// </summary>
        private AView NativeControl(VisualElement view)
        {
            var rendererView = Platform.GetRenderer(view)?.View as AViewGroup;
            return rendererView?.ChildCount > 0 ? rendererView.GetChildAt(0) : null;
        }

        private ListView FindList(string target)
        {
            Element element = Find(target);
            return element as ListView
                ?? Screen.VisibleElements(element).OfType<ListView>().FirstOrDefault()
                ?? throw new DeviceException(target + " is not a list");
        }

        /// <summary>
        /// The visible element that the target names on the shown page: the whole target first,
        /// then Outer/Inner step by step.
        /// </summary>
        private Element Find(string target)
        {
            Page page = Platform.ShownPage ?? throw new DeviceException("no page is shown");
            if (target.Length == 0)
            {
                throw new DeviceException("a target is needed (help)");
            }
            Element found = FindIn(page, target);
            if (found != null)
            {
                return found;
            }
            Element scope = page;
            foreach (string part in target.Split('/'))
            {
                scope = FindIn(scope, part);
                if (scope == null)
                {
                    bool hidden = Match(Platform.LogicalDescendants(page).ToList(), part) != null;
                    throw new DeviceException("not found: " + part + (hidden ? " (it is hidden)" : string.Empty));
                }
            }
            return scope;
        }

        private static Element FindIn(Element scope, string key)
        {
            return Match(Screen.VisibleElements(scope).ToList(), key);
        }

        /// <summary>
        /// The first of the elements that the key names, by the order of the targets in help.
        /// </summary>
        private static Element Match(List<Element> elements, string key)
        {
            return elements.FirstOrDefault(e => e.AutomationId == key)
                ?? elements.FirstOrDefault(e => e is Button button && button.Text == key)
                ?? elements.FirstOrDefault(e => e is Label label && Screen.LabelText(label) == key)
                ?? elements.FirstOrDefault(e => (e is InputView input && input.Placeholder == key) || (e is Picker picker && picker.Title == key));
        }

        private static string Unquote(string text)
        {
            text = text.Trim();
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        /// <summary>
        /// Splits off the first argument (quoted when it has spaces); rest is what follows it.
        /// </summary>
        private static string FirstArgument(string text, out string rest)
        {
            text = text.Trim();
            if (text.StartsWith("\""))
            {
                int close = text.IndexOf('"', 1);
                if (close > 0)
                {
                    rest = text.Substring(close + 1).TrimStart();
                    return text.Substring(1, close - 1);
                }
            }
            int space = text.IndexOf(' ');
            rest = space < 0 ? string.Empty : text.Substring(space + 1);
            return space < 0 ? text : text.Substring(0, space);
        }

        private static string LastArgument(string text, string usage, out int number)
        {
            text = text.Trim();
            int space = text.LastIndexOf(' ');
            if (space < 0)
            {
                throw new DeviceException(usage);
            }
            number = ParseInt(text.Substring(space + 1), usage);
            return Unquote(text.Substring(0, space));
        }

        private static int ParseInt(string text, string usage)
        {
            int value;
            if (!int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                throw new DeviceException(usage);
            }
            return value;
        }

        private sealed class DeviceException : Exception
        {
            public DeviceException(string message) : base(message)
            {
            }
        }
    }
}
