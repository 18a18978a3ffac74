/*
 * POST descriptor for the same Base-Info route whose payload is a list of BaseInfo; the list
 * starts null until assigned.
 */
using Melvelin.Shared;
using Melvelin.Shared.Interfaces;
using System.Collections.Generic;
using System.Net.Http;

namespace Modules.Ticket.Blazor.Models.BaseInfo;

public class CreateBaseInfoRequest  : IRequest
{
    public List<BaseInfo> BaseInfos { get; set; }

    public string Route => "/api/ticket/Base-Info";
    public string QueryParamsRoute => "";
    public string TagName => "/api/ticket/Base-Info";
    public HttpMethod HttpMethod => HttpMethod.Post;
}
