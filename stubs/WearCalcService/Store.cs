// Stand-in for the WearCalc app's mobile back end, for local testing only. It sends no mail;
// mails are written to the console instead.
namespace WearCalcService
{
    /// <summary>
    /// One device's registration of a user. Verification is kept per registration.
    /// </summary>
    public class Registration
    {
        public Guid RegistrationId { get; set; }
        public long LongId { get; set; }
        public bool Verified { get; set; }
        public string AppName { get; set; }
        public string DeviceIdiom { get; set; }
        public string DeviceName { get; set; }
    }

    /// <summary>
    /// In-memory users, registrations and contact forms, guarded by one lock. Every method returns
    /// copies, so callers never touch the stored objects.
    /// </summary>
    public class Store
    {
        private readonly object gate = new object();
        private readonly Dictionary<long, User> users = new Dictionary<long, User>();
        private readonly Dictionary<Guid, Registration> registrations = new Dictionary<Guid, Registration>();
        private readonly List<ContactForm> contactForms = new List<ContactForm>();
        private long lastId;

        public User Register(User input)
        {
            lock (gate)
            {
                var user = new User { LongId = ++lastId };
                CopyProfile(input, user);
                users[user.LongId] = user;
                return Answer(user, AddRegistration(user.LongId, input));
            }
        }

        /// <summary>
        /// Null when LongId and RegistrationId do not name a known registration. A changed e-mail
        /// address unverifies all of the user's registrations.
        /// </summary>
        public User Update(User input)
        {
            lock (gate)
            {
                if (!TryGet(input.LongId, input.RegistrationId, out User user, out Registration registration))
                {
                    return null;
                }

                if (!string.Equals(user.Email, input.Email, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (Registration r in registrations.Values.Where(r => r.LongId == user.LongId))
                    {
                        r.Verified = false;
                    }
                }

                CopyProfile(input, user);
                CopyDevice(input, registration);
                return Answer(user, registration);
            }
        }

        /// <summary>
        /// The first (oldest) user with this e-mail, without a registration of its own
        /// (RegistrationId empty, EmailVerified false), or null.
        /// </summary>
        public User FindByEmail(string email)
        {
            lock (gate)
            {
                User user = FindUser(email);
                return user == null ? null : Answer(user, new Registration { LongId = user.LongId });
            }
        }

        /// <summary>
        /// Gives the user found by e-mail a new, unverified registration. Null if no such user.
        /// </summary>
        public User RegisterExisting(User input)
        {
            lock (gate)
            {
                User user = FindUser(input.Email);
                if (user == null)
                {
                    return null;
                }

                CopyProfile(input, user);
                return Answer(user, AddRegistration(user.LongId, input));
            }
        }

        public User Get(long userId, Guid regId)
        {
            lock (gate)
            {
                return TryGet(userId, regId, out User user, out Registration registration) ? Answer(user, registration) : null;
            }
        }

        public User GetByRegistration(Guid regId)
        {
            lock (gate)
            {
                return registrations.TryGetValue(regId, out Registration registration)
                    ? Answer(users[registration.LongId], registration)
                    : null;
            }
        }

        /// <summary>
        /// Records the approval dates given (ticks; 0 or null means not given) and answers the
        /// user as seen by this registration, or null if unknown.
        /// </summary>
        public User CheckRegistration(long userId, Guid regId, long termsTicks, long? marketingTicks)
        {
            lock (gate)
            {
                if (!TryGet(userId, regId, out User user, out Registration registration))
                {
                    return null;
                }

                if (termsTicks > 0)
                {
                    user.TermsApprovedDate = new DateTime(termsTicks);
                }

                if (marketingTicks > 0)
                {
                    user.MarketingApprovedDate = new DateTime(marketingTicks.Value);
                }

                return Answer(user, registration);
            }
        }

        public bool Verify(Guid regId)
        {
            lock (gate)
            {
                if (!registrations.TryGetValue(regId, out Registration registration))
                {
                    return false;
                }

                registration.Verified = true;
                return true;
            }
        }

        public void AddContactForm(ContactForm form)
        {
            lock (gate)
            {
                contactForms.Add(form);
            }
        }

        private Registration AddRegistration(long longId, User device)
        {
            var registration = new Registration { RegistrationId = Guid.NewGuid(), LongId = longId };
            CopyDevice(device, registration);
            registrations[registration.RegistrationId] = registration;
            return registration;
        }

        private bool TryGet(long userId, Guid regId, out User user, out Registration registration)
        {
            user = null;
            return registrations.TryGetValue(regId, out registration)
                && registration.LongId == userId
                && users.TryGetValue(userId, out user);
        }

        private User FindUser(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return null;
            }

            return users.Values
                .Where(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase))
                .OrderBy(u => u.LongId)
                .FirstOrDefault();
        }

        private static void CopyProfile(User from, User to)
        {
            to.Email = from.Email;
            to.FirstName = from.FirstName;
            to.LastName = from.LastName;
            to.Company = from.Company;
            to.Country = from.Country;
            to.Culture = from.Culture;
            to.SelectedUnit = from.SelectedUnit;
            to.TermsApprovedDate = from.TermsApprovedDate;
            to.MarketingApprovedDate = from.MarketingApprovedDate;
        }

        private static void CopyDevice(User from, Registration to)
        {
            to.AppName = from.AppName;
            to.DeviceIdiom = from.DeviceIdiom;
            to.DeviceName = from.DeviceName;
        }

        private static User Answer(User user, Registration registration)
        {
            var answer = new User { LongId = user.LongId };
            CopyProfile(user, answer);
            answer.RegistrationId = registration.RegistrationId;
            answer.EmailVerified = registration.Verified;
            answer.AppName = registration.AppName;
            answer.DeviceIdiom = registration.DeviceIdiom;
            answer.DeviceName = registration.DeviceName;
            return answer;
        }
    }
}
