/*
 * Renders a fixed 24 by 24 SVG icon with no parameters, so every instance produces the same
 * markup. The whole SVG is emitted as one raw markup frame from BuildRenderTree, which leaves the
 * renderer nothing to diff inside it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

/// <summary>
/// Declares no parameters or state, so a re-render forced by a parent writes the identical markup
/// string again.
/// </summary>
public class BulletListIcon : ComponentBase
{
    /// <summary>
    /// Writes exactly one frame at sequence 0; Blazor's diffing only needs that sequence number to
    /// stay the same between renders to match the frame.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The string holds six path elements stroked with #ADB5BD at width 1.5, inside a group
        // whose clip-path is url(#clip0_27948_48115). That id must match the clipPath declared in
        // the trailing defs, or the group loses its clip reference. The embedded \r\n\t sequences
        // become whitespace text nodes in the DOM.
        __builder.AddMarkupContent(0, "<svg width=\"24\" height=\"24\" viewBox=\"0 0 24 24\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\"><g clip-path=\"url(#clip0_27948_48115)\"><path d=\"M4 6.43896H15\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t<path d=\"M15 12H4\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t<path d=\"M4 17.561H15\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t<path d=\"M19.5 5.93896C19.4011 5.93896 19.3044 5.96829 19.2222 6.02323C19.14 6.07817 19.0759 6.15626 19.0381 6.24762C19.0002 6.33899 18.9903 6.43952 19.0096 6.53651C19.0289 6.6335 19.0765 6.72259 19.1464 6.79252C19.2164 6.86244 19.3055 6.91006 19.4025 6.92936C19.4994 6.94865 19.6 6.93875 19.6913 6.9009C19.7827 6.86306 19.8608 6.79897 19.9157 6.71675C19.9707 6.63453 20 6.53786 20 6.43896C20 6.30636 19.9473 6.17918 19.8536 6.08541C19.7598 5.99164 19.6326 5.93896 19.5 5.93896Z\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t<path d=\"M19.5 11.5C19.4011 11.5 19.3044 11.5293 19.2222 11.5843C19.14 11.6392 19.0759 11.7173 19.0381 11.8087C19.0002 11.9 18.9903 12.0006 19.0096 12.0975C19.0289 12.1945 19.0765 12.2836 19.1464 12.3536C19.2164 12.4235 19.3055 12.4711 19.4025 12.4904C19.4994 12.5097 19.6 12.4998 19.6913 12.4619C19.7827 12.4241 19.8608 12.36 19.9157 12.2778C19.9707 12.1956 20 12.0989 20 12C20 11.8674 19.9473 11.7402 19.8536 11.6464C19.7598 11.5527 19.6326 11.5 19.5 11.5Z\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t<path d=\"M19.5 17.061C19.4011 17.061 19.3044 17.0904 19.2222 17.1453C19.14 17.2002 19.0759 17.2783 19.0381 17.3697C19.0002 17.4611 18.9903 17.5616 19.0096 17.6586C19.0289 17.7556 19.0765 17.8447 19.1464 17.9146C19.2164 17.9845 19.3055 18.0321 19.4025 18.0514C19.4994 18.0707 19.6 18.0608 19.6913 18.023C19.7827 17.9851 19.8608 17.921 19.9157 17.8388C19.9707 17.7566 20 17.6599 20 17.561C20 17.4284 19.9473 17.3012 19.8536 17.2075C19.7598 17.1137 19.6326 17.061 19.5 17.061Z\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path></g>\r\n\t<defs><clipPath id=\"clip0_27948_48115\"><rect width=\"24\" height=\"24\" fill=\"white\"></rect></clipPath></defs></svg>");
    }
}
