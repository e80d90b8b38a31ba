/*
 * Keeps a sorted, capped list of photo models from a working folder and reports it through
 * OnFileUpdate, with pairing state reported through OnPaired. The single instance reacts to
 * GalleryProxy: a new working folder reruns Init, a stop clears everything, and file-update
 * notices feed a background loop that merges bursts of notices. Init resolves the folder, watches
 * the enclosing LocalState folder for created or deleted directories that pair or unpair it, and
 * then loads once. Every load goes through GetPhotos, which rebuilds the list with LoadPhotos and
 * raises OnFileUpdate only when IsNewImages finds a difference from the last published list.
 */
using MagicMove.Models;
using MagicMove.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MagicMove.Services
{
    internal class ImageService
    {
        /// <summary>
        /// Upper bound on the list LoadPhotos returns: with 60 loadable files, only the first 45
        /// after sorting are kept.
        /// </summary>
        public const int MAX_IMAGES = 45;

        /// <summary>
        /// Raised directly on whichever thread ran the load (a background task, a watcher thread or
        /// the proxy's thread), not through _mainContext.
        /// </summary>
        public OnFileChange OnFileUpdate;
        public OnPairedChange OnPaired;
        private static ImageService _instance;
        /// <summary>
        /// Guards _dirty and _isRunning, the flags shared by OnNewFilesUpdated and LoadPhotosTask.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Guards _uploadedFiles, so loads from the watcher, Init and the reload loop run one at a
        /// time.
        /// </summary>
        private readonly object _photosLock = new object();
        private string _path;
        private FileSystemWatcher _watcher;
        /// <summary>
        /// The LocalState folder above _path; the watcher is rooted here so that deleting _path
        /// itself or any folder above it, up to LocalState, can be seen.
        /// </summary>
        private string _parentPath;
        private string _filePrefix;
        /// <summary>
        /// Set by each update notice and cleared by the loop at the start of a pass, so a notice
        /// that arrives during a pass forces another pass.
        /// </summary>
        private bool _dirty = false;
        private bool _isRunning = false;
        private List<PhotoModel> _uploadedFiles;
        private SynchronizationContext _mainContext;
        /// <summary>
        /// Starts true, so a first Pair = false in Init raises OnPaired while a first Pair = true
        /// does not.
        /// </summary>
        private bool _isPaired = true;

        /// <summary>
        /// Created on first access; because the constructor subscribes to the GalleryProxy events,
        /// nothing is handled until something reads Instance.
        /// </summary>
        public static ImageService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ImageService();
                }
                return _instance;
            }
        }

        private ImageService()
        {
            GalleryProxy.Instance.OnNewWorkingFolder += OnNewWorkingFolder;
            GalleryProxy.Instance.OnNewFilesUpdated += OnNewFilesUpdated;
            GalleryProxy.Instance.OnStopWatchingFolder += OnStopWatchingFolder;
            _filePrefix = GalleryProxy.Instance.GetFilePrefix();
            // Taken from the thread that first reads Instance; the start, finish, added and
            // removed log lines are posted back to it.
            _mainContext = SynchronizationContext.Current;
        }
        public void Init()
        {
            // The watcher of a previous folder stops before a new one is made.
            StopListenOnParent();
            _path = null;
            lock (_photosLock)
            {
                _uploadedFiles = null;
            }


            // A folder from the proxy wins and is saved to settings; otherwise a saved folder is
            // used only if it still exists.
            var workingFolder = GalleryProxy.Instance.GetWorkingFolder();

            if (!String.IsNullOrWhiteSpace(workingFolder))
            {
                _path = workingFolder;
                SettingsService.WorkingFolder = _path;
            }
            else
            {
                var folder = SettingsService.WorkingFolder;
                if (Directory.Exists(folder))
                    _path = folder;
            }

            // With no folder, nothing is watched or loaded and OnFileUpdate is not raised.
            if (_path == null)
            {
                Pair = false;
                return;
            }

            if (ListenOnParent())
            {
                Pair = true;
            }
            else
            {
                Pair = false;
            }

            // Runs off the calling thread; since _uploadedFiles was cleared above, this first load
            // always raises OnFileUpdate.
            Task.Run(() => GetPhotos());
        }

        /// <summary>
        /// Walks up one level at a time until a segment named LocalState in any case, so
        /// C:\X\LocalState\Cache\Pics yields C:\X\LocalState. Returns null at the root or on a path
        /// error.
        /// </summary>
        private string GetBaseCacheFolder(string folder)
        {
            try
            {
                var current = folder;

                while (!Path.GetFileName(current)
                            .Equals(
                                "LocalState",
                                StringComparison.OrdinalIgnoreCase))
                {
                    current = Path.GetDirectoryName(current);

                    if (current == null)
                        return null;
                }

                return current;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns true only when a LocalState ancestor exists and the watcher started; Init turns
        /// the result into Pair.
        /// </summary>
        private bool ListenOnParent()
        {
            try
            {
                _parentPath = GetBaseCacheFolder(_path);
                if (_parentPath == null)
                {
                    return false;
                }
                    _watcher = new FileSystemWatcher(_parentPath);
                // Only directory-level changes matter here; created and deleted entries anywhere
                // under LocalState reach OnCreate and OnDelete.
                _watcher.NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.CreationTime;
                _watcher.Deleted += OnDelete;
                _watcher.Created += OnCreate;

                _watcher.Filter = "*.*";
                _watcher.EnableRaisingEvents = true;
                _watcher.IncludeSubdirectories = true;
                return true;
            }
            catch (Exception e)
            {
                GalleryProxy.Instance.Log(LogLevel.err,
                    $"Caught ex={e}", "ListenOnParent");
                return false;
            }
        }

        private void StopListenOnParent()
        {
            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = false;
                _watcher.Deleted -= OnDelete;
                _watcher.Created -= OnCreate;
                _watcher.Dispose();
                _watcher = null;
            }
        }

        /// <summary>
        /// A notice that arrives while a loop is running only sets _dirty. At most one
        /// LoadPhotosTask runs at a time, started by the notice that finds _isRunning false.
        /// </summary>
        private void OnNewFilesUpdated(int numOfFiles)
        {
            GalleryProxy.Instance.LogFunction("OnNewFilesUpdated");
            lock (_lock)
            {
                _dirty = true;
                if (!_isRunning)
                {
                    _isRunning = true;
                    Task.Run(() => LoadPhotosTask());
                }
            }
        }

        private bool Pair
        {
            get { return _isPaired;  }
            set
            {
                if(_isPaired != value)
                {
                    _isPaired = value;
                    OnPaired?.Invoke(_isPaired);
                }
            }
        }
        /// <summary>
        /// Repeats load passes until one pass plus the 500 ms pause goes by with no new notice, so
        /// three notices during one pass cause one extra pass, not three. _isRunning is cleared
        /// under the same lock that checks _dirty, so no notice falls between the check and the
        /// exit unhandled.
        /// </summary>
        private void LoadPhotosTask()
        {
            while (true)
            {
                lock (_lock)
                {
                    _dirty = false;
                }
                GetPhotos();
                Thread.Sleep(500);
                lock (_lock)
                {
                    if (!_dirty)
                    {
                        _isRunning = false;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Ignores a repeat of the current folder, compared without trailing backslashes and
        /// ignoring case, so D:\Pics\ matches d:\pics. Any other value, null included, reruns Init.
        /// </summary>
        private void OnNewWorkingFolder(string workingFolder)
        {
            GalleryProxy.Instance.Log($"workingFolder={workingFolder}");
            if ((_path != null && workingFolder != null) && string.Compare(workingFolder.TrimEnd('\\'), _path.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase) == 0)
            {
                return;
            }

            Init();
        }

        private void OnStopWatchingFolder()
        {
            GalleryProxy.Instance.LogFunction("OnStopWatchingFolder");
            StopListenOnParent();
            Pair = false;
            _path = null;
            lock (_photosLock)
            {
                _uploadedFiles = null;
            }
            _parentPath = null;
            SettingsService.WorkingFolder = string.Empty;

            // _path is null now, so Directory.Exists fails inside LoadPhotos and subscribers
            // receive an empty list.
            List<PhotoModel> photos = LoadPhotos();
            OnFileUpdate?.Invoke(photos);
        }

        /// <summary>
        /// True when path is _path or one of its ancestors. Both sides end in exactly one
        /// separator, so a sibling sharing a prefix does not match: C:\a counts as an ancestor of
        /// C:\a\b, but C:\a\b does not count as one of C:\a\bc.
        /// </summary>
        private bool IsAncestorOrSelf(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || string.IsNullOrWhiteSpace(_path))
            {
                return false;
            }

            string normalizedPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string normalizedBasePath = Path.GetFullPath(_path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            return normalizedBasePath.StartsWith(normalizedPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs on a watcher thread. When the working folder or a folder above it is deleted, the
        /// reload finds no folder and publishes an empty list, and only then unpairs.
        /// </summary>
        private void OnDelete(object source, FileSystemEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (IsAncestorOrSelf(e.FullPath))
            {
                GetPhotos();
                Pair = false;
            }
        }

        /// <summary>
        /// Acts only on a newly created directory; while the working folder's parent exists, any
        /// new directory under LocalState re-pairs and reloads on the watcher thread.
        /// </summary>
        private void OnCreate(object source, FileSystemEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            try
            {
                if (e.ChangeType == WatcherChangeTypes.Created)
                {
                    if (!Directory.Exists(e.FullPath))
                    {
                        return;
                    }

                    if ((File.GetAttributes(e.FullPath) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        if (Directory.Exists(Directory.GetParent(_path.TrimEnd(Path.DirectorySeparatorChar)).FullName))
                        {
                            GalleryProxy.Instance.Log("New folder created: " + e.Name);
                            // Paired first, since LoadPhotos stops at once while unpaired.
                            Pair = true;
                            GetPhotos();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GalleryProxy.Instance.Log(LogLevel.err, $"Caught ex={ex}", "OnCreate");
            }
        }

        /// <summary>
        /// Holds _photosLock across the load, the comparison and OnFileUpdate, so loads started
        /// from the loop, Init and the watcher publish one after another and subscribers are called
        /// under the lock.
        /// </summary>
        private void GetPhotos()
        {
            lock (_photosLock)
            {
                bool firstTime =  false;
                if (_uploadedFiles == null)
                {
                    _mainContext.Post(
                        _ => GalleryProxy.Instance.Log("Start loading all images from cache"),
                        null);
                    firstTime = true;
                }

                List<PhotoModel> photos = LoadPhotos();

                if (IsNewImages(photos))
                {
                    _uploadedFiles = photos;
                    OnFileUpdate?.Invoke(photos);
                }

                if (firstTime)
                {
                    _mainContext.Post(
                        _ => GalleryProxy.Instance.Log("Finish loading all images from cache to MM window"),
                        null);
                }
            }
        }

        /// <summary>
        /// Measures against the last published list using Intersect, which relies on PhotoModel's
        /// equality. A common count below either list's count means removals or additions;
        /// otherwise the lists are checked position by position by FileLocation, so a pure
        /// reordering also counts as new.
        /// </summary>
        private bool IsNewImages(List<PhotoModel> newFiles)
        {
            if (_uploadedFiles == null)
            {
                return true;
            }

            bool dirty = false;

            int commonImages = newFiles.Intersect(_uploadedFiles).Count();

            if (commonImages < _uploadedFiles?.Count())
            {
                // Counted here, under the lock: the posted log runs later, when the list may be gone.
                int removed = _uploadedFiles.Count() - commonImages;
                _mainContext.Post(
                    _ => GalleryProxy.Instance.Log($"{removed} thumbnails removed from MM"),
                    null);

                dirty = true;
            }

            if (commonImages < newFiles.Count())
            {
                _mainContext.Post(
                    _ => GalleryProxy.Instance.Log($"{newFiles.Count() - commonImages} thumbnails added from MM"),
                    null);
                dirty = true;
            }

            if (dirty)
            {
                return true;
            }

            // Here both lists hold the same items, so only their order is left to compare.
            for (int i = 0; i < newFiles.Count; i++)
            {
                if (!_uploadedFiles[i].FileLocation.Equals(newFiles[i].FileLocation))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches _path and all its subfolders for names starting with the prefix, keeps the
        /// files whose Load succeeds, sorts them with PhotoModel.Compare and returns at most the
        /// first MAX_IMAGES.
        /// </summary>
        private List<PhotoModel> LoadPhotos()
        {
            var result = new List<PhotoModel>();

            try
            {
                if (!Directory.Exists(_path))
                {
                    return result;
                }

                foreach (string path in Directory.GetFiles(_path, _filePrefix + "*.*", SearchOption.AllDirectories))
                {
                    // Unpairing during the scan cuts it short; the partial result is still sorted,
                    // capped and returned.
                    if (!Pair)
                    {
                        break;
                    }

                    FileInfo info = new FileInfo(path);
                    DateTime creationTime = info.CreationTime;
                    PhotoModel photoModel = new PhotoModel(path, creationTime);
                    if (photoModel.Load())
                    {
                        result.Add(photoModel);
                    }
                }

                result.Sort((x, y) =>
                {
                    return x.Compare(y);
                });

                int min = result.Count() > MAX_IMAGES ? MAX_IMAGES : result.Count();
                return result.GetRange(0, min);

            }catch(Exception e)
            {
                // On an error, whatever was gathered so far is returned, possibly unsorted and
                // over the cap.
                GalleryProxy.Instance.Log(LogLevel.err, $"Caught ex={e}", "LoadPhotos");
                return result;
            }
        }

        public string FilePrefix
        {
            get { return _filePrefix; }
        }
    }
}
