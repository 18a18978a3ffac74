/*
 * Empty reply type for a user update; it carries no data.
 */
namespace Melvelin.Shared.Auth.Users;

public class UpdateUserResponse
{
}
