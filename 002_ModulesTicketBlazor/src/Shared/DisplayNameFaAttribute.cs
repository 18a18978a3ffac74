/*
 * Declares an attribute that gives a property one display name; it can't be repeated on a property
 * and isn't inherited by overrides.
 */
using System;

namespace Modules.Ticket.Blazor.Shared
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class DisplayNameFaAttribute : Attribute
    {
        public string Name { get; }
        public DisplayNameFaAttribute(string name)
        {
            Name = name;
        }
    }
}
