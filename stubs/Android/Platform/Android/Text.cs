// Stands in for Android.Text.InputTypes of Xamarin.Android.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 0x1,
        ClassNumber = 0x2,
        TextFlagMultiLine = 0x20000,
        TextFlagNoSuggestions = 0x80000,
    }
}
