/*
 * Page of authorized-agent lock links, with TotalCount and Items from ABP's PagedResultDto.
 */
using Volo.Abp.Application.Dtos;

namespace Melvelin.LicenseManagement.LMS.Customers.AuthorizedAgentLocks;

public class GetAuthorizedAgentLocksResponse : PagedResultDto<AuthorizedAgentLockBaseResponse>
{
    public GetAuthorizedAgentLocksResponse()
    {
    }
}
