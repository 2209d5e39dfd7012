// Stand-in for the licence check of the outside CAD library, which no registry serves.
// It refuses every key: nothing in the stand-in makes a key valid.
namespace WW
{
    public static class WWLicense
    {
        public static void SetLicense(string license)
        {
            throw new System.ArgumentException("Invalid license.", nameof(license));
        }
    }
}
