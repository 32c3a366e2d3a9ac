namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Describes a file attached to a feedback message.
    /// </summary>
    public interface IUploadedFileInfo
    {
        string FileName { get; set; }

        /// <summary>
        /// FileSizeInMb is given alongside the byte count FileLength, so the two should stay
        /// consistent.
        /// </summary>
        float FileSizeInMb { get; set; }

        string FilePath { get; set; }

        string FileExtension { get; set; }

        long FileLength { get; set; }

        /// <summary>
        /// File contents kept in memory; NotificationText and IsInvalid report a rejected file to
        /// the user.
        /// </summary>
        byte[] Data { get; set; }

        string NotificationText { get; set; }

        bool IsInvalid { get; set; }
    }
}
