/*
 * Collects a rating, title and text for a suggestion and posts them as one SuggestionReview to the
 * descriptor's Path. It then tells the guest, under the suggestion's name, whether the server took
 * the review. API failures and other failures each go to their own handler.
 */
using System;
using System.Threading.Tasks;
using Core.Data;
using Glad.Api.Models;
using Refit;
using Xamarin.Forms;

namespace Core.ViewModels
{
    /// <summary>
    /// Sends the guest's review of a suggestion to the descriptor's Path and tells the guest how
    /// it went.
    /// </summary>
    public class SuggestionReviewViewModel : ViewModel<SuggestionReviewViewDescriptor>
    {
        private int _Rating;
        private string _ReviewTitle;
        private string _Review;
        private Command _SubmitCommand;

        public SuggestionReviewViewModel()
        {
        }

        /// <summary>
        /// Starts at 0, so a review sent before any rating is picked carries 0.
        /// </summary>
        public int Rating
        {
            get { return _Rating; }
            set
            {
                if (_Rating == value) return;

                SetProperty(ref _Rating, value);
            }
        }

        public string ReviewTitle
        {
            get { return _ReviewTitle; }
            set
            {
                if (_ReviewTitle == value) return;

                SetProperty(ref _ReviewTitle, value);
            }
        }

        public string Review
        {
            get { return _Review; }
            set
            {
                if (_Review == value) return;

                SetProperty(ref _Review, value);
            }
        }

        public Command SubmitCommand
        {
            get { return _SubmitCommand ?? (_SubmitCommand = new Command(async () => await ExecuteSubmitCommand())); }
        }

        public async Task ExecuteSubmitCommand()
        {
            IsBusy = true;

            try
            {
                var review = new SuggestionReview
                {
                    Rating = Rating,
                    Title = ReviewTitle,
                    Review = Review
                };

                // A false result means the server refused the review without throwing, and it gets
                // its own message below.
                var sent = await new ApiServiceClient().SubmitReview(Model.Path, review);

                // Busy ends here, before the alert is awaited, so it does not last while the
                // dialog stays open.
                IsBusy = false;

                await DisplayAlert(Model.Name, sent ? "Thank you for your review." : "Your review could not be sent.");
            }
            catch (ApiException exception)
            {
                // This reports the view model's own Path, not Model.Path, the address the review
                // was posted to.
                HandleApiException(exception, Path);
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
    }
}
