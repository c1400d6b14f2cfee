/*
 * Identifies one account: FrmTemplate titles its window "Code-Id", and FrmYalwaCn passes both
 * values to AppSession.
 */
namespace Obsalin;

public class Account
{
    public string Code { get; set; }
    public int Id { get; set; }
}
