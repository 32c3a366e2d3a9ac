/*
 * Implements the desktop customer-support service, which checks for updates, cleans up the
 * temporary update file and posts feedback. Configure sets the app id, which both update lookups
 * use. CheckForUpdatesAsync first asks the remote source, and asks the local source only when that
 * finds nothing and LocalUpdatePath is set. The best candidate is compared with the entry
 * assembly's version, and a newer one is reported through updateAvailableActions. The three
 * feedback methods pass their arguments straight to FeedbackUtils, while crash sending, update
 * window creation and installation return fixed results (false, null, empty string).
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Model.CustomerSupport;
using Microsoft.VisualBasic.Devices;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.CustomerSupport
{
   public class CustomerSupportDesktop :ICustomerSupport
   {
      /// <summary>
      /// Application id passed to both update lookups; it stays null until Configure is called.
      /// </summary>
      string _appId;
      string _localUpdatePath;

      public void Configure(string appID)
      {
         _appId = appID;
      }

      /// <summary>
      /// Optional; when it is null or empty, the local update lookup is skipped entirely.
      /// </summary>
      public string LocalUpdatePath
      {
         set{ _localUpdatePath = value; }
         get{ return _localUpdatePath; }
      }

      /// <summary>
      /// Rebuilt on every read from the user's temp folder, so it names the same file that
      /// CleanUpTempUpdateFiles removes.
      /// </summary>
      public string TempUpdatePath
      {
         get
         {
            return Path.Combine(Path.GetTempPath(), "updateConX.exe");
         }
      }

      /// <summary>
      /// Any failure to delete, such as a locked file, is swallowed and only reported when a logger
      /// is supplied.
      /// </summary>
      public void CleanUpTempUpdateFiles(ILogger logger = null)
      {
         try
         {
            if (File.Exists(TempUpdatePath))
            {
               File.Delete(TempUpdatePath);
            }
         }
         catch (Exception ex)
         {
            logger?.Exception(ex);
         }
      }

      public async Task<bool> SendCrashesAsync()
      {
         return await Task.Run(()=>{return false;});
      }

      /// <summary>
      /// Check for product updates.
      /// </summary>
      /// <param name="shutdownActions">Shutdown action to be used in the new update window.</param>
      /// <param name="updateAvailableActions">Update available action to be used in the new update window.</param>
      /// <param name="logger">Logger to be used when update check fails.</param>
      public async Task<bool> CheckForUpdatesAsync(Action<bool> shutdownActions = null, Action<string, string, bool, bool> updateAvailableActions = null, ILogger logger = null)
      {
         //Closure for check if new version higher then old.
         Func<string, string, bool> IsNewVersionHigher = (oldVer, newVer) =>
         {
            // Check that version string match format. Possible formats: '1.1.0.0'
            Func<string, bool> IsVersionStringFormat = str => str.All(ch => char.IsDigit(ch) || ch == '.');
            // Rejects empty strings, any character other than digits and dots, and identical
            // strings, so an equal version never counts as higher.
            if (string.IsNullOrEmpty(oldVer) || string.IsNullOrEmpty(newVer) || !IsVersionStringFormat(oldVer) || !IsVersionStringFormat(newVer) || oldVer.Equals(newVer))
               return false;

            var oldVersionArray = oldVer.Split('.');
            var newVersionArray = newVer.Split('.');

            if (oldVersionArray.Length != newVersionArray.Length)
            {
               logger?.Warning($"App versions has different format: Old = {oldVer}, New = {newVer}");
               return false;
            }

            for (int i = 0; i < newVersionArray.Length; i++)
            {
               if (int.Parse(newVersionArray[i]) == int.Parse(oldVersionArray[i]))
               {
                  // Reached only when every segment is numerically equal but the strings differ,
                  // as with '01.0' and '1.0'; the result is then false.
                  if (i == newVersionArray.Length - 1) logger?.Warning("Wrong app version.");
               }
               else
               {
                  return int.Parse(oldVersionArray[i]) < int.Parse(newVersionArray[i]);
               }
            }

            return false;
         };

         //Closure for get higest update from the list.
         Func<IEnumerable<UpdateAppHelper.AppUpdateData>, UpdateAppHelper.AppUpdateData> GetFirstHigers = dates =>
         {
            // Keeps the first non-null entry and replaces it only with a strictly higher version,
            // so nulls are skipped and ties keep the earlier item.
            UpdateAppHelper.AppUpdateData highestUpdate = null;
            foreach (var item in dates)
            {
               if (item == null) continue;
               if (highestUpdate == null)
               {
                  highestUpdate = item;
               }
               else
               {
                  if (IsNewVersionHigher(highestUpdate.Version, item.Version))
                  {
                     highestUpdate = item;
                  }
               }
            }
            return highestUpdate;
         };

         UpdateAppHelper.AppUpdateData localUpdateData = null;
         // The remote check runs first, and the local source is used only as a fallback when it
         // returns null.
         UpdateAppHelper.AppUpdateData globalUpdateData = await UpdateAppHelper.CheckForUpdates(_appId, logger);
         if (globalUpdateData == null && !string.IsNullOrEmpty(LocalUpdatePath))
         {
            localUpdateData = await UpdateAppHelper.CheckForLocalUpdates(_appId, LocalUpdatePath, logger);
         }

         // Because of that fallback, at most one entry of this array is non-null.
         var higestUpdate = GetFirstHigers(new[] { localUpdateData, globalUpdateData });
         // The running program's version (its entry assembly), not this library's.
         var localVersion = Assembly.GetEntryAssembly().GetName().Version;

         // No candidate from either source means no update is reported.
         if (higestUpdate == null)
         {
            return false;
         }

         // The entry assembly's version string must have as many segments as the candidate's, or
         // the comparison returns false.
         bool isNewVersionAvailable = IsNewVersionHigher(localVersion.ToString(), higestUpdate.Version);

         if (isNewVersionAvailable)
         {
            // Arguments are passed as version, install URL, mandatory flag and IsAppCenter flag,
            // in that order.
            updateAvailableActions?.Invoke(higestUpdate.Version, higestUpdate.InstallUrl, higestUpdate.MandatoryUpdate, higestUpdate.IsAppCenter);
         }

         return isNewVersionAvailable;
      }

      public object CreateUpdateWindow(object version, Version localVersion, Action<bool> shutdownAction)
      {
         return null;
      }

      public async Task<bool> PostStacktraceFilesAsync(string profile, IGlobalConfigService config, IAvPhone phone)
      {
         return await FeedbackUtils.PostStacktraceFilesAsync(profile, config, phone);
      }

      public async Task<bool> PostFeedbackMessageAsync(string message, string email, string user, string room, IAvPhone phone, bool includeLogs, IGlobalConfigService config, string subject=null, List<IUploadedFileInfo> attachedFiles = null)
      {
         return await FeedbackUtils.PostFeedbackMessageAsync(message, email, user, room, phone, includeLogs, config, subject, attachedFiles);
      }

      public async Task<bool> PostQualityFeedbackAsync(string message, string email, string user, string room, int rate, IAvPhone phone, IGlobalConfigService config)
      {
         return await FeedbackUtils.PostQualityFeedbackAsync(message, email, user, room, rate, phone, config);
      }

      public async Task<String> InstallCurrentVersionAsync(Object version, CancellationToken cancellationToken, Action<double> onProgress = null)
      {
         return String.Empty;
      }
   }
}
