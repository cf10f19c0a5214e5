/*
 * Installs the service from the install directory, as auto-start or manual-start depending on
 * ServiceUtils.ShouldServiceAutoStart. It returns whatever the chosen install helper returns. Any
 * exception from either path is logged and reported as false, so the install is not aborted by a
 * throw.
 */
using NLog;
using System;

namespace Installer.PostAction
{
  static class ServiceInstall
  {
    private static NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

    [PostInstallAction(1)]
    public static bool ActionServiceInstall(String installDirectory)
    {

      Log.Trace("ActionServiceInstall");
      Log.Info("Install directory location: '{0}'", installDirectory);

      try
      {
        if (ServiceUtils.ShouldServiceAutoStart())
        {
          Log.Info("Installing service as auto start");
          return ServiceUtils.InstallServiceAsAutoStart(installDirectory);
        }
        else
        {
          Log.Info("Installing service as manual start");
          return ServiceUtils.InstallServiceAsManualStart(installDirectory);
        }
      }
      catch (Exception ex)
      {
        Log.Error(ex, "Failed to setup service");
        return false;
      }
    }
  }
}
