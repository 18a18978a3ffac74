/*
 * One permission item: an item kind from DatabaseInfoPermissionItemStatuses and its value as a
 * string.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melvelin.LicenseManagement.LMS.DatabaseInfoes.DatabaseInfoPermissions
{
    public class DatabaseInfoPermissionItemDto
    {
        public DatabaseInfoPermissionItemDto()
        {
        }

        /// <summary>
        /// Required cannot fail on a non-nullable enum; defined-value checks happen in the
        /// validators' item rules.
        /// </summary>
        [Required]
        [DisplayName("شناسه آیتم مجوز")]
        public DatabaseInfoPermissionItemStatuses ItemEnumerationId { get; set; }

        [Required]
        [DisplayName("مقدار آیتم")]
        public string ItemValue { get; set; }

    }
}
