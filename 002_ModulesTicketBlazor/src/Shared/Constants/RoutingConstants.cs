/*
 * Collects both page routes for the Blazor UI and HTTP API paths for the ticket backend in one
 * static class, with nested classes grouping the paths of each resource. Page routes are short
 * paths, some with an {Id} placeholder, while most API paths are absolute and start with
 * /api/ticket. All members are const strings, so any change needs every referencing assembly
 * rebuilt.
 */
namespace Modules.Ticket.Blazor.Shared.Constants
{
    public static class RoutingConstants
    {

        public static class Accounting
        {
            public const string Login = "/Login";
            public const string Logout = "/logout";
        }

        public const string ListExample = "/list";
        /// <summary>
        /// Api is the shared prefix that the nested API constants spell out in full instead of
        /// building from it, so changing it alone does not move them.
        /// </summary>
        public const string Api = "/api/ticket";
        /// <summary>
        /// Auth has no leading slash, so against an HttpClient base address it resolves relative to
        /// the base path, whereas a path with a leading slash resolves from the host root.
        /// </summary>
        public const string Auth = "api/auth";

        #region User

        public const string Users = "/users";
        /// <summary>
        /// {Id} is a route-template parameter, so this string is a page template for matching, not
        /// a link; links must substitute the actual id.
        /// </summary>
        public const string UserDetails = "/userDetails/{Id}";
        #endregion

        #region Setting

        public const string Settings = "/settings";


        #region Base-Information

        public const string BaseInfos = "/Base-Info";
        public const string Enumerations = "/enumerations";

        public static class BaseInfo
        {
            /// <summary>
            /// Get ends with a slash, so callers append the id directly; the Enumeration and
            /// License Get paths below have no trailing slash and need one added.
            /// </summary>
            public const string Get = "/api/ticket/Base-Info/Get-By-Id/";
            public const string GetPaginated = "/api/ticket/Base-Info/Paginated";
            public const string API = "/api/ticket/Base-Info";
        }

        public static class Enumeration
        {
            public const string Get = "/api/ticket/enumerations/Get-By-Id";
            public const string GetPaginated = "/api/ticket/enumerations/Paginated";
            public const string API = "/api/ticket/enumerations";
        }

        #endregion

        #region Ticket

        public const string Tickets = "/Ticketing";

        public static class Ticket
        {
            public const string Get = "/api/ticket/Ticketing/Get-By-Id/";
            public const string GetPaginated = "/api/ticket/Ticketing/Paginated";
            public const string API = "/api/ticket/Ticketing";
            /// <summary>
            /// CasesDetailCustomer and CasesDetailSupport are separate page templates that take the
            /// same ticket id.
            /// </summary>
            public const string CasesDetailCustomer = "/ticket/CasesDetailCustomer/{Id}";
            public const string CasesDetailSupport = "/ticket/CasesDetailSupport/{Id}";
        }
        
        public const string Profile= "/profile";

        #endregion

        #region Case

        public const string Cases = "/Cases";

        public static class Case
        {
            public const string Get = "/api/ticket/Cases/Get-By-Id/";
            public const string GetPaginated = "/api/ticket/Cases/Paginated";
            public const string CreateCase = "/api/ticket/Cases/create";
            public const string API = "/api/ticket/Cases";
        }

        #endregion
        
        #region Cutomer

        public static class Customer
        {
            public const string GetPaginated = "/api/ticket/Customers/Paginated";
            public const string customersGet = "/api/ticket/Customers/get-by-id";
            public const string customersGetByUserId = "/api/ticket/Customers/get-by-userid";
            public const string CustomerDetails = "/Customers/details";
            public const string API = "/api/ticket/Customers";
            public const string customersUpdateByUserId = "/api/ticket/Customers/update-by-userid";

        }

        public static class CutomerRoutes
        {
            public const string Customers = "/customers";
            /// <summary>
            /// CustomerDetailsBaseURL is the prefix of the CustomerDetails template, so a link is
            /// this value plus a slash and the id; LockDetailsBaseURL works the same way.
            /// </summary>
            public const string CustomerDetailsBaseURL = "/customers/customerDetails";
            public const string CustomerDetails = "/customers/customerDetails/{Id}";
            public const string CustomerNotes = "/customers/customerNotes/{Id}";
            public const string CustomerDatabaseDetails = "/customers/CustomerDatabaseDetails/{Id}";
        }

        #endregion
        #region Licenses

        public const string CustomerLicenses = "/CustomerLicenses";

        public static class License
        {
            public const string Get = "/api/ticket/CustomerLicenses/Get-By-Id";
            public const string GetPaginated = "/api/ticket/CustomerLicenses/Paginated";
            public const string API = "/api/ticket/CustomerLicenses";
        }

        public static class BlobContainer
        {
            /// <summary>
            /// Blob container paths lack the /api/ticket prefix that the other API constants carry.
            /// </summary>
            public const string Licenses = "/BlobContainers";
            public const string Get = "/BlobContainers/Get/";
            public const string GetList = "/BlobContainers/GetList";
            public const string Create = "/BlobContainers/Upload";
        }


        #endregion
        public const string Customers= "/Customers";
        #endregion

        #region Locks

        public static class LockRoutes
        {
            public const string Locks = "/locks";
            public const string LockDetailsBaseURL = "/locks/lockDetails";
            public const string LockDetails = "/locks/lockDetails/{Id}";
        }

        #endregion
    }
}
