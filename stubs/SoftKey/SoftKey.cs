// Stand-in for the USB dongle SDK class SoftKey (the "ytsoftkey" key). A dongle is a device that
// these machines do not have: every check answers "no key found" (non-zero), so the dongle and
// product checks in MyControl stay in force.
namespace Tools
{
    public class SoftKey
    {
        private const int NoKeyFound = -1;

        public int CheckKeyByFindort_2()
        {
            return NoKeyFound;
        }

        public int CheckKeyByEncstring()
        {
            return NoKeyFound;
        }

        public int CheckKeyByEncstring_New()
        {
            return NoKeyFound;
        }
    }
}
