/*
 * Tests LocalizerHelper.Initialize, which fills the static string properties of localizer classes
 * from JSON resources for one language, and the Localize extension, which looks up a dotted key.
 * With English, properties hold texts and templates format their arguments. With Persian,
 * properties hold their own dotted keys and templates translate on request. Every test calls
 * Initialize first because the state carries over between tests. The nested Root and Shop classes
 * are fixture roots whose resources are missing or incomplete, used for the error paths.
 */
using Melvelin.Shared.Localizing;
using Melvelin.Shared.Localizing.Utilities;
using Xunit;

// The localizer is static global state, so tests that switch the language must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melvelin.Shared.Localizing.Tests
{
    public class LocalizerHelperTests
    {
        [Fact]
        public void Initialize_English_fills_texts_and_templates_from_json()
        {
            LocalizerHelper.Initialize(Languages.English);

            Assert.Equal(Languages.English, LocalizerHelper.CurrentLanguage);
            Assert.Equal("Save", Localizer.Global.Buttons.Save);
            Assert.Equal("Title is required.", Localizer.Global.Messages.Required("Title"));
            Assert.Equal("Name must be at least 3 characters long.", Localizer.Global.Messages.InvalidMinimumLength("Name", "3"));
        }

        [Fact]
        public void Initialize_Persian_puts_keys_and_templates_translate_into_either_language()
        {
            LocalizerHelper.Initialize(Languages.Persian);
            var template = Localizer.LicenseManagement.Messages.InvalidValueForEnum;

            // Under Persian a plain property holds its key in the form Module.Section.Name, not a
            // text.
            Assert.Equal("Global.Buttons.Save", Localizer.Global.Buttons.Save);
            Assert.Equal("LicenseManagement.Messages.InvalidValueForEnum", template.GetLocalizeFuncKey());
            // Once Persian is loaded, a template can still translate into either language, with
            // its argument inserted.
            Assert.Equal("مقدار وضعیت قفل نامعتبر است.", template.GetLocalizeFuncValue(Languages.Persian, "وضعیت قفل"));
            Assert.Equal("The value of lock status is invalid.", template.GetLocalizeFuncValue(Languages.English, "lock status"));
        }

        [Fact]
        public void GetLocalizeFuncValue_after_English_Initialize_throws()
        {
            LocalizerHelper.Initialize(Languages.English);

            // After an English Initialize, asking a template for another language throws, unlike
            // the Persian case above.
            Assert.Throws<ArgumentException>(() => Localizer.Global.Messages.Required.GetLocalizeFuncValue(Languages.Persian, "x"));
        }

        [Fact]
        public void Localize_reads_the_loaded_property_of_the_key()
        {
            LocalizerHelper.Initialize(Languages.English);
            Assert.Equal("Request approval", "Global.Labels.ApproveRequest".Localize());
            // A key with no loaded property returns a text containing "not found" instead of
            // throwing.
            Assert.Contains("not found", "Global.Labels.Missing".Localize());

            LocalizerHelper.Initialize(Languages.Persian);
            // Under Persian the parameterless Localize returns the key itself, just as the
            // properties do.
            Assert.Equal("Global.Labels.ApproveRequest", "Global.Labels.ApproveRequest".Localize());
        }

        [Fact]
        public void Localize_with_language_reads_the_keys_own_module_section_and_name()
        {
            LocalizerHelper.Initialize(Languages.Persian);

            // The language overload reads the section named in the key, so Buttons and Labels
            // entries with the same name give different texts, whatever language is loaded.
            Assert.Equal("Approve request", "Global.Buttons.ApproveRequest".Localize(Languages.English));
            Assert.Equal("Request approval", "Global.Labels.ApproveRequest".Localize(Languages.English));
            Assert.Equal("درخواست پذیرفته شد.", "Gnr.Notifications.AcceptedRequest".Localize(Languages.Persian));
            // A key missing for the given language returns an empty string, unlike the
            // parameterless overload.
            Assert.Equal(string.Empty, "Gnr.Labels.Missing".Localize(Languages.English));
        }

        [Fact]
        public void Initialize_names_the_missing_resource()
        {
            var e = Assert.Throws<Exception>(() => LocalizerHelper.Initialize(Languages.English, typeof(NoResources.Root).Assembly, "Melvelin.Shared.Localizing.Tests.NoResources", typeof(NoResources.Root)));

            // The message names the module type and the language that have no resource, here Cart
            // under Root.
            Assert.Equal("Language Cart.English not found!", e.Message);
        }

        [Fact]
        public void Initialize_names_the_missing_entry()
        {
            var e = Assert.Throws<Exception>(() => LocalizerHelper.Initialize(Languages.English, typeof(MissingEntry.Root).Assembly, "Melvelin.Shared.Localizing.Tests.MissingEntry", typeof(MissingEntry.Root)));

            // The message names the first property that has no JSON entry and the namespace that
            // was searched.
            Assert.Equal("Property Shop.Labels.Name not found in Melvelin.Shared.Localizing.Tests.MissingEntry!", e.Message);
        }

        [Fact]
        public void Initialize_with_a_callers_assembly_and_no_root_type_reads_that_assemblys_resources()
        {
            // Without a root type, module types are looked up directly in the given namespace.
            LocalizerHelper.Initialize(Languages.English, typeof(CallerTexts.Shop).Assembly, "Melvelin.Shared.Localizing.Tests.CallerTexts");

            Assert.Equal("Shop name", CallerTexts.Shop.Titles.Name);
        }
    }
}

namespace Melvelin.Shared.Localizing.Tests.NoResources
{
    public static class Root
    {
        public static class Cart { public static class Labels { public static string Name { get; set; } = null!; } }
    }
}

namespace Melvelin.Shared.Localizing.Tests.CallerTexts
{
    // A module type with no root type around it; Resources/Shop.en-US.json holds Titles.Name.
    public static class Shop { public static class Titles { public static string Name { get; set; } = null!; } }
}

namespace Melvelin.Shared.Localizing.Tests.MissingEntry
{
    // Resources/Shop.en-US.json holds an empty Labels section.
    public static class Root
    {
        public static class Shop { public static class Labels { public static string Name { get; set; } = null!; } }
    }
}
