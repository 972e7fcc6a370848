// Stands in for the phone's display: prints the shown page as text, one visible element a line,
// then the open popups and dialogs and the last toast.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AListView = Android.Widget.ListView;
using AButton = Android.Widget.Button;
using ATextView = Android.Widget.TextView;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using AViewStates = Android.Views.ViewStates;

namespace WearCalc.Device
{
    /// <summary>
    /// Turns the shown page into text: a header with the page's title and type, then one line per
    /// visible element in tree order, built by Line and padded by Row to a nine-character kind, the
    /// id and details. Elements of a kind it does not handle, such as layouts, add no line. Ids
    /// come from IdOf: "-" when empty, prefixed with the nearest ContentView ancestor's id when one
    /// has an id, or with the nearest ancestor id when several visible elements share the id. After
    /// the page come the platform's popups and each showing dialog. Each dialog is read from its
    /// native view tree: the views with the android alertTitle and message ids, the first
    /// ListView's adapter items, and the buttons with text. The last toast's text is printed if
    /// there is one. A check box is any element whose type has a public static IsCheckedProperty
    /// field, found by reflection.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// The screen as text; runs on the UI thread.
        /// </summary>
        public static string Render(Platform platform)
        {
            var text = new StringBuilder();
            Page page = platform?.ShownPage;
            if (page == null)
            {
                text.AppendLine("== (no page) ==");
            }
            else
            {
                text.AppendLine("== " + (string.IsNullOrEmpty(page.Title) ? string.Empty : page.Title + " ") + "(" + page.GetType().Name + ") ==");
                List<Element> elements = VisibleElements(page).ToList();
                var idCounts = elements.Where(e => !string.IsNullOrEmpty(e.AutomationId))
                    .GroupBy(e => e.AutomationId)
                    .ToDictionary(g => g.Key, g => g.Count());
                foreach (Element element in elements)
                {
                    string id = IdOf(element, page, idCounts);
                    string line = Line(element, id);
                    if (line != null)
                    {
                        text.AppendLine(line);
                    }
                }
            }
            if (platform != null)
            {
                foreach (object popup in platform.Popups)
                {
                    text.AppendLine(Platform.Describe(popup));
                }
            }
            foreach (Dialog dialog in Dialog.Showing)
            {
                DescribeDialog(dialog, text);
            }
            if (Android.Widget.Toast.LastShownText != null)
            {
                text.AppendLine("TOAST (last): " + Android.Widget.Toast.LastShownText);
            }
            return text.ToString();
        }

        /// <summary>
        /// The elements under root whose IsVisible holds and whose Opacity is not 0 up the tree, in
        /// tree order.
        /// </summary>
        public static IEnumerable<Element> VisibleElements(Element root)
        {
            foreach (Element child in ((IElementController)root).LogicalChildren)
            {
                if (child is VisualElement visual && (!visual.IsVisible || visual.Opacity == 0))
                {
                    continue;
                }
                yield return child;
                foreach (Element descendant in VisibleElements(child))
                {
                    yield return descendant;
                }
            }
        }

        public static BindableProperty IsCheckedProperty(Element element)
        {
            FieldInfo field = element.GetType().GetField("IsCheckedProperty", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            return field?.GetValue(null) as BindableProperty;
        }

        public static TapGestureRecognizer TapRecognizer(Element element)
        {
            return (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
        }

        public static string LabelText(Label label)
        {
            if (label.Text != null || label.FormattedText == null)
            {
                return label.Text;
            }
            return string.Concat(label.FormattedText.Spans.Select(s => s.Text));
        }

        /// <summary>
        /// The rows of a list: the texts of each row's cell.
        /// </summary>
        public static IEnumerable<string> Rows(ListView list)
        {
            var items = list.TemplatedItems;
            for (int i = 0; i < items.Count; i++)
            {
                Cell cell = items[i];
                string actions = cell.ContextActions.Count == 0 ? string.Empty : "  actions: " + string.Join(", ", cell.ContextActions.Select(a => a.Text));
                yield return "  [" + i + "] " + CellText(cell) + actions;
            }
        }

        public static string Quote(string text)
        {
            return "\"" + (text ?? string.Empty).Replace("\r", string.Empty).Replace("\n", "\\n") + "\"";
        }

        /// <summary>
        /// All the views of a native view tree, the root first.
        /// </summary>
        public static IEnumerable<AView> NativeViews(AView root)
        {
            if (root == null)
            {
                yield break;
            }
            yield return root;
            if (root is AViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    foreach (AView view in NativeViews(group.GetChildAt(i)))
                    {
                        yield return view;
                    }
                }
            }
        }

        private static string IdOf(Element element, Page page, Dictionary<string, int> idCounts)
        {
            string id = element.AutomationId;
            if (string.IsNullOrEmpty(id))
            {
                return "-";
            }
            // An id inside a named control (a ContentView), or one that several elements share,
            // is shown with the outer id: Outer/Inner.
            Element outer = null;
            for (Element parent = element.Parent; parent != null && parent != page; parent = parent.Parent)
            {
                if (!string.IsNullOrEmpty(parent.AutomationId))
                {
                    outer = outer ?? parent;
                    if (parent is ContentView)
                    {
                        return parent.AutomationId + "/" + id;
                    }
                }
            }
            return outer != null && idCounts[id] > 1 ? outer.AutomationId + "/" + id : id;
        }

        private static string Line(Element element, string id)
        {
            string disabled = element is VisualElement visual && !visual.IsEnabled ? " [disabled]" : string.Empty;
            switch (element)
            {
                case Label label:
                    return Row("Label", id, Quote(LabelText(label)) + (TapRecognizer(label) != null ? " tappable" : string.Empty));
                case Button button:
                    return Row("Button", id, Quote(button.Text) + disabled);
                case ImageButton _:
                    return Row("ImageButton", id, "tappable" + disabled);
                case Entry entry:
                    return Row("Entry", id, Quote(entry.Text) + " placeholder " + Quote(entry.Placeholder) + (entry.IsReadOnly ? " [readonly]" : string.Empty) + disabled);
                case Editor editor:
                    return Row("Editor", id, Quote(editor.Text) + " placeholder " + Quote(editor.Placeholder) + (editor.IsReadOnly ? " [readonly]" : string.Empty) + disabled);
                case Picker picker:
                    int index = picker.SelectedIndex;
                    string selected = index >= 0 && index < picker.Items.Count ? picker.Items[index] : string.Empty;
                    return Row("Picker", id, Quote(selected) + " title " + Quote(picker.Title) + " " + index + "/" + picker.Items.Count + disabled);
                case Switch toggle:
                    return Row("Switch", id, (toggle.IsToggled ? "on" : "off") + disabled);
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? Row("Busy", id, "(running)") : null;
                case ListView list:
                    var rows = Rows(list).ToList();
                    return Row("List", id, rows.Count + " rows") + string.Concat(rows.Select(r => Environment.NewLine + r));
            }
            BindableProperty isChecked = IsCheckedProperty(element);
            if (isChecked != null)
            {
                string text = element.GetType().GetProperty("Text")?.GetValue(element) as string;
                return Row("CheckBox", id, ((bool)element.GetValue(isChecked) ? "[x]" : "[ ]") + (text != null ? " " + Quote(text) : string.Empty) + disabled);
            }
            if (TapRecognizer(element) != null)
            {
                return element is Image ? Row("Image", id, "tappable") : Row("Tappable", id, "(" + element.GetType().Name + ")");
            }
            return null;
        }

        private static string Row(string kind, string id, string details)
        {
            return kind.PadRight(9) + " " + id + " " + details;
        }

        private static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell textCell:
                    return Quote(textCell.Text) + (textCell.Detail != null ? " | " + Quote(textCell.Detail) : string.Empty);
                case SwitchCell switchCell:
                    return Quote(switchCell.Text) + " " + (switchCell.On ? "on" : "off");
                case EntryCell entryCell:
                    return Quote(entryCell.Label) + " " + Quote(entryCell.Text);
                case ViewCell viewCell when viewCell.View != null:
                    IEnumerable<Element> elements = new Element[] { viewCell.View }.Concat(VisibleElements(viewCell.View));
                    return string.Join(" | ", elements.Select(e => e is Label l ? Quote(LabelText(l)) : e is Button b ? "[" + b.Text + "]" : null).Where(t => t != null));
                default:
                    return string.Empty;
            }
        }

        private static void DescribeDialog(Dialog dialog, StringBuilder text)
        {
            List<AView> views = NativeViews(dialog.DecorView).Where(v => v.Visibility == AViewStates.Visible).ToList();
            int titleId = dialog.Context.Resources.GetIdentifier("alertTitle", "id", "android");
            int messageId = dialog.Context.Resources.GetIdentifier("message", "id", "android");
            string title = views.OfType<ATextView>().FirstOrDefault(v => v.Id == titleId)?.Text;
            AListView list = views.OfType<AListView>().FirstOrDefault();
            text.AppendLine((list != null ? "LIST DIALOG " : "DIALOG ") + Quote(title));
            ATextView message = views.OfType<ATextView>().FirstOrDefault(v => v.Id == messageId);
            if (message != null)
            {
                text.AppendLine("  " + Quote(message.Text));
            }
            for (int i = 0; list?.Adapter != null && i < list.Adapter.Count; i++)
            {
                text.AppendLine("  [" + i + "] " + list.Adapter.GetItem(i));
            }
            foreach (AButton button in views.OfType<AButton>().Where(b => !string.IsNullOrEmpty(b.Text)))
            {
                text.AppendLine("  [" + button.Text + "]");
            }
        }
    }
}
