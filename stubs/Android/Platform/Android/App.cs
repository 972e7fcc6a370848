// Stands in for Android.App of Xamarin.Android: the application context, Activity with the
// lifecycle calls that the framework makes, the [Activity] attribute, and Dialog/AlertDialog,
// whose views are built on Show as Android's alert layout is (title, content, button bar).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Application : Context
    {
        private static Application s_context;

        /// <summary>
        /// The application's own context.
        /// </summary>
        public static Context Context
        {
            get { return s_context ?? (s_context = new Application()); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }

        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }
    }

    /// <summary>
    /// A screen of the app. The Perform methods are the calls that Android's framework makes
    /// into an activity as it starts, pauses and stops it.
    /// </summary>
    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void PerformStart()
        {
            OnStart();
        }

        public void PerformResume()
        {
            OnResume();
        }

        public void PerformPause()
        {
            OnPause();
        }

        public void PerformStop()
        {
            OnStop();
        }

        /// <summary>
        /// The back key at the root of the app finishes the activity.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }
    }

    /// <summary>
    /// A window over the activity. Showing lists the dialogs on screen, oldest first.
    /// </summary>
    public class Dialog : Java.Lang.Object
    {
        private static readonly List<Dialog> s_showing = new List<Dialog>();
        private bool _created;

        public Dialog(Context context)
        {
            Context = context;
        }

        public event EventHandler DismissEvent;

        public static IReadOnlyList<Dialog> Showing
        {
            get { return s_showing.ToArray(); }
        }

        public Context Context { get; }

        /// <summary>
        /// The root of the dialog's views (Window.DecorView on Android); null before Show.
        /// </summary>
        public View DecorView { get; protected set; }

        public bool IsShowing
        {
            get { return s_showing.Contains(this); }
        }

        public void Show()
        {
            if (!_created)
            {
                _created = true;
                OnCreate();
            }
            if (!s_showing.Contains(this))
            {
                s_showing.Add(this);
            }
        }

        public void Hide()
        {
            s_showing.Remove(this);
        }

        public void Dismiss()
        {
            if (s_showing.Remove(this))
            {
                DismissEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Cancel()
        {
            Dismiss();
        }

        public View FindViewById(int id)
        {
            return DecorView?.FindViewById(id);
        }

        protected virtual void OnCreate()
        {
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> _buttons =
            new Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();
        private readonly Dictionary<int, Button> _buttonViews = new Dictionary<int, Button>();
        private string _title;
        private string _message;
        private View _view;

        protected AlertDialog(Context context) : base(context)
        {
        }

        /// <summary>
        /// The button of that type (DialogButtonType), or null before Show.
        /// </summary>
        public Button GetButton(int whichButton)
        {
            Button button;
            return _buttonViews.TryGetValue(whichButton, out button) ? button : null;
        }

        /// <summary>
        /// Builds Android's alert layout: title, message, the custom view, and the button bar
        /// with the neutral button, a spacer, the negative and the positive button.
        /// </summary>
        protected override void OnCreate()
        {
            var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            var title = new TextView(Context)
            {
                Id = Context.Resources.GetIdentifier("alertTitle", "id", "android"),
                Text = _title ?? string.Empty,
                Visibility = string.IsNullOrEmpty(_title) ? ViewStates.Gone : ViewStates.Visible,
            };
            root.AddView(title);
            if (_message != null)
            {
                root.AddView(new TextView(Context) { Id = Context.Resources.GetIdentifier("message", "id", "android"), Text = _message });
            }
            if (_view != null)
            {
                root.AddView(_view);
            }
            var buttonBar = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            buttonBar.AddView(CreateButton((int)DialogButtonType.Neutral, "button3"));
            buttonBar.AddView(new Space(Context));
            buttonBar.AddView(CreateButton((int)DialogButtonType.Negative, "button2"));
            buttonBar.AddView(CreateButton((int)DialogButtonType.Positive, "button1"));
            root.AddView(buttonBar);
            DecorView = root;
        }

        private Button CreateButton(int which, string idName)
        {
            Tuple<string, EventHandler<DialogClickEventArgs>> spec;
            _buttons.TryGetValue(which, out spec);
            var button = new Button(Context)
            {
                Id = Context.Resources.GetIdentifier(idName, "id", "android"),
                Text = spec?.Item1 ?? string.Empty,
                Visibility = spec == null ? ViewStates.Gone : ViewStates.Visible,
            };
            // A dialog button calls its listener, then dismisses the dialog.
            button.Click += (sender, e) =>
            {
                spec?.Item2?.Invoke(this, new DialogClickEventArgs(which));
                Dismiss();
            };
            _buttonViews[which] = button;
            return button;
        }

        public class Builder
        {
            private readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                _dialog._title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog._message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                _dialog._view = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(DialogButtonType.Positive, text, handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(DialogButtonType.Negative, text, handler);
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(DialogButtonType.Neutral, text, handler);
            }

            public AlertDialog Create()
            {
                return _dialog;
            }

            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }

            private Builder SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._buttons[(int)which] = Tuple.Create(text, handler);
                return this;
            }
        }
    }
}
