using System;
using SELROZA.WearCalc.Clients;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// Runs the start-up checks: it has the user and terms view models load what is stored on
    /// the device, asks the back end for the start-up data, checks a stored registration, and
    /// sends the navigation message that names the first page.
    /// </summary>
    public class AppInitializeViewModel
    {
        private User storedUser;
        private Terms storedTerms;
        private bool userLoaded;
        private bool termsLoaded;
        private bool newTermsAvailable;
        private bool checkingRegistration;

        /// <summary>
        /// All handlers stay subscribed for the life of this instance. Each start-up run begins
        /// with APP_INITIALIZE.
        /// </summary>
        public AppInitializeViewModel()
        {
            AppInitializeMessenger.Subscribe(this, AppInitializeMessenger.AppInitMessages.APP_INITIALIZE, () =>
            {
                // Both flags are reset, so start-up data is requested only once the user and the
                // terms of this run have both arrived.
                userLoaded = termsLoaded = false;
                UserMessenger.Instance.Send(UserMessenger.UserMessages.APP_LOADING_INITIALIZE_USER_DATA);
                TermsMessenger.Instance.Send(TermsMessenger.TermsMessages.APP_LOADING_INITIALIZE_TERMS_DATA);
            });
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERVM_TO_APPINITIALIZEVM_USER_FROM_DEVICE_STORE, user =>
            {
                storedUser = user;
                userLoaded = true;
                // Whichever of the user or the terms arrives second sends the request. The first
                // to arrive does nothing.
                GetStartUpData();
            });
            TermsMessenger.Subscribe<Terms>(this, TermsMessenger.TermsMessages.TERMSVM_TO_APPINITIALIZEVM_TERMS_FROM_DEVICE_STORE, terms =>
            {
                storedTerms = terms;
                termsLoaded = true;
                GetStartUpData();
            });
            AppInitializeMessenger.Subscribe<StartUpDTO>(this, AppInitializeMessenger.AppInitMessages.APP_CLIENT_RESPONSE_STARTUP_DATA, OnStartUpData);
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_VERIFY_USER, OnRegistrationChecked);
        }

        private async void GetStartUpData()
        {
            if (userLoaded && termsLoaded)
            {
                // With no stored user an empty User is sent, and with no stored terms
                // DateTime.MinValue is sent, so the request always has both values.
                await AppClient.Instance.GetStartUpData(storedUser ?? new User(), storedTerms?.Date ?? DateTime.MinValue);
            }
        }

        private async void OnStartUpData(StartUpDTO startUpData)
        {
            // The terms reach the terms view model before any navigation message is sent.
            TermsMessenger.Instance.Send(TermsMessenger.TermsMessages.TERMS_CLIENT_RESPONSE_TERMS_FROM_BACKEND, startUpData.Terms);
            // A required app update comes before everything else. Without a stored user, no
            // registration check is made.
            if (startUpData.RequiredToUpdateApp)
            {
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_RequiredToUpdateApp);
            }
            else if (storedUser == null)
            {
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppIsLoadedForFirstTimeOrUserNotYetRegistered);
            }
            else
            {
                newTermsAvailable = startUpData.NewTermsAvailable;
                // The answer arrives as a message, and OnRegistrationChecked ignores it unless
                // this flag is set. If the call returns false, the flag is cleared, and if the
                // answer was already handled during the await, the && keeps it false.
                checkingRegistration = true;
                checkingRegistration = await UserClient.Instance.VerifyUserRegistration(storedUser) && checkingRegistration;
            }
        }

        /// <summary>
        /// The back end's view of the stored registration: unknown, not yet verified, or verified.
        /// </summary>
        private void OnRegistrationChecked(User user)
        {
            // Answers outside a check started here are ignored, and so is any answer after the
            // first.
            if (!checkingRegistration)
            {
                return;
            }
            checkingRegistration = false;
            if (user == null)
            {
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppIsLoadedForFirstTimeOrUserNotYetRegistered);
            }
            else if (!user.EmailVerified)
            {
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_ExistingUserMustVerifyHisEmail);
            }
            else if (newTermsAvailable)
            {
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_UserMustReadAndApproveUpdatedTermsAndConditions);
            }
            else
            {
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppIsLoadedAndAllInitialChecksAreOK);
            }
        }
    }
}
