/// <summary>
/// The toast item that IToasterService names as global::Toast; no caller reads a member of it.
/// </summary>
public class Toast
{
}
