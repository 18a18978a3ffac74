using Microsoft.AspNetCore.Components.Forms;

namespace Melvelin.Ticketing.Gateway.Blazor.Utilities;

public static class BrowserFileExtensions
{
    /// <summary>
    /// The file's content in base64 (at most 10 MB).
    /// </summary>
    public static async Task<string> ToBase64Async(this IBrowserFile file)
    {
        using var stream = file.OpenReadStream(10 * 1024 * 1024);
        using var memory = new MemoryStream();
        await stream.CopyToAsync(memory);
        return Convert.ToBase64String(memory.ToArray());
    }
}
