/*
 * Two string helpers: TakeMax cuts text to at most charCount characters, and SanitizeNumericString
 * keeps only ASCII digits, commas and periods, so "€1 234,50" becomes "1234,50".
 */
namespace PelvaVo.Extensions
{
    public static class StringExtensions
    {
        public static string TakeMax(this string text, int charCount)
        {
            return text.Substring(0, int.Min(text.Length, charCount));
        }

        public static string SanitizeNumericString(this string text)
        {
            var newListOfChars = new List<char>(text.Length);
            foreach (var c in text)
            {
                if ("0123456789,.".Contains(c))
                    newListOfChars.Add(c);
            }

            return new string(newListOfChars.ToArray());
        }
    }
}
