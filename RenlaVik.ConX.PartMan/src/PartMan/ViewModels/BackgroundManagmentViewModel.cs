/*
 * Drives a panel that picks the self-view background effect: none, blur, or a picture from a list.
 * On activation it subscribes to events, reads the current effect from the phone service, builds
 * the picture list from two semicolon-separated config values and publishes a test-video request
 * under its own key. Toggling blur or picture, or picking a picture while picture mode is on,
 * publishes a SetBlurBackgroundRequest. The panel is disabled until the matching completion
 * arrives, which then writes the effect to config. Uploads are copied into a documents folder and
 * saved to config, and Cleanup undoes the subscriptions, list, preview and video holder.
 */
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Activities.SettingsActivities;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;

namespace RenlaVik.ConX.PartMan.ViewModels
{
    /// <summary>
    /// Exported to MEF under a named contract typed as INavigationAware, so navigation can resolve
    /// it by that name.
    /// </summary>
    [Export("BackgroundManagmentViewModel", typeof(Prism.Regions.INavigationAware))]
    public class BackgroundManagmentViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        /// <summary>
        /// MEF property imports are set after construction, so this and Config are used only from
        /// Initialize onward, never in the constructor.
        /// </summary>
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        [Import("GlobalConfigService")]
        public IGlobalConfigService Config { get; set; }



        /// <summary>
        /// Starts true. It is cleared when any background request is seen and set again on its
        /// completion or in Initialize.
        /// </summary>
        private bool _isPanelBackgroundEnabled = true;
        public bool IsPanelBackgroundEnabled
        {
            get { return _isPanelBackgroundEnabled; }
            set { SetProperty(ref _isPanelBackgroundEnabled, value); }
        }

        private bool _isBlurBackground;
        public bool IsBlurBackground
        {
            get { return _isBlurBackground; }
            set { SetProperty(ref _isBlurBackground, value); }
        }

        private bool _isImageBackground;
        public bool IsImageBackground
        {
            get { return _isImageBackground; }
            set { SetProperty(ref _isImageBackground, value); }
        }

        private VideoSourceHolder _selfViewVideoSourceHolder;
        public VideoSourceHolder SelfViewVideoSourceHolder
        {
            get { return _selfViewVideoSourceHolder; }
            set { SetProperty(ref _selfViewVideoSourceHolder, value); }
        }

        private ObservableCollection<ImageLoaderViewModel> _imageList;
        public ObservableCollection<ImageLoaderViewModel> ImageList
        {
            get { return _imageList; }
            set { SetProperty(ref _imageList, value); }
        }

        private bool _isImageListEmpty = true;
        public bool IsImageListEmpty
        {
            get { return _isImageListEmpty; }
            set { SetProperty(ref _isImageListEmpty, value); }
        }

        private ImageLoaderViewModel _selectedImage;
        public ImageLoaderViewModel SelectedImage
        {
            get { return _selectedImage; }
            // The request is published before the value is stored. With picture mode on, any pick,
            // including null, immediately asks for that picture. With it off, the selection is
            // only stored.
            set
            {
                if (IsImageBackground)
                {
                    ActivityRequestBase<SetBlurBackgroundRequest, object>.PublishRequest(
                        new PersonifyParams(PersonifyParams.PersonifyStyle.ImageBackgroung,
                        value?.ImagePath));
                }
                SetProperty(ref _selectedImage, value);
            }
        }

        /// <summary>
        /// Tags this panel's test-video requests and filters test-video completions, which may
        /// belong to other targets.
        /// </summary>
        private const string VideoTargetKey = "BackgroundMagmentVideoTargetKey";
        private IAvConversation _conversation;

        /// <summary>
        /// Limit in megabytes of 1024 * 1024 bytes. Larger files are skipped during upload without
        /// any message.
        /// </summary>
        private const float MAX_FILES_SIZE_IN_MB = 10;
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand<object> SetBlurBackgroundCommand { get; }
        public DelegateCommand<object> SetImageBackgroundCommand { get; }
        public DelegateCommand UploadFilesCommand { get; }
        public DelegateCommand<object> RemoveImageCommand { get; }



        /// <summary>
        /// Only the commands are built here, because the imported services are not yet available.
        /// </summary>
        public BackgroundManagmentViewModel()
        {
            CloseCommand = new DelegateCommand(OnCommand_Close);
            SetBlurBackgroundCommand = new DelegateCommand<object>(OnCommand_SetBlurBackgroundCommand);
            SetImageBackgroundCommand = new DelegateCommand<object>(OnCommand_SetImageBackgroundCommand);
            UploadFilesCommand = new DelegateCommand(OnCommand_UploadFiles);
            RemoveImageCommand = new DelegateCommand<object>(Command_RemoveImage);
        }

        /// <summary>
        /// Runs the same Cleanup as Dispose, since Dispose(bool) does not look at the flag.
        /// </summary>
        ~BackgroundManagmentViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(Prism.Regions.NavigationContext nc)
        {
            ConditionalInvoke(Activate, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            // Undoes what Initialize set up, including the subscriptions, the preview request and
            // the video holder.
            Cleanup();
        }

        /// <summary>
        /// Activates the view
        /// </summary>
        public void Activate()
        {
            Initialize();
        }

        /// <summary>
        /// Requests to apply the size of an video area for the blur background video representation.
        /// </summary>
        public void PreviewBlurVideoApplaySize(Size size)
        {
            // Sizes are cast to uint, which truncates fractions, so 320.7 x 240.2 becomes 320 x
            // 240. Nothing happens before Initialize or after Cleanup, because the holder is null
            // then.
            SelfViewVideoSourceHolder?.Texture?.ApplyVideoAreaSize((uint)size.Width, (uint)size.Height);
        }

        /// <summary>
        /// Subscribes itself to events.
        /// </summary>
        public void SubscribeSelf()
        {
            // Handlers run on the UI thread because they set bound properties. The view model also
            // listens to its own request type, so the flags follow every background request,
            // whoever publishes it.
            ActivityRequestBase<SetBlurBackgroundRequest, object>.SubscribeTo(OnActivity_SetBlurBackgroundRequest, ThreadOption.UIThread);
            ActivityRequestBase<SetBlurBackgroundComplite, ICompliteParams>.SubscribeTo(OnActivity_SetBlurBackgroundComplite, ThreadOption.UIThread);
            ActivityRequestBase<TestVideoComplite, ICompliteParams>.SubscribeTo(OnActivity_TestVideoComplite, ThreadOption.UIThread);
        }

        /// <summary>
        /// Unsubscribes itself from events.
        /// </summary>
        public void UnsubscribeSelf()
        {
            ActivityRequestBase<SetBlurBackgroundRequest, object>.UnsubscribeFrom(OnActivity_SetBlurBackgroundRequest);
            ActivityRequestBase<SetBlurBackgroundComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_SetBlurBackgroundComplite);
            ActivityRequestBase<TestVideoComplite, ICompliteParams>.UnsubscribeFrom(OnActivity_TestVideoComplite);
        }

        protected override void Dispose(bool disposing)
        {
            // The Disposed guard limits this path to one Cleanup. OnDisappearing calls Cleanup
            // directly without setting the flag.
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Initialize()
        {
            // Subscribing first ensures the test-video completion for the request published at the
            // end of this method is handled.
            SubscribeSelf();

            _conversation = WellKnownServices.AvPhone.ActiveConversation;
            SelfViewVideoSourceHolder = new VideoSourceHolder(false);

            InitImageList();

            // Picture mode is reset so that the fallback selection below is only stored, not
            // published, unless a stored picture turns picture mode back on.
            IsImageBackground = false;
            IsBlurBackground = WellKnownServices.AvPhone.IsBlurBackground;

            // Picture mode is restored only when blur is off and the service reports a picture
            // path. Setting IsImageBackground before SelectedImage makes the setter re-publish
            // that picture. If no list entry matches the path, SelectedImage stays null and the
            // fallback below publishes the first entry instead.
            if (!_isBlurBackground && !string.IsNullOrEmpty(WellKnownServices.AvPhone.ImageBackground))
            {
                IsImageBackground = true;
                SelectedImage = ImageList.FirstOrDefault(o => o.ImagePath == WellKnownServices.AvPhone.ImageBackground);
            }

            if (SelectedImage == null)
            {
                // With no picture there is nothing to select; the panel shows its empty list.
                SelectedImage = ImageList.FirstOrDefault();
            }

            IsPanelBackgroundEnabled = true;

            // Requests the preview for this key with a 320 by 240 size. Cleanup sends the same
            // request type carrying only the key.
            ActivityRequestBase<TestVideoRequest, object>.PublishRequest(
                new TestVideoActivityParams(
                    VideoTargetKey,
                    true,
                    320,
                    240));
        }

        private void Cleanup()
        {
            UnsubscribeSelf();

            // The field, not the property, is cleared, so no change notice goes out. While it is
            // false, any SelectedImage assignment made during the Clear only stores the value and
            // publishes no background request.
            var isImageBackground = _isImageBackground;
            _isImageBackground = false; //bipass save start up properties

            // Without that binding will catch exception
            ImageList?.Clear();
            IsImageListEmpty = true;

            _isImageBackground = isImageBackground;

            ActivityRequestBase<TestVideoRequest, object>.PublishRequest(
                new TestVideoActivityParams(VideoTargetKey));

            // Uses the field directly, so no change notice reaches the view for the disposed
            // holder.
            _selfViewVideoSourceHolder?.Dispose();
            _selfViewVideoSourceHolder = null;
        }

        private void OnCommand_Close()
        {
            // Only publishes a turn request with no payload. Nothing is released here.
            RequestBase<BackgroundManagementPanel_Turn, object>.PublishRequest(null);
        }

        private void OnCommand_SetBlurBackgroundCommand(object o)
        {
            // The parameter must be a boxed bool, or the cast throws. Checked gives Blur and drops
            // picture mode. Unchecked keeps ImageBackgroung if picture mode is on, otherwise
            // Normal. For example, unchecking blur with picture mode off sends Normal along with
            // the current image path.
            var isBlurBackground = (bool)o;
            var style = PersonifyParams.PersonifyStyle.Normal;
            if (isBlurBackground)
            {
                style = PersonifyParams.PersonifyStyle.Blur;
                IsImageBackground = false;
            }
            else if (IsImageBackground)
            {
                style = PersonifyParams.PersonifyStyle.ImageBackgroung;
            }

            ActivityRequestBase<SetBlurBackgroundRequest, object>.PublishRequest(
                new PersonifyParams(
                    style,
                    SelectedImage?.ImagePath));
        }

        private void OnCommand_SetImageBackgroundCommand(object o)
        {
            // Mirror of the blur command. Checked gives ImageBackgroung and drops blur. Unchecked
            // falls back to Blur if blur is on, otherwise Normal.
            var isImageBackground = (bool)o;
            var style = PersonifyParams.PersonifyStyle.Normal;
            if (isImageBackground)
            {
                style = PersonifyParams.PersonifyStyle.ImageBackgroung;
                IsBlurBackground = false;
            }
            else if (IsBlurBackground)
            {
                style = PersonifyParams.PersonifyStyle.Blur;
            }

            ActivityRequestBase<SetBlurBackgroundRequest, object>.PublishRequest(
                new PersonifyParams(
                    style,
                    SelectedImage?.ImagePath));
        }

        private void OnActivity_SetBlurBackgroundRequest(object param)
        {
            // Flags are set from the requested style before the outcome is known. The panel stays
            // disabled until the completion handler re-enables it.
            var parameters = param as PersonifyParams;
            IsPanelBackgroundEnabled = false;
            IsBlurBackground = (parameters.Style == PersonifyParams.PersonifyStyle.Blur);
            IsImageBackground = (parameters.Style == PersonifyParams.PersonifyStyle.ImageBackgroung);
        }

        private void OnActivity_SetBlurBackgroundComplite(ICompliteParams param)
        {
            // The panel is re-enabled on both success and failure. On failure the flags keep the
            // values set by the request handler and config is not written.
            IsPanelBackgroundEnabled = true;

            var exp = param.Exception;
            if (exp != null)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>
                    .PublishRequest(new WarningDialogOptionsEx(exp.Message));
                return;
            }

            // Config is written only when the completion carries PersonifyParams. An empty
            // ImageBackground is what Initialize reads as no picture.
            if (param.Data is PersonifyParams personifyParams)
            {
                IsBlurBackground = (personifyParams.Style == PersonifyParams.PersonifyStyle.Blur);
                IsImageBackground = (personifyParams.Style == PersonifyParams.PersonifyStyle.ImageBackgroung);

                Config.Update("IsBlurBackground", IsBlurBackground);
                if (IsImageBackground)
                {
                    Config.Update("ImageBackground", personifyParams.Image);
                }
                else
                {
                    Config.Update("ImageBackground", string.Empty);
                }
            }
        }

        private void OnActivity_TestVideoComplite(ICompliteParams param)
        {
            var exp = param.Exception;
            if (exp != null)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>
                    .PublishRequest(new WarningDialogOptionsEx(exp.Message));
                return;
            }

            var data = param.Data as ITestVideoActivityResult;
            if (data is ITestVideoActivityResult result)
            {
                // Completions for other preview targets reach this handler too, so only the
                // matching key sets the texture. The holder is announced again so the preview
                // shows the new texture.
                if (result.TargetKey == VideoTargetKey)
                {
                    SelfViewVideoSourceHolder?.SetTexture(result.Texture, () => RaisePropertyChanged(nameof(SelfViewVideoSourceHolder)));
                }
            }
        }

        private void OnCommand_UploadFiles()
        {
            // Uploads go to a "ConX Images" folder under the user's Personal (Documents) folder.
            var applicationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ConX Images");
 
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            // Filter entries alternate between a label and a pattern. The first entry combines the
            // four image types, and the last matches any file.
            openFileDialog.Filter = "Images|*.bmp;*.jpg;*.png;*.tiff|bmp|*.bmp|jpg|*.jpg|png|*.png|tiff|*.tiff|*.*|*.*";

            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                foreach (var selectedFile in openFileDialog.FileNames)
                {
                    var selectedFileInfo = new FileInfo(selectedFile);
                    // For example, 15,728,640 bytes gives 15.0 MB, which is over 10 and is
                    // skipped. Exactly 10 MB is accepted.
                    var selectedFileSizeInMgb = selectedFileInfo.Length * 1.0f / (1024 * 1024);
                    var selectedFileBigThanAllow = selectedFileSizeInMgb > MAX_FILES_SIZE_IN_MB;

                    // Each file has its own try, so a failed copy shows a warning and the loop
                    // goes on with the next file.
                    try
                    {
                        if (!selectedFileBigThanAllow)
                        {
                            if (!Directory.Exists(applicationPath))
                            {
                                Directory.CreateDirectory(applicationPath);
                            }

                            // A GUID name with the original extension keeps copies of same-named
                            // files from colliding, since File.Copy here does not overwrite.
                            var name = Guid.NewGuid().ToString() + Path.GetExtension(selectedFile);
                            var path = Path.Combine(applicationPath, name);
                            File.Copy(selectedFile, path);

                            // true marks the entry as uploaded, which is the flag SaveImageList
                            // keeps.
                            ImageList.Add(new ImageLoaderViewModel(path, true));
                        }
                    }
                    catch (Exception ex)
                    {
                        RequestBase<ShowDialog, IDialogOptionsEx>
                            .PublishRequest(new WarningDialogOptionsEx(ex.Message));
                    }
                }

                // Runs once after the loop, even if every file was skipped.
                IsImageListEmpty = ImageList.Count == 0;
                SaveImageList();
            }
        }

        private void Command_RemoveImage(object image)
        {
            try
            {
                var imageVM = image as ImageLoaderViewModel;
                // The file is deleted before the entry leaves the list. If Delete throws, the
                // entry and config stay unchanged and a warning is shown.
                File.Delete(imageVM.ImagePath);
                ImageList.Remove(imageVM);
                SaveImageList();
            }
            catch (Exception ex)
            {
                RequestBase<ShowDialog, IDialogOptionsEx>
                    .PublishRequest(new WarningDialogOptionsEx(ex.Message));
            }
        }

        private void InitImageList()
        {
            ImageList = new ObservableCollection<ImageLoaderViewModel>();

            // Predefined entries are relative paths resolved against the current directory and
            // flagged false. Empty entries, such as one left by a trailing ';', and missing files
            // are skipped. Predefined pictures are listed first.
            var preUploadedImages = Config.Get("PreDefImageBackgroundList") as string;
            var preUploadedImagesArr = preUploadedImages.Split(';');
            foreach (var item in preUploadedImagesArr)
            {
                var path = Path.Combine(Environment.CurrentDirectory, item);

                if (!string.IsNullOrEmpty(item)
                    && File.Exists(path))
                {
                    ImageList.Add(new ImageLoaderViewModel(path, false));
                }
            }

            // Uploaded entries are stored as full paths and flagged true, so they can be deleted
            // and are saved back.
            var loadedImages = Config.Get("ImageBackgroundList") as string;
            var imagesArr = loadedImages.Split(';');
            foreach (var item in imagesArr)
            {
                if (!string.IsNullOrEmpty(item)
                    && File.Exists(item))
                {
                    ImageList.Add(new ImageLoaderViewModel(item, true));
                }
            }

            IsImageListEmpty = ImageList.Count == 0;
        }

        private void SaveImageList()
        {
            // Only entries whose Group is a boxed true are saved, so predefined pictures never
            // enter ImageBackgroundList. For example, a list of predefined A, uploaded B and
            // uploaded C saves "B;C", and an empty result saves an empty string.
            Config
                .Update(
                    "ImageBackgroundList",
                    string.Join(";",
                    ImageList
                        .Where(o => o.Group is bool isUploaded && isUploaded)
                        .Select(o => o.ImagePath)
                        .ToArray()));
        }
    }
}
