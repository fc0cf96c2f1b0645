// Stand-in for the phone's screen and touch input: prints the page on screen as text (title,
// toolbar, elements in order, numbered where they take input, and the dialogs waiting for an
// answer) and plays the user's part from one-line commands. See the README's "Run" section.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Core;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;

namespace Headless
{
    public class Screen
    {
        const string Help = "commands: tap N, type N text, pick N value, back, answer text, menu, refresh, sleep, resume, offline, online, push TAG, link key=value ..., quit";

        /// <summary>
        /// A list row as the screen numbers it; Group is -1 in a list without groups.
        /// </summary>
        class Row
        {
            public ListView List;
            public int Group;
            public int Index;
            public Cell Cell;
        }

        // What each number of the last printed page stands for (number N at index N - 1).
        readonly List<object> targets = new List<object>();
        readonly List<ListView> refreshables = new List<ListView>();
        readonly ConditionalWeakTable<Cell, object> shownCells = new ConditionalWeakTable<Cell, object>();
        bool newCells;

        /// <summary>
        /// True once the quit command ran.
        /// </summary>
        public bool HasQuit { get; private set; }

        /// <summary>
        /// Runs one command line, waits until the app is idle and returns what the device printed
        /// meanwhile followed by the page. An empty line only waits and prints. While the device asks a
        /// question (the photo path), the line is its answer.
        /// </summary>
        public string Execute(string command)
        {
            command = (command ?? string.Empty).Trim();
            var question = HeadlessPlatform.PendingDialogs().OfType<LineQuestion>().FirstOrDefault();
            string message = null;
            if (question != null)
            {
                HeadlessPlatform.CloseDialog(question);
                HeadlessPlatform.Invoke(() => question.Answer.TrySetResult(command));
            }
            else if (command.Length > 0)
            {
                // What the app throws at a touch would end it on a phone; here it is shown and the screen goes on.
                try
                {
                    message = HeadlessPlatform.Invoke(() => Run(command));
                }
                catch (Exception ex)
                {
                    message = "crash: " + ex.GetType().Name + ": " + ex.Message;
                }
            }
            HeadlessPlatform.WaitForIdle();
            var page = Render();
            // New list cells start their own loading once created (as when a phone first shows
            // them), so the page is printed again when that has settled.
            for (var round = 0; round < 3 && newCells; round++)
            {
                HeadlessPlatform.WaitForIdle();
                page = Render();
            }
            var text = HeadlessPlatform.TakeOutput();
            if (message != null)
                text += message + Environment.NewLine;
            return text + page;
        }

        /// <summary>
        /// The page on screen now, numbering its elements afresh.
        /// </summary>
        public string Render()
        {
            return HeadlessPlatform.Invoke(() => RenderPage());
        }

        string Run(string command)
        {
            var parts = command.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            var rest = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0].ToLowerInvariant())
            {
                case "tap":
                    return Tap(rest);
                case "type":
                    return Type(rest);
                case "pick":
                    return Pick(rest);
                case "back":
                    return Back();
                case "answer":
                    return Answer(rest);
                case "menu":
                    return Menu();
                case "refresh":
                    var list = refreshables.FirstOrDefault();
                    if (list == null)
                        return "? nothing to refresh here";
                    ((IListViewController)list).SendRefreshing();
                    return null;
                case "sleep":
                    Application.Current.SendSleep();
                    return null;
                case "resume":
                    // An Android head forwards the resume to the app as well.
                    Application.Current.SendResume();
                    App.Instance.OnAndroidResume();
                    return null;
                case "offline":
                    // Plugin.Connectivity's real IsConnected is read-only and follows the device's
                    // network, but here the offline and online commands assign it to switch the
                    // state.
                    CrossConnectivity.Current.IsConnected = false;
                    return null;
                case "online":
                    CrossConnectivity.Current.IsConnected = true;
                    return null;
                case "push":
                    if (rest.Length == 0)
                        return "? push TAG";
                    PushService.Receive(rest);
                    return null;
                case "link":
                    return Link(rest);
                case "quit":
                    Application.Current.SendSleep();
                    HasQuit = true;
                    return null;
                default:
                    return "? " + Help;
            }
        }

        object Target(string number, out string error)
        {
            int index;
            error = null;
            if (int.TryParse(number, out index) && index >= 1 && index <= targets.Count)
                return targets[index - 1];
            error = "? no element " + number;
            return null;
        }

        string Tap(string number)
        {
            string error;
            var target = Target(number, out error);
            if (target == null)
                return error;
            if (target is VisualElement && !((VisualElement)target).IsEnabled)
                return "? element " + number + " is disabled";

            if (target is Button)
                ((IButtonController)target).SendClicked();
            else if (target is ToolbarItem)
                ((IMenuItemController)target).Activate();
            else if (target is Switch)
                ((Switch)target).IsToggled = !((Switch)target).IsToggled;
            else if (target is Pin)
                ((Pin)target).SendClicked();
            else if (target is Row)
                TapRow((Row)target);
            else if (target is Entry || target is Editor || target is SearchBar)
                return "? type " + number + " text";
            else if (target is Picker || target is DatePicker)
                return "? pick " + number + " value";
            else
            {
                var view = (View)target;
                // Only recognizers that need a single tap fire here. A recognizer that waits for a
                // double tap, which a phone fires on two quick touches, is never triggered from
                // this screen.
                foreach (var gesture in view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(g => g.NumberOfTapsRequired == 1).ToList())
                    gesture.SendTapped(view);
            }
            return null;
        }

        static void TapRow(Row row)
        {
            if (row.Group < 0)
                row.List.NotifyRowTapped(row.Index, row.Cell);
            else
                row.List.NotifyRowTapped(row.Group, row.Index, row.Cell);
        }

        string Type(string arguments)
        {
            var parts = arguments.Split(new[] { ' ' }, 2);
            var text = parts.Length > 1 ? parts[1] : string.Empty;
            string error;
            var target = Target(parts[0], out error);
            if (target == null)
                return error;

            if (target is Entry)
            {
                ((Entry)target).Text = text;
            }
            else if (target is Editor)
            {
                ((Editor)target).Text = text;
            }
            else if (target is SearchBar)
            {
                // A search bar is typed into and then submitted with the keyboard's search key.
                ((SearchBar)target).Text = text;
                ((ISearchBarController)target).OnSearchButtonPressed();
            }
            else
            {
                return "? element " + parts[0] + " takes no text";
            }
            return null;
        }

        string Pick(string arguments)
        {
            var parts = arguments.Split(new[] { ' ' }, 2);
            var value = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            string error;
            var target = Target(parts[0], out error);
            if (target == null)
                return error;

            var picker = target as Picker;
            if (picker != null)
            {
                var index = picker.Items.ToList().FindIndex(item => string.Equals(item, value, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                    return "? pick one of: " + string.Join(", ", picker.Items);
                picker.SelectedIndex = index;
                return null;
            }
            var datePicker = target as DatePicker;
            if (datePicker != null)
            {
                DateTime date;
                if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return "? pick " + parts[0] + " yyyy-MM-dd";
                datePicker.Date = date.Date;
                return null;
            }
            return "? element " + parts[0] + " is not a picker";
        }

        /// <summary>
        /// The Android back key: closes an open menu, else the top modal page handles it or is
        /// popped, else the main page handles it (a navigation page pops).
        /// </summary>
        string Back()
        {
            var flyoutPage = HeadlessPlatform.ScreenPages().OfType<FlyoutPage>().LastOrDefault();
            if (flyoutPage != null && flyoutPage.IsPresented)
            {
                flyoutPage.IsPresented = false;
                return null;
            }
            var root = Application.Current.MainPage;
            var modals = root.Navigation.ModalStack;
            if (modals.Count > 0)
            {
                if (!modals[modals.Count - 1].SendBackButtonPressed())
                    root.Navigation.PopModalAsync();
                return null;
            }
            if (!root.SendBackButtonPressed())
                return "? nothing to go back to (on a phone the app would close)";
            return null;
        }

        string Menu()
        {
            var flyoutPage = HeadlessPlatform.ScreenPages().OfType<FlyoutPage>().LastOrDefault();
            if (flyoutPage == null)
                return "? no menu here";
            flyoutPage.IsPresented = true;
            return null;
        }

        /// <summary>
        /// Answers the oldest dialog, an alert or action sheet, with one of its buttons.
        /// </summary>
        string Answer(string text)
        {
            var dialog = HeadlessPlatform.PendingDialogs().FirstOrDefault();
            if (dialog == null)
                return "? nothing to answer";

            var alert = dialog as AlertArguments;
            var sheet = dialog as ActionSheetArguments;
            if (alert != null)
            {
                if (Same(text, alert.Accept))
                    alert.SetResult(true);
                else if (Same(text, alert.Cancel))
                    alert.SetResult(false);
                else
                    return "? answer " + string.Join(" or ", new[] { alert.Accept, alert.Cancel }.Where(b => b != null));
            }
            else if (sheet != null)
            {
                var button = SheetButtons(sheet).FirstOrDefault(b => Same(text, b));
                if (button == null)
                    return "? answer one of: " + string.Join(", ", SheetButtons(sheet));
                sheet.SetResult(button);
            }
            HeadlessPlatform.CloseDialog(dialog);
            return null;
        }

        static bool Same(string text, string button)
        {
            return button != null && string.Equals(text, button.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static IEnumerable<string> SheetButtons(ActionSheetArguments sheet)
        {
            return (sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null);
        }

        static string Link(string arguments)
        {
            var data = new Dictionary<string, object>();
            foreach (var pair in arguments.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                if (equals <= 0)
                    return "? link key=value ...";
                data[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            App.Instance.InitSessionComplete(data);
            return null;
        }

        string RenderPage()
        {
            targets.Clear();
            refreshables.Clear();
            newCells = false;
            var text = new StringBuilder();
            var pages = HeadlessPlatform.ScreenPages();
            if (pages.Count == 0)
                return "(no page)" + Environment.NewLine;

            var page = pages[pages.Count - 1];
            var root = Application.Current.MainPage;
            var flags = new List<string>();
            if (root.Navigation.ModalStack.Count > 0)
                flags.Add("modal");
            if (pages.OfType<FlyoutPage>().Any(p => p.IsPresented))
                flags.Add("menu");
            if (pages.OfType<NavigationPage>().Any(p => p.Navigation.NavigationStack.Count > 1))
                flags.Add("back");
            var title = pages.Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t));
            text.AppendLine("== " + (title ?? string.Empty) + " ==" + (flags.Count > 0 ? " (" + string.Join(", ", flags) + ")" : string.Empty));

            foreach (var item in pages.SelectMany(p => p.ToolbarItems))
                text.AppendLine(Number(item) + "toolbar: " + (Clean(item.Text).Length > 0 ? Clean(item.Text) : ImageName(item.IconImageSource)));

            Walk(page, text, string.Empty, false);

            foreach (var dialog in HeadlessPlatform.PendingDialogs())
                text.AppendLine(DialogText(dialog));
            return text.ToString();
        }

        static string DialogText(object dialog)
        {
            var alert = dialog as AlertArguments;
            if (alert != null)
                return "alert: " + Join(alert.Title, alert.Message) + " (answer " + string.Join(" or ", new[] { alert.Accept, alert.Cancel }.Where(b => b != null)) + ")";
            var sheet = dialog as ActionSheetArguments;
            if (sheet != null)
                return "sheet: " + Join(sheet.Title) + " (answer " + string.Join(" or ", SheetButtons(sheet)) + ")";
            return ((LineQuestion)dialog).Text;
        }

        string Number(object target)
        {
            targets.Add(target);
            return "[" + targets.Count + "] ";
        }

        void Walk(Element element, StringBuilder text, string indent, bool labelsShown)
        {
            // A view moved down by its own height or more (as the map's info panel waits) is off the screen.
            var visual = element as VisualElement;
            if (visual != null && (!visual.IsVisible || visual.HeightRequest > 0 && visual.TranslationY >= visual.HeightRequest))
                return;

            var view = element as View;
            if (view != null && !(view is Button) && !view.InputTransparent && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                text.AppendLine(indent + Number(view) + "tap: " + Texts(view) + Disabled(view));
                WalkChildren(view, text, indent + "  ", true);
                return;
            }

            if (element is Label)
            {
                var label = LabelText((Label)element);
                if (!labelsShown && label.Length > 0)
                    text.AppendLine(indent + label);
            }
            else if (element is Button)
            {
                var button = (Button)element;
                text.AppendLine(indent + Number(button) + "button: " + (Clean(button.Text).Length > 0 ? Clean(button.Text) : ImageName(button.ImageSource)) + Disabled(button));
            }
            else if (element is Entry)
            {
                var entry = (Entry)element;
                text.AppendLine(indent + Number(entry) + "entry" + Placeholder(entry.Placeholder) + ": " + entry.Text + Disabled(entry));
            }
            else if (element is Editor)
            {
                var editor = (Editor)element;
                text.AppendLine(indent + Number(editor) + "editor" + Placeholder(editor.Placeholder) + ": " + editor.Text + Disabled(editor));
            }
            else if (element is SearchBar)
            {
                var searchBar = (SearchBar)element;
                text.AppendLine(indent + Number(searchBar) + "search" + Placeholder(searchBar.Placeholder) + ": " + searchBar.Text + Disabled(searchBar));
            }
            else if (element is Switch)
            {
                text.AppendLine(indent + Number(element) + "switch: " + (((Switch)element).IsToggled ? "on" : "off") + Disabled(visual));
            }
            else if (element is DatePicker)
            {
                text.AppendLine(indent + Number(element) + "date: " + ((DatePicker)element).Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + Disabled(visual));
            }
            else if (element is Picker)
            {
                var picker = (Picker)element;
                var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : string.Empty;
                text.AppendLine(indent + Number(picker) + "picker" + Placeholder(picker.Title) + ": " + selected + " [" + string.Join(" | ", picker.Items) + "]" + Disabled(picker));
            }
            else if (element is ListView)
            {
                WalkList((ListView)element, text, indent, labelsShown);
            }
            else if (element is Map)
            {
                var region = ((Map)element).VisibleRegion;
                if (region != null)
                    text.AppendLine(indent + string.Format(CultureInfo.InvariantCulture, "map: {0}, {1} ({2} mi)", region.Center.Latitude, region.Center.Longitude, Math.Round(region.Radius.Miles, 2)));
                foreach (var pin in ((Map)element).Pins)
                    text.AppendLine(indent + Number(pin) + "pin: " + Join(pin.Label, pin.Address));
            }
            else if (element is WebView)
            {
                var source = ((WebView)element).Source;
                text.AppendLine(indent + "web: " + (source is UrlWebViewSource ? ((UrlWebViewSource)source).Url : string.Empty));
            }
            else if (element is Image)
            {
                if (!labelsShown && ((Image)element).Source != null)
                    text.AppendLine(indent + ImageName(((Image)element).Source));
            }
            else if (element is ActivityIndicator)
            {
                if (((ActivityIndicator)element).IsRunning)
                    text.AppendLine(indent + "(loading)");
            }
            else
            {
                WalkChildren(element, text, indent, labelsShown);
            }
        }

        void WalkChildren(Element element, StringBuilder text, string indent, bool labelsShown)
        {
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, text, indent, labelsShown);
        }

        void WalkList(ListView list, StringBuilder text, string indent, bool labelsShown)
        {
            var controller = (IListViewController)list;
            if (list.IsPullToRefreshEnabled && controller.RefreshAllowed)
                refreshables.Add(list);
            if (controller.HeaderElement != null)
                Walk(controller.HeaderElement, text, indent, labelsShown);

            // TemplatedItems creates the cells for the items (and the group headers) as a platform list would.
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var group = 0; group < items.Count; group++)
                {
                    var groupItems = items.GetGroup(group);
                    if (groupItems.HeaderContent != null)
                    {
                        MarkShown(groupItems.HeaderContent);
                        text.AppendLine(indent + "# " + CellText(groupItems.HeaderContent));
                    }
                    for (var index = 0; index < groupItems.Count; index++)
                        WalkRow(new Row { List = list, Group = group, Index = index, Cell = groupItems[index] }, text, indent);
                }
            }
            else
            {
                for (var index = 0; index < items.Count; index++)
                    WalkRow(new Row { List = list, Group = -1, Index = index, Cell = items[index] }, text, indent);
            }

            if (controller.FooterElement != null)
                Walk(controller.FooterElement, text, indent, labelsShown);
        }

        void WalkRow(Row row, StringBuilder text, string indent)
        {
            MarkShown(row.Cell);
            text.AppendLine(indent + Number(row) + "row: " + CellText(row.Cell) + (row.Cell.IsEnabled ? string.Empty : " (disabled)"));
            var viewCell = row.Cell as ViewCell;
            if (viewCell != null && viewCell.View != null)
                Walk(viewCell.View, text, indent + "  ", true);
        }

        void MarkShown(Cell cell)
        {
            object shown;
            if (!shownCells.TryGetValue(cell, out shown))
            {
                shownCells.Add(cell, null);
                newCells = true;
            }
        }

        static string CellText(Cell cell)
        {
            if (cell is TextCell)
                return Join(((TextCell)cell).Text, ((TextCell)cell).Detail);
            if (cell is ViewCell && ((ViewCell)cell).View != null)
                return Texts(((ViewCell)cell).View);
            return string.Empty;
        }

        /// <summary>
        /// The visible label texts inside an element, or the names of its images (and icons) when it has no text.
        /// </summary>
        static string Texts(Element element)
        {
            var labels = new List<string>();
            var images = new List<string>();
            CollectTexts(element, labels, images);
            return labels.Count > 0 ? string.Join(" | ", labels) : string.Join(" | ", images);
        }

        static void CollectTexts(Element element, List<string> labels, List<string> images)
        {
            var visual = element as VisualElement;
            if (visual != null && !visual.IsVisible)
                return;
            if (element is Label)
            {
                var text = LabelText((Label)element);
                if (text.Length > 0)
                    labels.Add(text);
                else if (!string.IsNullOrEmpty(((Label)element).Text))
                    images.Add("icon");
            }
            else if (element is Image && ((Image)element).Source != null)
            {
                images.Add(ImageName(((Image)element).Source));
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                CollectTexts(child, labels, images);
        }

        static string LabelText(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            return label.TextType == TextType.Html ? StripHtml(text) : Clean(text);
        }

        static string StripHtml(string html)
        {
            return Clean(WebUtility.HtmlDecode(Regex.Replace(html ?? string.Empty, "<[^>]*>", " ")));
        }

        /// <summary>
        /// Text as a line: icon-font glyphs (private use characters) dropped, white space collapsed.
        /// </summary>
        static string Clean(string text)
        {
            var withoutIcons = new string((text ?? string.Empty).Where(c => c < '\uE000' || c > '\uF8FF').ToArray());
            return Regex.Replace(withoutIcons, @"\s+", " ").Trim();
        }

        static string ImageName(ImageSource source)
        {
            if (source is FileImageSource)
                return "image " + ((FileImageSource)source).File;
            if (source is UriImageSource && ((UriImageSource)source).Uri != null)
                return "image " + ((UriImageSource)source).Uri.Segments.Last();
            return source != null ? "image" : "(no text)";
        }

        static string Placeholder(string placeholder)
        {
            return string.IsNullOrEmpty(placeholder) ? string.Empty : " (" + Clean(placeholder) + ")";
        }

        static string Disabled(VisualElement element)
        {
            return element.IsEnabled ? string.Empty : " (disabled)";
        }

        static string Join(params string[] parts)
        {
            return string.Join(" - ", parts.Select(Clean).Where(p => p.Length > 0));
        }
    }
}
