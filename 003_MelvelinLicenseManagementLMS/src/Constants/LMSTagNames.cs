/*
 * Lists lowercase tag names that match the base route segments for customer, database-info,
 * enumeration, lock-info and note.
 */
namespace Melvelin.LicenseManagement.LMS.Constants
{
    public class LMSTagNames
    {
        public const string Customer = "customer";
        public const string DatabaseInfo = "database-info";
        public const string Enumeration = "enumeration";
        public const string LockInfo = "lock-info";
        public const string Note = "note";
    }
}
