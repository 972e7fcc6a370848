// Stand-in for the WearCalc app's mobile back end, for local testing only. It sends no mail;
// mails are written to the console instead.
using System.Globalization;
using System.Text;
using System.Text.Json;
using WearCalcService;

Settings settings = LoadSettings();
var store = new Store();
var consoleGate = new object();

var builder = WebApplication.CreateBuilder(args);
builder.Configuration.AddInMemoryCollection(new Dictionary<string, string>
{
    ["Logging:LogLevel:Default"] = "Warning",
    ["Logging:LogLevel:Microsoft.Hosting.Lifetime"] = "Warning"
});
if (string.IsNullOrEmpty(builder.Configuration["urls"]) && string.IsNullOrEmpty(builder.Configuration["http_ports"]))
{
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
}

// PascalCase out, like the app's own Newtonsoft output; input is read case-insensitively.
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);

var app = builder.Build();

// Every route needs the configured Basic credentials, except the link clicked in a mail.
app.Use(async (context, next) =>
{
    if (context.Request.Path.StartsWithSegments("/api/mobile/VerifyEmail", StringComparison.OrdinalIgnoreCase)
        || IsAuthorized(context.Request.Headers.Authorization.ToString()))
    {
        await next(context);
        return;
    }

    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
    context.Response.Headers.WWWAuthenticate = "Basic realm=\"WearCalcService\"";
    await context.Response.WriteAsync("Unauthorized.");
});

var api = app.MapGroup("/api/mobile");

api.MapPost("/Register", (User user, HttpRequest request) =>
{
    if (user == null)
    {
        return Text(400, "A user is required.");
    }

    User stored = store.Register(user);
    WriteVerificationMail(request, stored.Email, stored.RegistrationId);
    return Results.Json(stored);
});

api.MapPost("/UpdateUser", (User user) =>
{
    User stored = user == null ? null : store.Update(user);
    return stored == null ? Text(404, "Unknown user or registration.") : Results.Json(stored);
});

api.MapGet("/CheckEmailVerified", (HttpRequest request) =>
{
    User user = store.Get(QueryLong(request, "userId"), QueryGuid(request, "regId"));
    return Results.Json(user != null && user.EmailVerified);
});

api.MapPost("/ContactForm", (ContactForm form) =>
{
    if (form == null)
    {
        return Text(400, "A contact form is required.");
    }

    store.AddContactForm(form);
    WriteMail(settings.SupportEmail, "Contact form from " + form.Email,
        "UserId: " + form.UserId,
        "RegistrationId: " + form.RegistrationId,
        "Email: " + form.Email,
        "ContactType: " + form.ContactType,
        "Message: " + form.Message);
    return Results.Json(true);
});

api.MapGet("/UserExists", (HttpRequest request) =>
{
    return JsonOrNull(store.FindByEmail(request.Query["email"]));
});

api.MapPost("/RegisterExistingUser", (User user, HttpRequest request) =>
{
    User stored = user == null ? null : store.RegisterExisting(user);
    if (stored == null)
    {
        return Text(404, "No user with this e-mail address.");
    }

    WriteVerificationMail(request, stored.Email, stored.RegistrationId);
    return Results.Json(stored);
});

api.MapGet("/CheckRegistrationVerified", (HttpRequest request) =>
{
    long marketing = QueryLong(request, "marketingDate");
    return JsonOrNull(store.CheckRegistration(QueryLong(request, "userId"), QueryGuid(request, "regId"),
        QueryLong(request, "termsDate"), marketing > 0 ? marketing : null));
});

api.MapPost("/ShareWearCalcResults", (WearCalcResultsDTO results) =>
{
    if (results == null || string.IsNullOrWhiteSpace(results.ShareToEmail))
    {
        return Text(400, "ShareToEmail is required.");
    }

    var lines = new List<string>();
    foreach (var property in typeof(WearCalcResultsDTO).GetProperties())
    {
        string value = property.GetValue(results) switch
        {
            DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            object o => Convert.ToString(o, CultureInfo.InvariantCulture),
            _ => null
        };
        if (property.Name != nameof(WearCalcResultsDTO.ShareToEmail) && !string.IsNullOrWhiteSpace(value))
        {
            lines.Add(property.Name + ": " + value);
        }
    }

    WriteMail(results.ShareToEmail, "WearCalc results", lines.ToArray());
    return Results.Json(true);
});

api.MapGet("/ReSendEmail", (HttpRequest request) =>
{
    string email = request.Query["email"];
    User user = store.GetByRegistration(QueryGuid(request, "regId"));
    if (user == null || (!string.IsNullOrEmpty(email) && !string.Equals(email, user.Email, StringComparison.OrdinalIgnoreCase)))
    {
        return Results.Json(false);
    }

    WriteVerificationMail(request, user.Email, user.RegistrationId);
    return Results.Json(true);
});

api.MapGet("/ReSendEmailChangedEmail", (HttpRequest request) =>
{
    User user = store.Get(QueryLong(request, "userId"), QueryGuid(request, "regId"));
    if (user == null)
    {
        return Results.Json(false);
    }

    WriteVerificationMail(request, user.Email, user.RegistrationId);
    return Results.Json(true);
});

api.MapGet("/GetStartUpData", (HttpRequest request) =>
{
    long ticks = QueryLong(request, "currentTermsDate");
    DateTime currentTermsDate = ticks > 0 && ticks <= DateTime.MaxValue.Ticks ? new DateTime(ticks) : DateTime.MinValue;
    Version appVersion = ParseVersion(request.Query["appVersion"]);
    // Read again, so that new terms or a new lowest version take effect without a restart.
    Settings current = LoadSettings();
    return Results.Json(new StartUpDTO
    {
        RequiredToUpdateApp = appVersion != null && appVersion < ParseVersion(current.LowestSupportedAppVersion),
        NewTermsAvailable = current.Terms.Date > currentTermsDate,
        Terms = current.Terms
    });
});

api.MapGet("/VerifyEmail", (HttpRequest request) =>
{
    return store.Verify(QueryGuid(request, "regId"))
        ? Text(200, "Your e-mail address is verified. Return to the app.")
        : Text(404, "Unknown or expired verification link.");
});

app.Lifetime.ApplicationStarted.Register(() => WriteLines("WearCalcService listening on " + string.Join(", ", app.Urls)));
app.Run();

static Settings LoadSettings()
{
    string path = Environment.GetEnvironmentVariable("WEARCALC_SERVICE_SETTINGS");
    if (string.IsNullOrWhiteSpace(path))
    {
        path = Path.Combine(AppContext.BaseDirectory, "settings.json");
    }

    var settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    if (settings?.Terms == null || string.IsNullOrEmpty(settings.AuthUser) || ParseVersion(settings.LowestSupportedAppVersion) == null)
    {
        throw new InvalidOperationException("Settings file " + path + " needs AuthUser, AuthPass, LowestSupportedAppVersion and Terms.");
    }

    return settings;
}

bool IsAuthorized(string header)
{
    if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
    {
        return false;
    }

    try
    {
        string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
        return credentials == settings.AuthUser + ":" + settings.AuthPass;
    }
    catch (FormatException)
    {
        return false;
    }
}

void WriteVerificationMail(HttpRequest request, string email, Guid regId)
{
    WriteMail(email, "Verify your e-mail address",
        "Open this link to verify: " + request.Scheme + "://" + request.Host + request.PathBase + "/api/mobile/VerifyEmail?regId=" + regId);
}

void WriteMail(string to, string subject, params string[] body)
{
    WriteLines(new[] { "MAIL to: " + to, "subject: " + subject }.Concat(body).Append("").ToArray());
}

void WriteLines(params string[] lines)
{
    lock (consoleGate)
    {
        foreach (string line in lines)
        {
            Console.Out.WriteLine(line);
        }

        Console.Out.Flush();
    }
}

static IResult Text(int status, string text)
{
    return Results.Text(text, "text/plain; charset=utf-8", null, status);
}

// Results.Json(null) writes an empty body; the app's clients expect the JSON literal null.
static IResult JsonOrNull(User user)
{
    return user == null ? Results.Text("null", "application/json; charset=utf-8") : Results.Json(user);
}

static long QueryLong(HttpRequest request, string name)
{
    return long.TryParse(request.Query[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0;
}

static Guid QueryGuid(HttpRequest request, string name)
{
    return Guid.TryParse(request.Query[name], out Guid value) ? value : Guid.Empty;
}

// Missing parts count as 0, so "1" equals "1.0" equals "1.0.0".
static Version ParseVersion(string text)
{
    text = text?.Trim();
    if (text != null && !text.Contains('.'))
    {
        text += ".0";
    }

    if (!Version.TryParse(text, out Version v))
    {
        return null;
    }

    return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
}
