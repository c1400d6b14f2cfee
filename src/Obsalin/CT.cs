/*
 * Holds the texts the forms display, one public string field each, reached through the shared
 * Current instance.
 */
namespace Obsalin;

/// <summary>
/// The texts the forms show, in the current language (English).
/// </summary>
public class CT
{
    /// <summary>
    /// One shared, mutable instance, so replacing Current or changing one of its fields affects
    /// every later read of that text.
    /// </summary>
    public static CT Current = new CT();

    public string Options = "Options";
    public string Filters = "Filters";
    public string Login = "Login";
    public string Username = "Username";
    public string Password = "Password";
    public string IsSaveOnlyHasPhone = "Save only listings that have a phone";
    public string Interval = "Interval";
    public string GetList = "Get list";
    public string GetDetail = "Get detail";
    public string NextPage = "Next page";
    public string Seconds = "seconds";
    public string FilterBlockedUrls = "Blocked URLs (one a line)";
    public string ResetDefault = "Reset default";
    public string PhoneInitial = "Phone initials, comma-separated";
}
