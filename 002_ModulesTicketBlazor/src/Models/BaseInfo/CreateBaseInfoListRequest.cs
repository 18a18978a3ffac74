/*
 * POST descriptor for /api/ticket/Base-Info that carries a collection of CreateBaseInfoRequest
 * items and also inherits Id, EnumId and Title from BaseInfo; QueryParamsRoute is empty.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Collections.Generic;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class CreateBaseInfoListRequest : BaseInfo, IRequest
{
    public ICollection<CreateBaseInfoRequest> BaseInfos { get; set; }

    public string Route => "/api/ticket/Base-Info";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/Base-Info";
    public HttpMethod HttpMethod => HttpMethod.Post;
}
