/*
 * Password change request checked by data annotations: all three fields are required, and Compare
 * fails unless ConfirmNewPassword equals NewPassword exactly; OldPassword is compared with nothing
 * here.
 */
using System.ComponentModel.DataAnnotations;
using Melvelin.Shared.Models;

namespace Melvelin.Shared.Auth.Users;

public class ChangePasswordRequest : RequestBase
{
    public ChangePasswordRequest() : base("api/auth/user/change-password", "api/auth/user", HttpMethod.Post)
    {
    }

    [Required(ErrorMessage = "ورود پسورد و تایید پسورد الزامی است.")]
    public string OldPassword { get; set; }

    [Required(ErrorMessage = "ورود پسورد و تایید پسورد الزامی است.")]
    public string NewPassword { get; set; }

    [Required(ErrorMessage = "ورود پسورد و تایید پسورد الزامی است.")]
    [Compare(nameof(NewPassword), ErrorMessage = "پسورد و تایید پسورد یکسان نیستند.")]
    public string ConfirmNewPassword { get; set; }
}
