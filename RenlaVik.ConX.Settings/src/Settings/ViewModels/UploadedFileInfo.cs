/*
 * Holds the details of one uploaded file for binding in the settings views: name, path, extension,
 * two size values, raw bytes, a notification message and an invalid flag. Every property is a
 * backing field whose setter passes through the inherited SetProperty helper.
 */
using System;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Settings.ViewModels
{
    public class UploadedFileInfo : ObservableObject, IUploadedFileInfo
    {
        private string _fileName;
        private float _fileSizeInMb;
        private string _filePath;
        private string _fileExtension;
        private long _fileLength;
        private byte[] _data;
        private string _notificationText;
        private Boolean _isInvalid;

        public string FileName
        {
            get => _fileName;
            set => SetProperty(ref _fileName, value);
        }

        /// <summary>
        /// FileSizeInMb and FileLength are separate fields; nothing here derives one from the
        /// other, so whoever fills this object must set both.
        /// </summary>
        public float FileSizeInMb
        {
            get => _fileSizeInMb;

            set => SetProperty(ref _fileSizeInMb, value);
        }

        public string FilePath
        {
            get => _filePath;

            set => SetProperty(ref _filePath, value);
        }

        public string FileExtension
        {
            get => _fileExtension;

            set => SetProperty(ref _fileExtension, value);
        }

        public long FileLength
        {
            get => _fileLength;
            set => SetProperty(ref _fileLength, value);
        }

        /// <summary>
        /// Callers that change the array's contents in place do not go through this setter.
        /// </summary>
        public byte[] Data
        {
            get => _data;
            set => SetProperty(ref _data, value);
        }

        public string NotificationText
        {
            get => _notificationText;
            set => SetProperty(ref _notificationText, value);
        }

        /// <summary>
        /// IsInvalid and NotificationText are set independently; nothing here keeps them in step.
        /// </summary>
        public bool IsInvalid
        {
            get => _isInvalid;
            set => SetProperty(ref _isInvalid, value);
        }
    }
}
