/*
 * Fallback string source: GetString returns an empty string for any id.
 */
namespace Localization
{
    public class DefaultStrings
    {
        public virtual string GetString(string id) { return string.Empty; }
    }
}
