namespace Melvelin.Shared.Server.Domain.Attributes;

/// <summary>
/// Marks a class as an event that one service publishes for others.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class IntegrationEventAttribute : Attribute
{
}
