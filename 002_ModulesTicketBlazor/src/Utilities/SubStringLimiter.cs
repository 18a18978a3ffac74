namespace Modules.Ticket.Blazor.Utilities
{
    public static class SubStringLimiter
    {
        public static string Limit(this string value, int len)
        {
            // A string shorter than len comes back unchanged; null comes back as "...".
            if (value?.Length < len)
                return value;
            // Length equal to or above len is cut and gets "..." appended, so "abcdef" with len 3
            // gives "abc...".
            return value?.Substring(0, len) + "...";

        }
    } 
}
