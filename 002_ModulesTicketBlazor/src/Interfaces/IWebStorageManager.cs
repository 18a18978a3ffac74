namespace Modules.Ticket.Blazor.Interfaces;

/// <summary>
/// Async key-value access to browser storage, with values typed by the caller's T.
/// </summary>
public interface IWebStorageManager
{
    /// <summary>
    /// Get any value from localstorage
    /// </summary>
    Task<T> GetItemAsync<T>(string key, CancellationToken cancellationToken = default);

    /// <summary>
    /// Save value into localstorage
    /// </summary>
    Task SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default);

    /// <summary>
    /// Delete value from localstorage
    /// </summary>
    Task RemoveItemAsync(string key, CancellationToken cancellationToken = default);

    /// <summary>
    ///  Search the presence of the given key
    /// </summary>
    /// <returns>True if the key is present, false if not</returns>
    Task<bool> ContainKeyAsync(string key, CancellationToken cancellationToken = default);
}
