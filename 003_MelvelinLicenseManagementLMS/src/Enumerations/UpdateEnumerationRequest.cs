/*
 * Update request for an enumeration, sent with HTTP PUT to the shared enumeration route; Id picks
 * the entry and the other fields are optional.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class UpdateEnumerationRequest : RequestBase
{
    public UpdateEnumerationRequest() : base(
        route: "/api/lms/enumeration",
        productUniqueName: "enumeration",
        method: System.Net.Http.HttpMethod.Put
    )
    {
    }

    /// <summary>
    /// Id of the enumeration to be updated
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// The fields from here down are nullable, so a request may send any of them as null.
    /// </summary>
    [DisplayName("عنوان")]
    public string? Title { get; set; }

    [DisplayName("عنوان کلاستر")]
    public string? Cluster { get; set; }

    [DisplayName("توضیحات")]
    public string? Description { get; set; }
}
