/*
 * Gathers support data and sends it as feedback through AzureFeedbackUtils. MediaEngineUtils
 * produces log and stacktrace archives, which are read into a name-to-bytes dictionary and sent
 * with the message and phone identifiers. The config value TracePostTime is the start time handed
 * to the stacktrace zip, and it is rewritten after each successful send that carried files.
 * Stacktrace posting reports failure as false, while message posting logs the exception and
 * rethrows it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Model.CustomerSupport;
using System.Collections.Generic;
using RenlaVik.ConX.Assets.Properties;

namespace RenlaVik.ConX.CustomerSupport
{
   internal static class FeedbackUtils
   {
      /// <summary>
      /// Paired by index with archNameTemplates: index 0 is for stacktraces, index 1 is for logs.
      /// </summary>
      private static string[] supportFileMasks = new string[] { Resources.ADС_StacktraceFilesMask_Text, Resources.ME_LogFilesMask_Text };
      private static string[] archNameTemplates = new string[] { Resources.ME_ZipStacktraceFilesSuffix_Text, Resources.ME_ZipLogFilesSuffix_Text };

      private static void PrepareStacktraceFileContainer(ref Dictionary<string, byte[]> filesDictionary, string profile, DateTime startTime, bool addLogs = false)
      {
         string tempZip;

         tempZip = MediaEngineUtils.ZipMediaEngineSupportFiles(profile, supportFileMasks[0], archNameTemplates[0], startTime);
         // The log archive is only considered once a stacktrace archive was produced; with no
         // stacktrace zip, nothing is added.
         if (!string.IsNullOrEmpty(tempZip))
         {
            filesDictionary.Add(Path.GetFileName(tempZip), File.ReadAllBytes(tempZip));
            if (addLogs)
            {
               tempZip = MediaEngineUtils.ZipMediaEngineSupportFiles(profile, supportFileMasks[1], archNameTemplates[1], startTime);
               if (!string.IsNullOrEmpty(tempZip)) 
                  filesDictionary.Add(Path.GetFileName(tempZip), File.ReadAllBytes(tempZip));
            }
            
         }
      }

      public static async Task<bool> PostStacktraceFilesAsync(string profile, IGlobalConfigService config, IAvPhone phone)
      {
         return await Task.Run(async () =>
         {
            // This conversion sits outside the try, so a failing TracePostTime conversion faults
            // the returned task instead of yielding false.
            var tempTime = Convert.ToDateTime(config.Get("TracePostTime"));

            try
            {
               Dictionary<string, byte[]> filesDictionary = new Dictionary<string, byte[]>();

               PrepareStacktraceFileContainer(ref filesDictionary, profile, tempTime, false);

               // With no stacktrace archive, it reports success without sending and leaves
               // TracePostTime unchanged.
               if (filesDictionary.Count == 0) return true;

               AzureFeedbackUtils.SendFeedback(Resources.Feedback_StacktraceMessage_Text, Resources.Feedback_StacktraceUserEMail_Text, Resources.Feedback_StacktraceSubject_Text, Resources.Feedback_StacktraceUserName_Text, string.Empty, phone.MEInstanceID, phone.MEVersion, filesDictionary);
               // Written only after SendFeedback returns, so a failed send keeps the old start
               // time for the next attempt.
               config.Update("TracePostTime", DateTime.Now);
            }
            catch (Exception ex)
            {
               ApplicationLogger.Query()?.Exception(ex);
               return false;
            }

            return true;
         });
      }

      public static async Task<bool> PostQualityFeedbackAsync(string message, string email, string user, string room, int rate, IAvPhone phone, IGlobalConfigService config)
      {
         string subject = Resources.Feedback_CallQualitySubject_Text;
         
         System.Text.StringBuilder sb = new System.Text.StringBuilder(subject);

         sb.Append(": ");

         // A rate of 3 appends '***'; 0, negative values or values above 5 append the no-rating
         // text instead.
         if (rate >= 1 && rate <= 5)
         {
            sb.Append(new string('*', rate));
         }
         else
         {
            sb.Append(Resources.RatingControl_NoRating_Text);
         }

         sb.Append("\n\n" + message);

         // Quality feedback always asks for logs and stacktraces to be included.
         return await PostFeedbackMessageAsync(sb.ToString(), email, user, room, phone, true, config, Resources.Feedback_CallQualitySubject_Text);
      }

      public static async Task<bool> PostFeedbackMessageAsync(string message, string email, string user, string room, IAvPhone phone, bool includeLogsAndStackTraces, IGlobalConfigService config, string subject = null, List<IUploadedFileInfo> attachedFilesInfo = null)
      {
         try
         {
            // Archiving and sending run on the thread pool only when there are files to send;
            // otherwise the message goes out directly.
            if (includeLogsAndStackTraces || (attachedFilesInfo?.Count > 0))
            {
               return await Task.Run(async () =>
               {
                  Dictionary<string, byte[]> filesDictionary = new Dictionary<string, byte[]>();

                  if (includeLogsAndStackTraces)
                  {
                     // A fixed 1990 start date is passed here, while the stacktrace zip below uses
                     // TracePostTime.
                     string zipLog = MediaEngineUtils.ZipMediaEngineSupportFiles(phone.Profile, Resources.ME_LogFilesMask_Text, Resources.ME_ZipLogFilesSuffix_Text, new DateTime(1990, 1, 1));
                     if (!string.IsNullOrEmpty(zipLog))
                     {
                        filesDictionary.Add(Path.GetFileName(zipLog), File.ReadAllBytes(zipLog));
                        // The temporary zip is removed once its bytes are held in memory.
                        File.Delete(zipLog);

                        // The in-memory and app logs are added only when the log zip existed;
                        // their names carry the current time down to the second.
                        var inMemoryLogFileName = Resources.ME_ZipInmemoryLogFilesSuffix_Text + DateTime.Now.ToString("MM_dd_yy_H_mm_ss") + ".zip";
                        filesDictionary.Add(inMemoryLogFileName, phone.InMemoryLogCompressed);

                        var avPhoneLogFileName = Resources.App_ZipLogFileSuffix_Text + DateTime.Now.ToString("MM_dd_yy_H_mm_ss") + ".zip";
                        filesDictionary.Add(avPhoneLogFileName, phone.Logger.ToByteArrayCompressed());
                     }

                     PrepareStacktraceFileContainer(ref filesDictionary, phone.Profile, Convert.ToDateTime(config.Get("TracePostTime")));
                  }

                  if (attachedFilesInfo?.Count > 0)
                  {
                     // All attachments are packed into one archive under a fixed name.
                     filesDictionary.Add("Attachments.zip", MediaEngineUtils.ZipAttachedSupportFiles(attachedFilesInfo));
                  }

                  try
                  {
                     AzureFeedbackUtils.SendFeedback(message, email, subject ?? string.Empty, user, room, phone.MEInstanceID, phone.MEVersion, filesDictionary);
                     config.Update("TracePostTime", DateTime.Now);
                  }
                  catch (Exception ex)
                  {
                     ApplicationLogger.Query()?.Exception(ex);
                     // Logged here and rethrown, so the outer catch logs the same exception again
                     // before rethrowing it to the caller.
                     throw;
                  }

                  return true;
               });
            }
            else
            {
               // Without files the send happens on the calling thread, and TracePostTime is not
               // updated.
               AzureFeedbackUtils.SendFeedback(message, email, subject ?? string.Empty, user, room, phone.MEInstanceID, phone.MEVersion, null);
            }
         }
         catch (Exception ex)
         {
            ApplicationLogger.Query()?.Exception(ex);
            throw;
         }

         return true;
      }
   }
}
