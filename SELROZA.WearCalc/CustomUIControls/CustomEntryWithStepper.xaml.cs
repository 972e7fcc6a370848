/*
 * A composite input control: a header label, a text entry with a unit label, a validation-error
 * icon and minus/plus stepper frames, all declared in the accompanying XAML. Values arrive through
 * bindable properties. Callbacks and setters copy the display properties into the named child
 * controls and copy the stepper limits into EntryValidator. Tapping minus or plus first flashes
 * the tapped frame through AnimateTap and then moves StepperValue by StepperIncrement within a
 * tolerance around the limits. Exceptions from the flash animation go to SELROZAErrorHandling.
 */
using System;
using Xamarin.Forms;
using SELROZA.WearCalc.ErrorHandling;

namespace SELROZA.WearCalc.CustomUIControls
{
    public partial class CustomEntryWithStepper : ContentView
    {
        public CustomEntryWithStepper()
        {
            // Creates the named children (labels, icon, stepper frames, EntryValidator) that the
            // setters and propertyChanged callbacks write to, so it must run before any of those
            // properties is assigned.
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to false and is TwoWay, so a change made on the control flows back to the bound
        /// source. The callback writes the new value back through the CLR property.
        /// </summary>
        public static readonly BindableProperty ValidationErrorProperty =
         BindableProperty.Create("ValidationError",
                                 typeof(bool),
                                 typeof(CustomEntryWithStepper),
                                 defaultValue: false,
                                 defaultBindingMode: BindingMode.TwoWay,
                                 propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).ValidationError = (bool)nv
         );
        public bool ValidationError
        {
            set { SetValue(ValidationErrorProperty, value); }
            get { return (bool)GetValue(ValidationErrorProperty); }
        }


        /// <summary>
        /// The propertyChanged callback writes the new value to the header label, so values that
        /// arrive through bindings reach it too. It does not set the property again, which would
        /// remove a OneWay binding.
        /// </summary>
        public static readonly BindableProperty HeaderLabelTextProperty =
        BindableProperty.Create("HeaderLabelText",
                                typeof(string),
                                typeof(CustomEntryWithStepper),
                                defaultValue: string.Empty,
                                defaultBindingMode: BindingMode.OneWay,
                                propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).CustomEntryWithStepperLblHeader.Text = (string)nv
        );
        /// <summary>
        /// The setter writes the label directly as well as through SetValue. The propertyChanged
        /// callback fires only when the stored value actually changes, so assigning an equal value
        /// would otherwise leave the label untouched.
        /// </summary>
        public string HeaderLabelText
        {
            set { 
                SetValue(HeaderLabelTextProperty, value);
                CustomEntryWithStepperLblHeader.Text = value;
            }
            get { return (string)GetValue(HeaderLabelTextProperty); }
        }


        /// <summary>
        /// Holds the entry's text, TwoWay by default and empty when unset. Unlike the label
        /// properties, it has no code here that copies it into a child control.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty =
        BindableProperty.Create("EntryText",
        typeof(string),
        typeof(CustomEntryWithStepper),
        defaultValue: string.Empty,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).EntryText = (string)nv
);
        public string EntryText
        {
            set
            {

                SetValue(EntryTextProperty, value);

            }
            get { return (string)GetValue(EntryTextProperty); }
        }


        public static readonly BindableProperty EntryUnitTextProperty =
        BindableProperty.Create("EntryUnitText",
                                typeof(string),
                                typeof(CustomEntryWithStepper),
                                defaultValue: string.Empty,
                                defaultBindingMode: BindingMode.OneWay,
                                propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).CustomEntryWithStepperUnitLbl.Text = (string)nv);

        /// <summary>
        /// Follows the same pattern as HeaderLabelText: the unit label is updated both from the
        /// callback, for bound values, and from the setter, for direct assignments.
        /// </summary>
        public string EntryUnitText
        {
            set { 
                SetValue(EntryUnitTextProperty, value);
                CustomEntryWithStepperUnitLbl.Text = value;

            }
            get { return (string)GetValue(EntryUnitTextProperty); }

        }


        /// <summary>
        /// This is both the step size and the unit of the three-step tolerance that the tap
        /// handlers allow past the limits. It has no callback and is read only when a tap occurs.
        /// </summary>
        public static readonly BindableProperty StepperIncrementProperty =
        BindableProperty.Create("StepperIncrement",
                                typeof(double),
                                typeof(CustomEntryWithStepper),
                                defaultValue: 1d,
                                defaultBindingMode: BindingMode.OneWay);
        public double StepperIncrement
        {
            set { SetValue(StepperIncrementProperty, value); }
            get { return (double)GetValue(StepperIncrementProperty); }
        }


        /// <summary>
        /// The default of 1, together with a minimum of 0, gives a range of 0 to 1 until a page
        /// sets its own limits. The plus handler uses this value plus three increments as its
        /// ceiling.
        /// </summary>
        public static readonly BindableProperty MaximumStepperValueProperty =
        BindableProperty.Create("MaximumStepperValue",
                                typeof(double),
                                typeof(CustomEntryWithStepper),
                                defaultValue: 1d,
                                defaultBindingMode: BindingMode.OneWay,
                                propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).EntryValidator.MaxValue = (double)nv);
        public double MaximumStepperValue
        {
            set 
            { 
                SetValue(MaximumStepperValueProperty, value);
                // The validator's upper limit is updated here and in the propertyChanged callback,
                // so it always follows the stepper maximum. The default maximum is 1.
                EntryValidator.MaxValue = value;
            }
            get { return (double)GetValue(MaximumStepperValueProperty); }
        }


        public static readonly BindableProperty MinimumStepperValueProperty =
        BindableProperty.Create("MinimumStepperValue",
                                typeof(double),
                                typeof(CustomEntryWithStepper),
                                defaultValue: 0d,
                                defaultBindingMode: BindingMode.OneWay,
                                propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).EntryValidator.MinValue = (double)nv);

        /// <summary>
        /// Mirrors MaximumStepperValue: the callback and the setter both copy the value into
        /// EntryValidator.MinValue, so the validator's lower bound tracks the stepper minimum.
        /// </summary>
        public double MinimumStepperValue
        {
            set 
            { 
                SetValue(MinimumStepperValueProperty, value);
                EntryValidator.MinValue = value;
            }
            get { return (double)GetValue(MinimumStepperValueProperty); }
        }

        /// <summary>
        /// TwoWay with a default of 0. The tap handlers change it through the CLR setter, so each
        /// step reaches the bound source.
        /// </summary>
        public static readonly BindableProperty StepperValueProperty =
        BindableProperty.Create("StepperValue",
                                typeof(double),
                                typeof(CustomEntryWithStepper),
                                defaultValue: 0d,
                                defaultBindingMode: BindingMode.TwoWay,
                                propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).StepperValue = (double)nv
        );
        public double StepperValue
        {
            set { SetValue(StepperValueProperty, value); }
            get { return (double)GetValue(StepperValueProperty); }
        }

        public static readonly BindableProperty ImagePathValidationErrorIconProperty =
        BindableProperty.Create("ImagePathValidationErrorIcon",
                                typeof(string),
                                typeof(CustomEntryWithStepper),
                                defaultValue: string.Empty,
                                defaultBindingMode: BindingMode.OneWay,
                                propertyChanged: (bo, ov, nv) => (bo as CustomEntryWithStepper).CustomEntryWithStepperValidationErrorsIcon.Source = (string)nv);

        /// <summary>
        /// The icon's Source is set from a string, which Xamarin.Forms turns into an image source
        /// by its implicit conversion. The callback covers bound values and the setter covers
        /// direct assignment.
        /// </summary>
        public string ImagePathValidationErrorIcon
        {
            set { 
                SetValue(ImagePathValidationErrorIconProperty, value);
                CustomEntryWithStepperValidationErrorsIcon.Source = value.ToString();
            }
            get { return (string)GetValue(ImagePathValidationErrorIconProperty); }
        }
        public static readonly BindableProperty InfoDialogPageProperty =
        BindableProperty.Create("InfoDialogPage",
                                typeof(string),
                                typeof(CustomEntryWithStepper),
                                defaultValue: string.Empty,
                                defaultBindingMode: BindingMode.OneWay
        );
        /// <summary>
        /// Only stores the string. Nothing shown here reads it.
        /// </summary>
        public string InfoDialogPage
        {
            set { 
                SetValue(InfoDialogPageProperty, value);
            }
            get { return (string)GetValue(InfoDialogPageProperty); }
        }

        private async void OpenInfoDialog_Tapped(object sender, EventArgs e) { 
        }

        /// <summary>
        /// The frame flashes before the check, so a tap gives visual feedback even when the value
        /// stays put. The new value must be at least 0 and at least the minimum minus three
        /// increments. With a minimum of 5 and an increment of 1, a value of 3 may drop to 2 (2 ≥ 5
        /// − 3), but the next tap (to 1) is refused. Because of the 0 floor, a negative minimum is
        /// never reached.
        /// </summary>
        void StepperMinus_Tapped(object sender, EventArgs e)
        {
            AnimateTap(StepperFrameMinus);
            if (StepperValue - StepperIncrement >= 0 && StepperValue - StepperIncrement >= MinimumStepperValue - (3 * StepperIncrement))
            { 
                StepperValue -= StepperIncrement;
            }
            
        }
        /// <summary>
        /// The only bound here is the maximum plus three increments. There is no lower check. With
        /// a maximum of 10 and an increment of 1, a value of 12 may rise to 13, and the next tap
        /// (to 14) is refused.
        /// </summary>
        void StepperPlus_Tapped(object sender, EventArgs e)
        {
            AnimateTap(StepperFramePlus);

            if (StepperValue + StepperIncrement <= MaximumStepperValue + (3 * StepperIncrement))
            {
                StepperValue += StepperIncrement;
            }

        }

        /// <summary>
        /// Flashes a stepper frame by swapping its background and label text colours, then
        /// restoring them. A null target returns without animating.
        /// </summary>
        private void AnimateTap(View target)
        {
            try
            {
                Color pressedDownBackGroundColor = Color.FromRgb(0,38,100);
                Color pressedDownTextColor = Color.FromRgb(255,255,255);

                Color originalBackGroundColor = Color.FromRgb(255, 255, 255);
                Color originalLabelTextColor = Color.FromRgb(0,38,100);

                int repeatCount;

                if (target == null)
                    return;

                repeatCount = 0;
                // The cast requires target to be a Frame. Any other view throws an exception that
                // the catch below handles, and the method then runs no animation.
                View frameContent = ((Frame)target).Content;
                Label frameContentLabel = null;

                // The exact type comparison means that only a plain Label is recoloured. A
                // subclass of Label, or any other content, leaves the text colour alone and
                // changes only the background.
                if (frameContent.GetType() == typeof(Label))
                {
                    frameContentLabel = frameContent as Label;
                }
        
                // Cancelling any running animation with the same name lets rapid taps restart the
                // flash instead of stacking two animations on one frame.
                target.AbortAnimation("changeBG");
                // Runs with a 16 ms rate and a 50 ms length. The step callback picks the colours
                // from repeatCount: while it is 0 the pressed colours are applied, and afterwards
                // the original ones. repeatCount is raised only in the finished callback, and the
                // repeat callback is read together with that counter.
                target.Animate("changeBG",
                                                  new Animation(
                                                  val =>
                                                  {
                                                      if (repeatCount == 0)
                                                      {
                                                          if (frameContentLabel != null) { frameContentLabel.TextColor = pressedDownTextColor; }
                                                          target.BackgroundColor = pressedDownBackGroundColor;
                                                      }
                                                      else
                                                      {
                                                          if (frameContentLabel != null) { frameContentLabel.TextColor = originalLabelTextColor; }
                                                          target.BackgroundColor = originalBackGroundColor;
                                                      }
                                                  }),
                                              16,
                                              50,
                                              null,
                                                  (val, b) =>
                                                  {
                                                      repeatCount++;
                                                  },
                                                  () => repeatCount < 1);
            }
            catch (Exception ex) {
                // Any exception raised while setting up the animation is passed on with the common
                // user-facing error message rather than propagating out of the tap handler.
                SELROZAErrorHandling.HandleException(ex, true, SELROZAErrorHandling.UserFriendlyErrorMessage.CommonError);
            }
        }
    }
}
