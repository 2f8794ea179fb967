/*
 * The operating system the program runs on. GetOSVersionInfo reads it from the runtime, and
 * FullName gives its name and version for the help panel.
 */
namespace SlideShow3
{
  using System;

  internal class OSVersionInfo
  {
    #region Methods

    public static OSVersionInfo GetOSVersionInfo()
    {
      OSVersionInfo osInfo = new OSVersionInfo();
      osInfo.FullName = Environment.OSVersion.VersionString;
      return osInfo;
    }

    #endregion

    #region Properties

    public string FullName { get; private set; }

    #endregion
  }
}
