/*
 * Broadcasts user messages app-wide through one static Rx Subject. Each helper pushes a (severity,
 * message) pair, and UI code subscribes through Change.
 */
using Modules.Ticket.Blazor.Enums;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace Modules.Ticket.Blazor.Services;

public static class MessageBox
{
	/// <summary>
	/// A plain Subject does not replay, so subscribers see only messages sent after they subscribe.
	/// </summary>
	private static Subject<(SeverityType, object)> _Subject { get; set; } = new Subject<(SeverityType, object)>();
	public static void Show(object Message)
	{
		// Show reports with Warning severity, the same as Warn.
		_Subject.OnNext((SeverityType.Warning, Message));
	}
	public static void Success(object Message)
	{
		_Subject.OnNext((SeverityType.Success, Message));
	}
	public static void Info(object Message)
	{
		_Subject.OnNext((SeverityType.Info, Message));
	}
	public static void Warn(object Message)
	{
		_Subject.OnNext((SeverityType.Warning, Message));
	}
	public static void Error(object Message)
	{
		_Subject.OnNext((SeverityType.Error, Message));
	}
	public static Subject<(SeverityType, object)> Change()
	{
		return _Subject;
	}
}
