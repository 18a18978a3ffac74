/*
 * GET request for one note by Id. Its response adds nothing to NoteBaseResponse, and no validator
 * is defined here.
 */
using Melvelin.Shared.Models;
using System;

namespace Melvelin.LicenseManagement.LMS.Notes;

public class GetNoteByIdRequest : RequestBase
{
    public GetNoteByIdRequest() : base("/api/lms/note/get-by-id", "note", method: System.Net.Http.HttpMethod.Get)
    {

    }
    
    public Guid Id { get; set; }
}

public class GetNoteByIdResponse : NoteBaseResponse
{
}
