using System.Web;

namespace EldalorLotseProjekt.App_Code
{
  public class VersionInfo
  {
    public const int MAJOR = 2;
    public const int MINOR = 3;
    public const int BUILT = 1;
    public const int REVISION = 1;

    /// <summary>
    /// The version string repeats the four numeric constants and must be kept in step with them.
    /// </summary>
    public const string VERSION_STRING = "2.3.1.1";
    public const string ADD_TO_VERSION_STRING = "";
    public const string COMPANY_STRING = "SAMPLE DEVICES LTD.";
    public const string COPYRIGHT_STRING = "Copyright © " + COMPANY_STRING + " 2015";
  }
}
