/*
 * Loads one image from a path on a worker thread and exposes the progress to bindings. Loading
 * starts from the constructor. IsLoading begins true and turns false only after Image is set. A
 * failure sets IsException and leaves IsLoading true. Group is passed through unchanged for the
 * caller.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using RenlaVik.ConX.Infrastructure;

namespace RenlaVik.ConX.PartMan.ViewModels
{
    public class ImageLoaderViewModel : ObservableObject
    {
        private string _imagePath;
        private bool _isLoading;
        private bool _isException;
        private object _group;
        private BitmapImage _image;

        public ImageLoaderViewModel(string imagePath, object group)
        {
            _imagePath = imagePath;
            _group = group;

            // Set on the field rather than the property because nothing can be bound to the object
            // yet.
            _isLoading = true;

            LoadImage();
        }

        public object Group
        {
            get { return _group; }
            private set { SetProperty(ref _group, value); }
        }

        public  bool IsLoading
        {
            get { return _isLoading; }
            private set { SetProperty(ref _isLoading, value); }
        }

        public bool IsException
        {
            get { return _isException; }
            private set { SetProperty(ref _isException, value); }
        }

        public string ImagePath
        {
            get { return _imagePath; }
        }

        public BitmapImage Image
        {
            get { return _image;}
            private set { SetProperty(ref _image, value);}
        }

        private async void LoadImage()
        {
            try
            {
                Image = await Task.Run(()=>
                    {
                        var img = new BitmapImage();
                        img.BeginInit();
                        // OnLoad decodes the whole file during EndInit, still on the worker
                        // thread, and lets the file go afterwards.
                        img.CacheOption = BitmapCacheOption.OnLoad;
                        img.UriSource = new Uri(_imagePath);
                        img.EndInit();
                        // Freezing lets the bitmap be used by the thread that resumes after the
                        // await.
                        img.Freeze();
                        return img;
                    });
            }
            catch (Exception)
            {
                IsException = true;
                return;
            }
            IsLoading = false;
        }
    }
}
