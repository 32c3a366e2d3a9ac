/*
 * Builds one feedback record as a table-storage entity. The constructor keys the record by app
 * version and feedback id and fills in machine details: OS version and name, bitness, UI culture
 * and region. setFeedback then adds the user's topic, name, email, message and, in one overload,
 * the room.
 */
using Microsoft.Azure.Cosmos.Table;
using Microsoft.Azure.Storage.Blob;
using Microsoft.DotNet.PlatformAbstractions;
using Microsoft.VisualBasic.Devices;
using System;
using System.Globalization;

namespace RenlaVik.ConX.CustomerSupport
{
	public class FeedbackData : TableEntity
	{
		protected internal CloudBlobDirectory attachmentsDir { get; set; }
		public string meinstanceid { get; set; }
		public string osversion { get; set; }
		public string osplatform { get; set; }
		public string osfullname { get; set; }
		public string appversion { get; set; }
		public string folderpath { get; set; }
		public string locale { get; set; }
		public string region { get; set; }
		public string username { get; set; }
		public string email { get; set; }
		public string room { get; set; }
		public string message { get; set; }
		public string topic { get; set; }

		internal enum FeedbackTopic { AudioQuality, VideoQuality, ScreenShare, Networking, DroppedCall, Other, Crash, CallQuality };

		public FeedbackData(Guid feedbackID, string _MEInstanceID, string appVersionString, string folderPath)
		{
			// RowKey is the feedback id, so each record is unique within its version partition.
			RowKey = feedbackID.ToString();
			// The partition is the text before the first space, so '1.2.3 beta' gives '1.2.3';
			// without a space, IndexOf returns -1 and Substring throws.
			PartitionKey = appVersionString.Substring(0, appVersionString.IndexOf(' '));

			Timestamp = DateTimeOffset.UtcNow;

			Microsoft.VisualBasic.Devices.ComputerInfo computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
			bool is64bit = Environment.Is64BitOperatingSystem;

			meinstanceid = _MEInstanceID;
			osversion = RuntimeEnvironment.OperatingSystemVersion;
			// Only bitness is encoded here, giving 'Win64NT' or 'Win32NT'.
			osplatform = string.Format("Win{0}NT", is64bit ? "64" : "32");
			osfullname = computerInfo.OSFullName;

			appversion = appVersionString;
			folderpath = folderPath;
			locale = computerInfo.InstalledUICulture.IetfLanguageTag;
			region = RegionInfo.CurrentRegion.EnglishName;
		}

		/// <summary>
		/// Also sets room; the four-argument overload leaves room untouched.
		/// </summary>
		public void setFeedback(string topic, string name, string email, string message, string room)
		{
			setFeedback(topic, name, email, message);
			this.room = room;
		}

		public void setFeedback(string topic, string name, string email, string message)
		{
			this.topic = topic;
			username = name;
			this.email = email;
			this.message = message;
		}
	}
}
