/*
 * Builds one AutoMapper mapper from the profiles in the assembly of TicketingMappProfile and in
 * this class's assembly, then registers it as a singleton IMapper for injection.
 */
using Modules.Ticket.Blazor;
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;

namespace Modules.Ticket.Blazor
{
    public static class AutoMapperServiceExtensions
    {
        public static void AddAutoMapper(this IServiceCollection services)
        {

            var mapper = new MapperConfiguration(mc =>
            {
                mc.AddMaps(typeof(TicketingMappProfile).GetTypeInfo().Assembly);
                mc.AddMaps(typeof(AutoMapperServiceExtensions).Assembly);
            }).CreateMapper();

            services.AddSingleton(mapper);
        }
    }
}
