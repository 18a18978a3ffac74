/*
 * Defines the note base route plus get-by-id and paginated routes under "/api/lms/note".
 */
namespace Melvelin.LicenseManagement.LMS.Constants
{
    public partial class LMSApiRoutes
    {
        // LMSNote
        public const string LMSNoteRequest = Prefix + "/note";
        public const string GetNoteByIdRequest = $"{LMSNoteRequest}/get-by-id";
        public const string GetNotePaginatedRequest = $"{LMSNoteRequest}/paginated";
    }
}
