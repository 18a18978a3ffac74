/*
 * Holds the int id of a newly created enumeration entry.
 */
namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class CreateEnumerationResponse
{
    public CreateEnumerationResponse(int id)
    {
        Id = id;
    }

    public int Id { get; set; }
}
