/*
 * Echoes back the int id of the deleted enumeration entry.
 */
namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class DeleteEnumerationResponse
{
    public DeleteEnumerationResponse(int id)
    {
        Id = id;
    }

    public int Id { get; set; }
}
