/*
 * Holds the application's settings, with the constructor giving every property a starting value so
 * that a new instance has no null strings. The credentials, phone filter and URL filter start
 * empty, the phone-only flag starts false, and the phone format starts as a fixed pattern.
 */
namespace Obsalin;

public class AppSettings
{
    public AppSettings()
    {
        Username = "";
        Password = "";
        PhoneFormat = "91########";
        FilterPhoneInitial = "";
        IsSaveOnlyHasPhone = false;
        // Each of the three Min/Max pairs starts as 3 and 5.
        IntervalListMin = 3;
        IntervalListMax = 5;
        IntervalNextPageMin = 3;
        IntervalNextPageMax = 5;
        IntervalDetailMin = 3;
        IntervalDetailMax = 5;
        FilterUrls = "";
    }

    public string PhoneFormat { get; set; }
    public string FilterPhoneInitial { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }

    public bool IsSaveOnlyHasPhone { get; set; }

    public int IntervalListMin { get; set; }

    public int IntervalListMax { get; set; }

    public int IntervalNextPageMin { get; set; }

    public int IntervalNextPageMax { get; set; }

    public int IntervalDetailMin { get; set; }

    public int IntervalDetailMax { get; set; }
    public string FilterUrls { get; set; }
}
