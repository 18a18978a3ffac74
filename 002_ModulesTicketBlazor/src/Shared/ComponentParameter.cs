/*
 * Pairs a parameter name with an untyped value, so any object can travel under that name.
 */
namespace Modules.Ticket.Blazor.Shared
{
    public class ComponentParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
