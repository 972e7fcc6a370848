// Stands in for Xamarin.Forms.Platform.Android.Platform, the part of the Android platform that
// shows the app's pages: it fires Appearing/Disappearing as pages come and go (Forms core never
// does), enables them, creates the renderers of the shown page's Entry, Editor and Picker views,
// routes the back key, and takes the alerts, action sheets and prompts that pages send.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class Platform
    {
        private readonly Context _context;
        private readonly List<object> _popups = new List<object>();
        private readonly Dictionary<VisualElement, IVisualElementRenderer> _renderers = new Dictionary<VisualElement, IVisualElementRenderer>();
        private readonly Dictionary<VisualElement, Page> _rendererPages = new Dictionary<VisualElement, Page>();
        private readonly HashSet<NavigationPage> _hooked = new HashSet<NavigationPage>();
        private bool _refreshPosted;

        private Platform(Context context, Application application)
        {
            _context = context;
            Application = application;
        }

        /// <summary>
        /// The platform of the loaded app; it also keeps the popup subscriptions alive, since
        /// MessagingCenter holds subscribers weakly.
        /// </summary>
        public static Platform Current { get; private set; }

        public Application Application { get; }

        /// <summary>
        /// The page on screen, as last shown.
        /// </summary>
        public Page ShownPage { get; private set; }

        /// <summary>
        /// The open alerts (AlertArguments), action sheets (ActionSheetArguments) and prompts
        /// (PromptArguments), oldest first.
        /// </summary>
        public IReadOnlyList<object> Popups
        {
            get { return _popups.ToArray(); }
        }

        public static IEnumerable<Element> LogicalDescendants(Element root)
        {
            foreach (Element child in ((IElementController)root).LogicalChildren)
            {
                yield return child;
                foreach (Element descendant in LogicalDescendants(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// One line for a popup, as the device shows it.
        /// </summary>
        public static string Describe(object popup)
        {
            switch (popup)
            {
                case AlertArguments alert:
                    return "ALERT \"" + alert.Title + "\" \"" + alert.Message + "\""
                        + (alert.Accept != null ? " [accept: " + alert.Accept + "]" : string.Empty)
                        + (alert.Cancel != null ? " [cancel: " + alert.Cancel + "]" : string.Empty);
                case ActionSheetArguments sheet:
                    return "ACTION SHEET \"" + sheet.Title + "\""
                        + string.Concat((sheet.Buttons ?? Enumerable.Empty<string>()).Select(b => " [" + b + "]"))
                        + (sheet.Destruction != null ? " [destruction: " + sheet.Destruction + "]" : string.Empty)
                        + (sheet.Cancel != null ? " [cancel: " + sheet.Cancel + "]" : string.Empty);
                case PromptArguments prompt:
                    return "PROMPT \"" + prompt.Title + "\" \"" + prompt.Message + "\" placeholder \"" + prompt.Placeholder
                        + "\" initial \"" + prompt.InitialValue + "\" [accept: " + prompt.Accept + "] [cancel: " + prompt.Cancel + "]";
                default:
                    return popup?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Closes a popup once it has been answered.
        /// </summary>
        public void RemovePopup(object popup)
        {
            _popups.Remove(popup);
        }

        /// <summary>
        /// The renderer of a view on the shown page, or null.
        /// </summary>
        public IVisualElementRenderer GetRenderer(VisualElement view)
        {
            IVisualElementRenderer renderer;
            return _renderers.TryGetValue(view, out renderer) ? renderer : null;
        }

        /// <summary>
        /// The page that is on screen now: the top modal page or the main page, followed into
        /// navigation, flyout and tabbed pages.
        /// </summary>
        public Page GetCurrentPage()
        {
            Page page = Application.NavigationProxy.ModalStack.LastOrDefault() ?? Application.MainPage;
            while (true)
            {
                Page inner = null;
                if (page is NavigationPage navigationPage)
                {
                    inner = navigationPage.CurrentPage;
                }
                else if (page is FlyoutPage flyoutPage)
                {
                    inner = flyoutPage.IsPresented ? flyoutPage.Flyout : flyoutPage.Detail;
                }
                else if (page is MultiPage<Page> multiPage)
                {
                    inner = multiPage.CurrentPage;
                }
                if (inner == null)
                {
                    return page;
                }
                page = inner;
            }
        }

        /// <summary>
        /// The back key: the top modal page handles it or is popped; else the main page handles
        /// it (a navigation page pops). False when nothing did.
        /// </summary>
        public bool SendBackButtonPressed()
        {
            Page modal = Application.NavigationProxy.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                {
                    Application.NavigationProxy.PopModalAsync();
                }
                return true;
            }
            return Application.MainPage != null && Application.MainPage.SendBackButtonPressed();
        }

        /// <summary>
        /// Brings the screen up to date after the next turn of the UI loop.
        /// </summary>
        public void RequestRefresh()
        {
            if (_refreshPosted)
            {
                return;
            }
            _refreshPosted = true;
            Device.BeginInvokeOnMainThread(() =>
            {
                _refreshPosted = false;
                Refresh();
            });
        }

        /// <summary>
        /// Enables every page the app holds, fires Disappearing and Appearing when the shown page
        /// changes, disposes the renderers of pages that are gone and creates those of the shown
        /// page's Entry, Editor and Picker views.
        /// </summary>
        public void Refresh()
        {
            var livePages = new List<Page>();
            CollectPages(Application.MainPage, livePages);
            foreach (Page modal in Application.NavigationProxy.ModalStack)
            {
                CollectPages(modal, livePages);
            }
            foreach (Page page in livePages)
            {
                if (!page.IsPlatformEnabled)
                {
                    page.IsPlatformEnabled = true;
                }
                if (page is NavigationPage navigationPage && _hooked.Add(navigationPage))
                {
                    Hook(navigationPage);
                }
            }
            Page current = GetCurrentPage();
            if (current != ShownPage)
            {
                Page previous = ShownPage;
                ShownPage = current;
                previous?.SendDisappearing();
                current?.SendAppearing();
            }
            foreach (VisualElement view in _rendererPages.Where(p => !livePages.Contains(p.Value)).Select(p => p.Key).ToList())
            {
                _renderers[view].Dispose();
                _renderers.Remove(view);
                _rendererPages.Remove(view);
            }
            if (ShownPage != null)
            {
                CreateRenderers(ShownPage);
            }
        }

        internal static void Load(Context context, Application application)
        {
            var platform = new Platform(context, application);
            Current = platform;
            MessagingCenter.Subscribe<Page, AlertArguments>(platform, Page.AlertSignalName, (page, args) => platform.Open(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(platform, Page.ActionSheetSignalName, (page, args) => platform.Open(args));
            MessagingCenter.Subscribe<Page, PromptArguments>(platform, Page.PromptSignalName, (page, args) => platform.Open(args));
            application.ModalPushed += (sender, e) => platform.RequestRefresh();
            application.ModalPopped += (sender, e) => platform.RequestRefresh();
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    platform.RequestRefresh();
                }
            };
            platform.RequestRefresh();
        }

        private static void CollectPages(Page page, List<Page> pages)
        {
            if (page == null || pages.Contains(page))
            {
                return;
            }
            pages.Add(page);
            if (page is NavigationPage navigationPage)
            {
                foreach (Page child in ((INavigationPageController)navigationPage).Pages)
                {
                    CollectPages(child, pages);
                }
            }
            else if (page is FlyoutPage flyoutPage)
            {
                CollectPages(flyoutPage.Flyout, pages);
                CollectPages(flyoutPage.Detail, pages);
            }
            else if (page is MultiPage<Page> multiPage)
            {
                foreach (Page child in multiPage.Children)
                {
                    CollectPages(child, pages);
                }
            }
        }

        private void Hook(NavigationPage navigationPage)
        {
            var controller = (INavigationPageController)navigationPage;
            controller.PushRequested += (sender, e) => RequestRefresh();
            controller.PopRequested += (sender, e) => RequestRefresh();
            controller.PopToRootRequested += (sender, e) => RequestRefresh();
            controller.InsertPageBeforeRequested += (sender, e) => RequestRefresh();
            controller.RemovePageRequested += (sender, e) => RequestRefresh();
            navigationPage.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == NavigationPage.CurrentPageProperty.PropertyName)
                {
                    RequestRefresh();
                }
            };
        }

        private void CreateRenderers(Page page)
        {
            foreach (VisualElement view in LogicalDescendants(page).OfType<VisualElement>())
            {
                if (!(view is Entry || view is Editor || view is Picker) || _renderers.ContainsKey(view))
                {
                    continue;
                }
                var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(view, _context);
                if (renderer == null)
                {
                    continue;
                }
                _renderers[view] = renderer;
                _rendererPages[view] = page;
                try
                {
                    renderer.SetElement(view);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EXCEPTION: " + ex);
                }
            }
        }

        private void Open(object popup)
        {
            _popups.Add(popup);
            Console.WriteLine(Describe(popup));
        }
    }
}
