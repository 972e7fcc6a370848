using System.Globalization;
using System.Text.RegularExpressions;
using SELROZA.WearCalc.Translations;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Validations
{
    /// <summary>
    /// Validates its entry's text on every change with the checks that are switched on, and
    /// exposes the outcome as IsVisibleMessage (true while the text is invalid) and Message.
    /// </summary>
    public class EntryValidatorBehavior : Behavior<Entry>
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        private Entry entry;
        /// <summary>
        /// With the default limits, any parsable number passes the range checks.
        /// </summary>
        private double minValue = double.MinValue;
        private double maxValue = double.MaxValue;

        public bool IsCheckEmpty { get; set; }
        public bool IsCheckEmail { get; set; }
        public bool IsCheckNumber { get; set; }
        /// <summary>
        /// MinLength applies whatever checks are switched on. The default 0 lets any length pass.
        /// </summary>
        public int MinLength { get; set; }

        /// <summary>
        /// The limits of a number; a change validates the current text again.
        /// </summary>
        public double MinValue
        {
            get { return minValue; }
            set { minValue = value; Revalidate(); }
        }

        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Revalidate(); }
        }

        public static readonly BindableProperty IsVisibleMessageProperty =
            BindableProperty.Create(nameof(IsVisibleMessage), typeof(bool), typeof(EntryValidatorBehavior), false);

        public bool IsVisibleMessage
        {
            get { return (bool)GetValue(IsVisibleMessageProperty); }
            set { SetValue(IsVisibleMessageProperty, value); }
        }

        public static readonly BindableProperty MessageProperty =
            BindableProperty.Create(nameof(Message), typeof(string), typeof(EntryValidatorBehavior), string.Empty);

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            entry = bindable;
            entry.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            entry.TextChanged -= OnTextChanged;
            entry = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            Validate(e.NewTextValue);
        }

        private void Revalidate()
        {
            // Before attaching, or while the entry has no text, changing a limit validates
            // nothing, so no message appears yet.
            if (entry?.Text != null)
            {
                Validate(entry.Text);
            }
        }

        /// <summary>
        /// Validates the entry's current text and returns whether it is valid.
        /// </summary>
        public bool Validate()
        {
            // Before the behavior is attached, entry is null and the text is validated as empty.
            return Validate(entry?.Text);
        }

        private bool Validate(string text)
        {
            var messageKey = GetMessageKey(text ?? string.Empty);
            // Message is set before IsVisibleMessage, so the text is already there when the
            // message becomes visible.
            Message = messageKey == null ? string.Empty : Translator.Instance.Translate(messageKey);
            IsVisibleMessage = messageKey != null;
            return messageKey == null;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure picks the message: empty, email,
        /// minimum length, number format, then range. Null means the text is valid.
        /// </summary>
        private string GetMessageKey(string text)
        {
            if (IsCheckEmpty && string.IsNullOrWhiteSpace(text))
            {
                return "ValidationMessageEmpty";
            }
            if (IsCheckEmail && !EmailPattern.IsMatch(text))
            {
                return "ValidationMessageEmail";
            }
            if (text.Length < MinLength)
            {
                return "ValidationMessageMinLength";
            }
            if (IsCheckNumber)
            {
                // A comma is read as a decimal point, and the culture is invariant, so "2,5"
                // parses as 2.5 on any device. NumberStyles.Float allows no thousands separators.
                if (!double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    return "ValidationMessageNumber";
                }
                // Both limits are inclusive: a value equal to MinValue or MaxValue passes.
                if (number < MinValue)
                {
                    return "ValidationMessageMinValue";
                }
                if (number > MaxValue)
                {
                    return "ValidationMessageMaxValue";
                }
            }
            return null;
        }
    }
}
