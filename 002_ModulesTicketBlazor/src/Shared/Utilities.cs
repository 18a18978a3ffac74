/*
 * Builds a route by joining a link and an id with a slash; a null id leaves a trailing slash, so
 * "ticket" with null gives "ticket/".
 */
namespace Modules.Ticket.Blazor.Shared
{
    public class Utilities
    {
        public static string MakeNavigation(string linkAddress, int? id)
        {
            return $"{linkAddress}/{id}";
        }
    }
}
