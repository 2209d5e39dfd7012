/*
 * Passes a license string to the WW library, calling WWLicense.SetLicense only when the new value
 * differs from the stored one.
 */
using WW;

namespace Telderel.CAD
{
    public static class License
    {
        private static string _licenseString = string.Empty;
        public static string LicenseString
        {
            set
            {
                if (_licenseString != value)
                {
                    _licenseString = value;
                    WWLicense.SetLicense(_licenseString);
                }
            }
        }
    }
}
