namespace Brimerix.Logging
{
    public class LoggingUtils
    {
        /// <summary>
        /// Keeps the last folder and file name without the 3-character extension, e.g.
        /// C:\src\Tasks\AsyncLock.cs gives "Tasks.AsyncLock". Needs at least one backslash or slash
        /// in the path.
        /// </summary>
        public static string FileToTag(string file)
        {
            file = file.Replace('/', '\\');
            int afterFolder = file.LastIndexOf('\\');
            var beforeFolder = file.LastIndexOf('\\', afterFolder - 1);
            beforeFolder++;
            string tag = file.Substring(beforeFolder, file.Length - beforeFolder - 3).Replace('\\', '.');
            return tag;
        }
    }
}
