/*
 * Holds a DLL's version as five 32-bit integers: size, major, minor, build, platform.
 */
using System.Windows.Forms;

namespace DrasaNix
{
    struct DLLVERSIONINFO
	{
        public int cbSize;
		public int dwMajorVersion;
		public int dwMinorVersion;
		public int dwBuildNumber;
		public int dwPlatformID;
	}
}
