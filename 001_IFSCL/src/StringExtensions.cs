// The game's string helpers, written from their callers (titles and names shown with a capital first letter,
// names compared or stored without blanks).
using System.Globalization;
using System.Linq;

public static class StringExtensions
{
    // The string with its first character in upper case; null and empty strings come back unchanged.
    public static string UppercaseFirst(this string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }
        return char.ToUpper(s[0]) + s.Substring(1);
    }

    // The string with every white-space character taken out.
    public static string RemoveWhitespace(this string s)
    {
        if (s == null)
        {
            return s;
        }
        return new string(s.Where(c => !char.IsWhiteSpace(c)).ToArray());
    }

    // The string with each word's first letter in upper case (AgendaDisplay's time-unit labels); null comes back unchanged.
    public static string ToTitleCase(this string s)
    {
        if (s == null)
        {
            return s;
        }
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s);
    }
}
