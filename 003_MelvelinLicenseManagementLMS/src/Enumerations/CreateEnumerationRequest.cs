/*
 * Request for creating an enumeration entry with optional title, cluster and description; it
 * passes no HTTP method, so RequestBase's default method applies.
 */
using System.ComponentModel;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class CreateEnumerationRequest : RequestBase
{
    public CreateEnumerationRequest() : base(
        route: "/api/lms/enumeration",
        productUniqueName: "enumeration"
    )
    {
    }

    [DisplayName("عنوان")]
    public string? Title { get; set; }

    [DisplayName("عنوان کلاستر")]
    public string? Cluster { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }
}
