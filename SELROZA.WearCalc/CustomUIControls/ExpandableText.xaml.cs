/*
 * A content view that expands or collapses when its text is tapped. Each tap rotates the image to
 * a fixed angle over 250 ms, then flips the ContentVisible flag. Because that flag binds
 * OneWayToSource, the view pushes its state out to the bound source.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.CustomUIControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExpandableText : ContentView
	{
		public ExpandableText()
		{
			InitializeComponent();

		}


		public static readonly BindableProperty TextProperty =
                                BindableProperty.Create("Text",
                                typeof(string),
                                typeof(ExpandableText),
                                null, BindingMode.OneWay);

		public string Text
		{
			get { return (string)GetValue(ExpandableText.TextProperty); }
			set { SetValue(ExpandableText.TextProperty, value); }
		}



		/// <summary>
		/// Defaults to false, so the view starts collapsed.
		/// </summary>
		public static readonly BindableProperty ContentVisibleProperty =
								BindableProperty.Create("ContentVisible",
								typeof(bool),
								typeof(ExpandableText),
								false, BindingMode.OneWayToSource);

		public bool ContentVisible
		{
			get { return (bool)GetValue(ExpandableText.ContentVisibleProperty); }
			set { SetValue(ExpandableText.ContentVisibleProperty, value); }
		}


		private async void OnTextTapped(object sender, EventArgs e)
		{

			if (!ContentVisible)
			{
				// Angles are absolute, so taps alternate between 90 degrees when expanding and 270
				// degrees when collapsing.
				await ExpandableTextImg.RotateTo(90, 250, Easing.Linear);
			}
			else
			{
				await ExpandableTextImg.RotateTo(270, 250, Easing.Linear);
			}

			// The flag flips only after the rotation finishes. A tap during the animation still
			// sees the old value.
			ContentVisible = !ContentVisible;
		}


	}
}
