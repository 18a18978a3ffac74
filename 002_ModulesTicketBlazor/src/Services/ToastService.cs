/*
 * Toast channel: each helper pushes a (Level, Message) pair into one static Rx Subject shared by
 * all callers, and ToastServiceChange hands that Subject to the display side. A Subject does not
 * replay, so toasts published before someone subscribes never reach them.
 */
using System.Reactive.Subjects;

namespace Modules.Ticket.Blazor.Services;
public static class ToastService
{
    private static Subject<(string Level, string Message)> ToastServiceSubject { get; set; } = new();
    /// <summary>
    /// Show uses the same "success" level as Success.
    /// </summary>
    public static void Show(string Message)
    {
        ToastServiceSubject.OnNext(("success", Message));
    }
    public static void Success(string Message)
    {
        ToastServiceSubject.OnNext(("success", Message));
    }
    public static void Info(string Message)
    {
        ToastServiceSubject.OnNext(("info", Message));
    }
    public static void Warn(string Message)
    {
        ToastServiceSubject.OnNext(("warning", Message));
    }
    public static void Error(string Message)
    {
        ToastServiceSubject.OnNext(("error", Message));
    }
    /// <summary>
    /// Returns the Subject itself, so a holder can publish as well as subscribe.
    /// </summary>
    public static Subject<(string Level, string Message)> ToastServiceChange()
    {
        return ToastServiceSubject;
    }
}
