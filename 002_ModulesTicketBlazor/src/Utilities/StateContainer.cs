using System;
using System.Collections.Concurrent;

namespace Modules.Ticket.Blazor.Utilities
{
    /// <summary>
    /// Process-wide key/value store shared by every component; values live only in memory and are
    /// lost on reload.
    /// </summary>
    public static class StateContainer
    {
        private static readonly ConcurrentDictionary<string, object> _States = new();
        /// <summary>
        /// ذخیره یک فیلد جدید در کلاس 
        /// پارامتر باید بصورت یونیک ارسال شود به عنوان پارامتر اول
        /// بعد از ستور مقدار باکس
        /// </summary>
        public static void Set(string key, object value)
        {
            _States[key] = value;
        }
        /// <summary>
        /// چک میکند که یک فیلد بصورت دلخواه وجود دارد یا خیر ؟
        /// پارامتر باید بصورت یونیک ارسال شود
        /// </summary>
        public static bool Has(string key)
        {
            return _States.ContainsKey(key);
        }
        /// <summary>
        /// مقدار یک فیلد را میگیرد
        /// پارامتر باید بصورت یونیک ارسال شود
        /// کست مورد نظر را مشخص کنید
        /// </summary>
        public static T Get<T>(string key)
        {
            // Returns default when the key is missing or the stored value is not a T, so a wrong
            // type looks the same as absent.
            if (_States.TryGetValue(key, out object value) && value is T result)
                return result;
            return default;
        }
        /// <summary>
        /// آپدیت یک پدیت مورد نظر ست 
        /// پارامتر باید بصورت یونیک ارسال شود
        /// نوع داده را براساس کست مشخص کنید
        /// </summary>
        public static bool Update<T>(string key, Func<T, T> updateFunction)
        {
            if (_States.TryGetValue(key, out object value) && value is T currentValue)
                return _States.TryUpdate(key, updateFunction(currentValue), value);
            return false;
        }
    }
}
