/*
 * Holds a file path and a creation time that cannot change after construction; the path-only
 * constructor stamps the current local time.
 */
using System;

namespace MagicMove.Models
{
    public class FileModel
    {
        private string _fileName;
        private DateTime _createdDateTime;

        public FileModel(string filePath, DateTime createdDateTime)
        {
            _fileName = filePath;
            _createdDateTime = createdDateTime;
        }

        public FileModel(string filePath)
        {
            _fileName = filePath;
            _createdDateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Leaves the path null and the time at DateTime's default value.
        /// </summary>
        public FileModel()
        {

        }

        public string FileName => _fileName;
        public DateTime CreatedDateTime => _createdDateTime;
    }
}
