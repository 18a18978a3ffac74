using System;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class UpdateEnumerationResponse
{
    /// <summary>
    /// The id here is a Guid while the request id is an int.
    /// </summary>
    public UpdateEnumerationResponse(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; set; }
}
