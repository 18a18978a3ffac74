/*
 * Shared enumeration shape returned by get-by-id and paginated queries; EntityDto<int> supplies
 * the int Id next to title, cluster and description.
 */
using System.ComponentModel;
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Enumerations;

public class EnumerationBaseResponse : EntityDto<int>
{
    [DisplayName("عنوان")]
    public string Title { get; set; }
    [DisplayName("عنوان کلاستر")]
    public string Cluster { get; set; }
    [DisplayName("توضیحات")]
    public string Description { get; set; }
}
