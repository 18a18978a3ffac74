/*
 * Flat set of bool permission flags grouped by area: notes, customers, lock assignment, license,
 * locks and databases. Every flag defaults to false, so a new instance grants nothing.
 */
namespace Modules.Ticket.Blazor.Models.User;

public class UserPermissions
{
    /// <summary>
    /// Admin is one flag among the rest; nothing in this type makes it imply the others.
    /// </summary>
    public bool Admin { get; set; }

    // Note
    public bool Notes { get; set; }

    // Customer
    public bool RemoveCustomer { get; set; }
    public bool EditCustomer { get; set; }
    public bool NewCustomer { get; set; }
    public bool ViewCustomer { get; set; }


    // Lock Assignment
    public bool RemoveLockAssignment { get; set; }
    public bool EditLockAssignment { get; set; }
    public bool NewLockAssignment { get; set; }
    public bool LockAssignment { get; set; }

    // License
    public bool EditLicenseFile { get; set; }
    public bool LicenseAssignment { get; set; }

    // Lock
    public bool NewLock { get; set; }
    public bool ViewLock { get; set; }
    public bool RemoveLock { get; set; }
    public bool EditLock { get; set; }
    public bool ExportLock { get; set; }

    // Database
    public bool NewDatabase { get; set; }
    public bool ViewDatabase { get; set; }
    public bool RemoveDatabase { get; set; }
    public bool EditDatabase { get; set; }
}
