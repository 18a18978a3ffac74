// Validates a new customer whose title is typed on the command line, with the localizer's messages.
// Usage: dotnet run --project examples/LicenseRequestCheck -- en|fa [title...]
using Melvelin.LicenseManagement.LMS.Customers;
using Melvelin.Shared.Localizing.Utilities;

var language = args.FirstOrDefault() == "fa" ? Languages.Persian : Languages.English;
LocalizerHelper.Initialize(language);

var request = new CreateCustomerRequest { Title = string.Join(' ', args.Skip(1)) };
var result = new CreateCustomerValidator().Validate(request);

// In Persian the localizer hands out keys; their Persian wording is read from its resources.
foreach (var error in result.Errors)
    Console.WriteLine(language == Languages.Persian ? error.ErrorMessage.Localize(Languages.Persian) : error.ErrorMessage);
if (result.IsValid)
    Console.WriteLine("valid");
