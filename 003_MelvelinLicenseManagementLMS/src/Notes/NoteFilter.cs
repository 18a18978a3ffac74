namespace Melvelin.LicenseManagement.LMS.Notes;

/// <summary>
/// Filter of the paginated request; no criterion is read yet.
/// </summary>
public class NoteFilter
{
}
