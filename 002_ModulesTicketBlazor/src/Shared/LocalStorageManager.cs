/*
 * Implements IWebStorageManager by passing each call straight to Blazored's ILocalStorageService,
 * so code such as TokenManager depends on the interface rather than on browser storage. Each
 * method forwards the key, value and cancellation token unchanged and returns what the service
 * returns. How T is serialized and what a missing key yields are left to that service.
 */
using Blazored.LocalStorage;
using Modules.Ticket.Blazor.Interfaces;
using System.Threading;
using System.Threading.Tasks;


namespace Modules.Ticket.Blazor.Shared
{
    public class LocalStorageManager : IWebStorageManager
    {
        private readonly ILocalStorageService _localStorage;

        public LocalStorageManager(ILocalStorageService localStorage)
        {
            _localStorage = localStorage;
        }

        public async Task<T> GetItemAsync<T>(string key, CancellationToken cancellationToken = default)
        {
            return await _localStorage.GetItemAsync<T>(key, cancellationToken);
        }

        public async Task SetItemAsync<T>(string key, T data, CancellationToken cancellationToken = default)
        {
            await _localStorage.SetItemAsync(key, data, cancellationToken);
        }

        public async Task RemoveItemAsync(string key, CancellationToken cancellationToken = default)
        {
            await _localStorage.RemoveItemAsync(key, cancellationToken);
        }

        public async Task<bool> ContainKeyAsync(string key, CancellationToken cancellationToken = default)
        {
            return await _localStorage.ContainKeyAsync(key, cancellationToken);
        }
    }
}
