/*
 * Names the keys used in browser local storage for the auth token, user id, side navigation and
 * country, province and city data; each value equals its member name.
 */
namespace Modules.Ticket.Blazor.Shared.Constants;

public static class WebStorageConstants
{
    public static class LocalStorage
    {
        public const string AuthTokenKey = "AuthTokenKey";
        public const string ResourceKey = "ResourceKey";
        public const string SideNavigationKey = "SideNavigationKey";
        public const string CountriesKey = "CountriesKey";
        public const string ProvincesKey = "ProvincesKey";
        public const string CitiesKey = "CitiesKey";
        public const string CitiesQualified = "CitiesQualified";
        public const string UserId = "UserId";
    }

}
