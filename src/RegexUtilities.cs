using System.Text.RegularExpressions;

public class RegexUtilities
{
    // Dot-separated local part @ dot-separated domain labels ending in a letter TLD.
    static readonly Regex Email = new Regex(
        @"^[\w!#$%&'*+/=?^`{|}~-]+(\.[\w!#$%&'*+/=?^`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$");

    public bool IsValidEmail(string email)
    {
        return !string.IsNullOrEmpty(email) && email.Length <= 254 && Email.IsMatch(email);
    }
}
