/*
 * Holds a nullable admin-only flag, unset unless a caller assigns it.
 */
namespace SteadyFood
{
    internal sealed class ConfigurationManagerAttributes
    {
        public bool? IsAdminOnly;
    }
}
