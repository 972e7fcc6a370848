/*
 * Holds the contact form's message and contact choice and sends them to the back end. A
 * SEND_CONTACTFORM_TO_BACKEND message builds a ContactForm from the current user and these two
 * fields, then hands it to ContactFormClient while IsBusy is set. The client's bool answer message
 * always clears IsBusy. When that answer is true, it also empties both fields and navigates on. A
 * send whose call returns false clears IsBusy at once.
 */
using SELROZA.WearCalc.Clients;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The contact form (resource ContactFormVM): the message and whether the user wishes to be
    /// contacted, sent to the back end with the user's address.
    /// </summary>
    public class ContactFormViewModel : BaseViewModel
    {
        private string message;
        private bool wishToBeContacted;
        private bool isBusy;

        public ContactFormViewModel()
        {
            ContactFormMessenger.Subscribe(this, ContactFormMessenger.ContactFormMessages.SEND_CONTACTFORM_TO_BACKEND, SendContactForm);
            // On a false answer the message and choice stay as typed, so the user can send again
            // without retyping.
            ContactFormMessenger.Subscribe<bool>(this, ContactFormMessenger.ContactFormMessages.CONTACTFORM_CLIENT_RESPONSE_CONTACTFORM_SENT, sent =>
            {
                IsBusy = false;
                if (sent)
                {
                    Message = string.Empty;
                    WishToBeContacted = false;
                    NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_ContactFormSuccesfullySent);
                }
            });
        }

        /// <summary>
        /// The address the answer goes to; read when the page binds.
        /// </summary>
        public string Email => LocalState.Instance.CurrentUser?.Email;

        public string Message
        {
            get { return message; }
            set { message = value; OnPropertyChanged(); }
        }

        public bool WishToBeContacted
        {
            get { return wishToBeContacted; }
            set { wishToBeContacted = value; OnPropertyChanged(); }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// LocalState must hold a current user here, since its ids and address are read without a
        /// null check.
        /// </summary>
        private async void SendContactForm()
        {
            IsBusy = true;
            var user = LocalState.Instance.CurrentUser;
            var contactForm = new ContactForm
            {
                UserId = user.LongId,
                RegistrationId = user.RegistrationId,
                Email = user.Email,
                Message = Message,
                ContactType = WishToBeContacted ? ContactType.IWishToBeContacted : ContactType.IWishNotToBeContacted
            };
            // Only a false result clears IsBusy here; after a true result, IsBusy stays set until
            // the answer message arrives.
            if (!await ContactFormClient.Instance.SendContactForm(contactForm))
            {
                IsBusy = false;
            }
        }
    }
}
