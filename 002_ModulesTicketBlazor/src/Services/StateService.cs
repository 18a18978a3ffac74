/*
 * Holds the current role title in a BehaviorSubject, which replays its latest value to each new
 * subscriber.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Modules.Ticket.Blazor.Services;

public class StateService
{
    private BehaviorSubject<string> RoleTitleSubject { get; set; } = new BehaviorSubject<string>(null);
    public void SetRoleTitle(string value)
    {
        RoleTitleSubject.OnNext(value);
    }

    public IObservable<string> RoleChange()
    {
        try
        {
            // Returns null until a non-null title is set, so callers must check for null and ask
            // again after SetRoleTitle.
            if (RoleTitleSubject.Value is not null)
            {
                return RoleTitleSubject.AsObservable();
            }
            else
            {
                return null;
            }
        }
        catch
        {
            // Reading Value throws once the subject is disposed or has errored, and that failure
            // is reported through MessageBox.Error.
            MessageBox.Error("خطا در همگام سازی اطلاعات کاربر");
            return null;
        }
        
    }
}
