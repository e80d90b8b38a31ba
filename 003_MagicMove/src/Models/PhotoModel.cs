/*
 * Represents one photo for data binding. Load decodes a reduced-height copy that Image and
 * Thumbnail use, FullImage decodes the whole file on every read, and Close drops the decoded
 * bitmaps. Compare orders photos newest first, while Equals and GetHashCode use only the creation
 * time and the file path. The item id is the name of the folder that holds the file.
 */
using MagicMove.MVVM;
using MagicMove.Services;
using System;
using System.IO;
using System.Threading;
using System.Windows.Media.Imaging;

namespace MagicMove.Models
{
    internal class PhotoModel : ModelBase, IEquatable<PhotoModel>
    {
        private BitmapImage _image;
        private BitmapSource _thumbnail;
        private string _fileLocation;
        private bool _isMouseOver;
        private DateTime _createdDateTime;
        private string _itemId = string.Empty;

        public PhotoModel(string filePath, DateTime createdDateTime)
        {
            _fileLocation = filePath;
            _createdDateTime = createdDateTime;
            // For a path such as C:\photos\item7\a.jpg this yields "item7".
            _itemId = Path.GetFileName(Path.GetDirectoryName(filePath));
        }

        /// <summary>
        /// After this, Image is null until Load runs again, and Thumbnail is rebuilt from the next
        /// loaded image.
        /// </summary>
        public void Close()
        {
            _image = null;
            _thumbnail = null;
        }

        public bool Load()
        {
            // Allows three attempts. An IOException sleeps 10 ms and retries, so three such
            // failures return false without logging. Any other exception ends the loop at once and
            // is logged.
            int retries = 3;
            try
            {
                while (retries-- > 0)
                {
                    try
                    {
                        _image = new BitmapImage();
                        _image.BeginInit();
                        // OnLoad reads the whole file into memory during EndInit.
                        // DecodePixelHeight 200 scales the decoded image to 200 pixels high and
                        // keeps the width in proportion. Freeze makes the bitmap read-only so it
                        // can be shared across threads.
                        _image.CacheOption = BitmapCacheOption.OnLoad;
                        _image.DecodePixelHeight = 200;
                        _image.UriSource = new Uri(_fileLocation);
                        _image.EndInit();
                        _image.Freeze();
                        return true;
                    }
                    catch (IOException)
                    {
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception ex)
            {
                GalleryProxy.Instance.Log(LogLevel.err, $"Caught ex={ex}");
            }

            return false;
        }

        // we want sort from newest to oldest
        public int Compare(PhotoModel other)
        {
            if (CreatedDateTime == other.CreatedDateTime)
            {
                // photos that arrive at the same time are told apart by item id, then by file; a
                // photo compared with itself gives 0
                int byItemId = other.ItemId.CompareTo(ItemId);
                return byItemId != 0 ? byItemId : other.FileLocation.CompareTo(FileLocation);
            }
            // With no tie, the newer photo gives -1 so it sorts first; this at 10:05 against other
            // at 10:00 gives -1.
            return CreatedDateTime > other.CreatedDateTime ? -1 : 1;
        }

        public override bool Equals(object other)
        {
            if (!(other is PhotoModel))
            {
                return false;
            }

            return Equals(other as PhotoModel);
        }

        public bool Equals(PhotoModel other)
        {
            // Two photos equal here also get 0 from Compare, since ItemId is derived from the same
            // path.
            return (CreatedDateTime == other.CreatedDateTime && FileLocation == other.FileLocation);
        }

        public override int GetHashCode()
        {
            // Combines the hashes of the same two fields that Equals checks, so equal photos get
            // equal hash codes.
            var hashCode = -1379214126;
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(FileLocation);
            hashCode = hashCode * -1521134295 + CreatedDateTime.GetHashCode();
            return hashCode;
        }

        // Binding Properties:
        public string FileName => Path.GetFileName(_fileLocation);

        public string FileLocation
        {
            get
            {
                return _fileLocation;
            }

            set
            {
                Set(ref _fileLocation, value);
            }
        }

        public bool IsMouseOver
        {
            get
            {
                return _isMouseOver;
            }

            set
            {
                Set(ref _isMouseOver, value);
            }
        }

        public Uri ImageUri => new Uri(FileLocation);

        public DateTime CreatedDateTime
        {
            get
            {
                return _createdDateTime;
            }

            set
            {
                Set(ref _createdDateTime, value);
            }
        }

        public BitmapImage Image => _image;

        public string ItemId => _itemId;

        public BitmapSource Thumbnail
        {
            get
            {
                try
                {
                    // Built once from Image by cropping its centre square, and cached until Close.
                    // A 300x200 image gives cropSize 200, cropX 50 and cropY 0. If Load has not
                    // succeeded, _image is null and the exception is caught. Null is then returned
                    // without caching, so a later read tries again.
                    if (_thumbnail == null)
                    {
                        var cropSize = Math.Min(_image.PixelWidth, this._image.PixelHeight);
                        var cropX = (_image.PixelWidth - cropSize) / 2;
                        var cropY = (_image.PixelHeight - cropSize) / 2;

                        _thumbnail = new CroppedBitmap(this._image, new System.Windows.Int32Rect(cropX, cropY, cropSize, cropSize));
                    }
                    return _thumbnail;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public BitmapImage FullImage
        {
            get
            {
                try
                {
                    // Unlike Load, this decodes at full size and caches nothing, so each read
                    // decodes the file again; any failure gives null.
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(_fileLocation);
                    image.EndInit();
                    image.Freeze();
                    return image;

                }
                catch
                {
                    return null;
                }
            }

        }
    }
}
