/*
 * Shows the image fragment's remote image in a clipped frame 160 high, and reacts to a scroll
 * view's Scrolled events by enlarging the image on overscroll or shifting it upward for a parallax
 * effect.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{	
	public class SectionViewImageView : BaseView
	{
		private RemoteImage image;
		
		public SectionViewImageView ()
		{
			image = new RemoteImage {
				HeightRequest = 160,
				Placeholder = "placholder_large.png",
				BackgroundColor = Theme.Current.LightBackgroundColor,
				AnchorY = 0,
				Aspect = Aspect.AspectFill,
			};

			image.SetBinding (RemoteImage.UrlProperty, "Model.Image");
			
			// The frame matches the image height, so clipping hides the image as it translates.
			this.HeightRequest = image.HeightRequest;
			this.IsClippedToBounds = true;
						
			Content = image;
		}

		public void ScrollView_Scrolled(object sender, ScrolledEventArgs e) {
        	if(e.ScrollY < 0) { 
				var deltaY = -e.ScrollY;
	         	image.TranslationY = 0; 
	         	// Example: a height of 160 pulled down by 40 gives a scale of 200/160 = 1.25; the
	         	// scale is capped at 2.
	         	image.Scale = Math.Min((this.Height + deltaY) / this.Height, 2);
	         	// Unclipped so the enlarged image can draw beyond the frame.
	         	this.IsClippedToBounds = false;
			} else {
				// Translate but don't scale or the image will be distorted
	         	var offset = -(int)((float)e.ScrollY/2.5f);
				// Example: ScrollY 100 gives an offset of -40, moving the image up at 1/2.5 of the
				// scroll speed.
				image.Scale = 1;
				image.TranslationY = offset;
				this.IsClippedToBounds = true;
			}
    	 }
	}
}
