/*
 * Holds the int id of the updated enumeration entry.
 */
using System;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class UpdateEnumerationResponse
{
    public UpdateEnumerationResponse(int id)
    {
        Id = id;
    }

    public int Id { get; set; }
}
