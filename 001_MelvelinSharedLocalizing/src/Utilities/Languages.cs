/*
 * Lists selectable languages; Display names carry culture tags like fa-IR, except Undefined.
 */
using System.ComponentModel.DataAnnotations;

namespace Melvelin.Shared.Localizing.Utilities;

public enum Languages
{
    [Display(Name = "Undefined")] Undefined,
    [Display(Name = "en-US")] English,
    [Display(Name = "fa-IR")] Persian,
}
