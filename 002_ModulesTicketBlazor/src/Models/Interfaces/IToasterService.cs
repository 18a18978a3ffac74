/*
 * Defines the severity levels of toast notifications and the contract for raising, listing, timing
 * and clearing them; GetToasts exposes the list that AddToast and ClearToast change.
 */
using System.Collections.Generic;

namespace Modules.Ticket.Blazor.Models.Interfaces
{
    public enum ToastLevel
    {
        Success,
        Danger,
        Warning,
        Info,
        SimpleMessage
    }
    public interface IToasterService
    {
        void Success(string message);
        void Error(string message);
        void Info(string message);
        void Warning(string message);
        void SimpleMessage(string message);

        List<global::Toast> GetToasts();
        void AddToast(global::Toast toast, int secsToLive);
        void ClearToast(global::Toast toast);
        void Dispose();
    }
}
