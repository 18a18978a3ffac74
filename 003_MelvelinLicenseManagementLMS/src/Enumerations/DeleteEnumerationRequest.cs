/*
 * Delete request for an enumeration, sent with HTTP DELETE to the same route that create and
 * update use, plus its validator.
 */
using FluentValidation;
using Melvelin.Shared.Models;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class DeleteEnumerationRequest : RequestBase
{
    public DeleteEnumerationRequest() : base(
        route: "/api/lms/enumeration",
        productUniqueName: "enumeration",
        method: System.Net.Http.HttpMethod.Delete
    )
    {
    }

    /// <summary>
    /// Id of the enumeration to be deleted
    /// </summary>
    public int Id { get; set; }
}

public class DeleteEnumerationValidator : AbstractValidator<DeleteEnumerationRequest>
{
    public DeleteEnumerationValidator()
    {
        // For an int, NotEmpty rejects 0, which is the default when Id is not supplied.
        RuleFor(x => x.Id).NotEmpty().WithMessage("Id is required.");
    }
}
