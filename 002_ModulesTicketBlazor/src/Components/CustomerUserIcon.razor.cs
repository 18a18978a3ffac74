/*
 * Renders a fixed 36 by 36 SVG icon with no parameters, emitted in full as a single raw markup
 * frame, so its size and colours can only change by editing the string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class CustomerUserIcon : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Two nested clip groups are used. clip0 covers the full 36 by 36 area, and clip1 is a 24
        // by 24 rectangle translated by (6, 6), so it spans 6 to 30 on both axes and bounds the
        // white stroked paths. Both url references must match the ids in the defs.
        __builder.AddMarkupContent(0, "<svg width=\"36\" height=\"36\" viewBox=\"0 0 36 36\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\"><g clip-path=\"url(#clip0_27768_38448)\"><path d=\"M18 36C27.9411 36 36 27.9411 36 18C36 8.05887 27.9411 0 18 0C8.05887 0 0 8.05887 0 18C0 27.9411 8.05887 36 18 36Z\" fill=\"#06A7E1\"></path>\r\n\t\t<g clip-path=\"url(#clip1_27768_38448)\"><path d=\"M18 27C22.9706 27 27 22.9706 27 18C27 13.0294 22.9706 9 18 9C13.0294 9 9 13.0294 9 18C9 22.9706 13.0294 27 18 27Z\" stroke=\"white\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t\t<path d=\"M21 15.75C21 14.0931 19.6569 12.75 18 12.75C16.3431 12.75 15 14.0931 15 15.75V16.25C15 17.9069 16.3431 19.25 18 19.25C19.6569 19.25 21 17.9069 21 16.25V15.75Z\" stroke=\"white\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n\t\t\t<path d=\"M11.6367 24.364C13.1503 22.8504 15.2032 22 17.3437 22H18.5567C20.1502 22.0001 21.708 22.4719 23.0337 23.356L24.4337 24.288\" stroke=\"white\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path></g></g>\r\n\t<defs><clipPath id=\"clip0_27768_38448\"><rect width=\"36\" height=\"36\" fill=\"white\"></rect></clipPath>\r\n\t\t<clipPath id=\"clip1_27768_38448\"><rect width=\"24\" height=\"24\" fill=\"white\" transform=\"translate(6 6)\"></rect></clipPath></defs></svg>");
    }
}
