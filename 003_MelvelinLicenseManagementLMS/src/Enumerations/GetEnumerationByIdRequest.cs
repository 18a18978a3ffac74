using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class GetEnumerationByIdRequest : RequestBase
{
    /// <summary>
    /// Sent as HTTP GET, so Id travels in the query.
    /// </summary>
    public GetEnumerationByIdRequest() : base(
        route: "/api/lms/enumeration/get-by-id",
        productUniqueName: "enumeration",
        method: System.Net.Http.HttpMethod.Get
    )
    {
    }
    /// <summary>
    /// Id of the enumeration to be selected
    /// </summary>
    public int Id { get; set; }
}
