/*
 * Emits a fixed inline SVG icon as a single markup block and takes no parameters, so its size and
 * colour can change only by editing the markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Modules.Ticket.Blazor.Components;

public class UserTicketIcon : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The viewBox is 24 by 25 units, matching the width and height attributes. All five paths
        // are unfilled outlines stroked in #ADB5BD at width 1.5 with round caps and joins, so
        // recolouring means changing the stroke attribute on each path.
        builder.AddMarkupContent(0, "<svg width=\"24\" height=\"25\" viewBox=\"0 0 24 25\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\"><path d=\"M14.0752 20.128V17.372C14.0758 17.1989 14.1225 17.029 14.2103 16.8798C14.2982 16.7307 14.4241 16.6075 14.5752 16.523L17.0642 15.123C17.2101 15.0414 17.3745 14.9985 17.5417 14.9985C17.7089 14.9985 17.8733 15.0414 18.0192 15.123L20.5082 16.523C20.6595 16.6073 20.7856 16.7304 20.8735 16.8796C20.9614 17.0288 21.0079 17.1988 21.0082 17.372V20.128C21.0074 20.3011 20.9608 20.4709 20.8729 20.6201C20.7851 20.7692 20.6592 20.8924 20.5082 20.977L18.0182 22.377C17.8724 22.4591 17.708 22.5022 17.5407 22.5022C17.3734 22.5022 17.209 22.4591 17.0632 22.377L14.5742 20.977C14.4232 20.8925 14.2973 20.7693 14.2096 20.6201C14.1219 20.4709 14.0755 20.3011 14.0752 20.128Z\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n    <path d=\"M17.5381 18.749V22.5\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n    <path d=\"M14.208 16.88L17.538 18.749L20.868 16.88\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n    <path d=\"M4 20.5C4 19.3065 4.47411 18.1619 5.31802 17.318C6.16193 16.4741 7.30653 16 8.5 16H11.083\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path>\r\n    <path d=\"M15.005 5.74501C15.5994 6.33936 16.0043 7.09663 16.1683 7.92107C16.3323 8.7455 16.2482 9.60007 15.9265 10.3767C15.6049 11.1533 15.0602 11.8171 14.3612 12.2841C13.6623 12.7511 12.8406 13.0004 12 13.0004C11.1594 13.0004 10.3377 12.7511 9.63877 12.2841C8.93985 11.8171 8.39511 11.1533 8.07346 10.3767C7.7518 9.60007 7.66767 8.7455 7.83171 7.92107C7.99574 7.09663 8.40057 6.33936 8.995 5.74501C9.38958 5.3503 9.85805 5.03719 10.3737 4.82357C10.8893 4.60995 11.4419 4.5 12 4.5C12.5581 4.5 13.1107 4.60995 13.6264 4.82357C14.142 5.03719 14.6104 5.3503 15.005 5.74501Z\" stroke=\"#ADB5BD\" stroke-width=\"1.5\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path></svg>");
    }
}
