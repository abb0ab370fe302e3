/*
 * Decides whether the running application is outdated and reports an outdated result to the rest
 * of the UI by publishing a VersionXmlNewer event. CheckVersion first asks Settings, using the
 * local version. If Settings answers CheckForNewVersion, a VersionXml check is started against the
 * configured URL. Its completion handler records the time of the check in Settings and publishes
 * the event unless an error occurred.
 */
using System;
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
  [Export(typeof(ICheckForUpdates))]
  public class CheckForUpdates : ICheckForUpdates
  {
    #region ICheckForUpdates Members

    [Import]
    private ISettings Settings { get; set; }

    [Import]
    public IEventAggregator EventAggregator { get; set; }

    [Import]
    public IApplication Application { get; set; }

    public Version NewVersion { get; set; }

    #endregion

    #region IVersionCheck Members

    public string Url { get; set; }

    public string Description { get; set; }

    private UrlResponse Response { get; set; }

    #endregion

    public UrlResponse CheckVersion()
    {            
      var localVersion = global::Revisal.Entities.Utils.GetVersion();            
      var applicationLastVersion = Settings.CheckUpdate(localVersion);

      // The return value never reflects the VersionXml check: when that check is started,
      // VersiuneActualizata is returned, and its outcome reaches listeners only through the
      // handler's event.
      var result = UrlResponse.VersiuneActualizata;

      if (applicationLastVersion == UrlResponse.VersiuneVeche)
      {
        EventAggregator.Publish(new VersionXmlNewer());
        return UrlResponse.VersiuneVeche;
      }
      else if (applicationLastVersion == UrlResponse.CheckForNewVersion)
      {
        var url = Settings.AppVersionXmlUrl;
        var versionXml = new VersionXml();
        versionXml.CheckForNewVersionCompleted += CheckForNewVersionCompletedHandler;
        versionXml.CheckForNewVersion(url, localVersion);
      }

      return result;
    }

    private void CheckForNewVersionCompletedHandler(object sender, VersionXmlArgs args)
    {
      // On error the failure is logged and the check time is still saved, but no version is stored
      // and no event is published.
      if (args.Error != null)
      {
        Application.LogError(args.Error);
        SetLastUpdateCheck();
        return;
      }

      Response = UrlResponse.VersiuneVeche;

      Settings.LatestApplicationVersion = args.Version;
      SetLastUpdateCheck();

      EventAggregator.Publish(new VersionXmlNewer());
    }

    private void SetLastUpdateCheck()
    {
      Settings.LastUpdateCheck = DateTime.Now;
    }
  }
}
