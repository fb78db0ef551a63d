using System;
using System.Collections.Generic;

namespace SharedLibrary.Network
{
    /// <summary>
    /// A file on a player, as listed in a file-data message.
    /// </summary>
    public class IxvaraFileInfo
    {
        public string FileName;
        public int FileSize;
        public string MD5;

        public IxvaraFileInfo(string fileName, int fileSize, string md5)
        {
            this.FileName = fileName;
            this.FileSize = fileSize;
            this.MD5 = md5;
        }

        /// <summary>
        /// Reads flat triples of name, size and MD5; a trailing incomplete triple is ignored. A
        /// size that is not a number throws FormatException.
        /// </summary>
        public static List<IxvaraFileInfo> FromStringArray(List<string> src)
        {
            List<IxvaraFileInfo> files = new List<IxvaraFileInfo>();
            for (int c = 0; c + 2 < src.Count; c += 3)
            {
                files.Add(new IxvaraFileInfo(src[c], Int32.Parse(src[c + 1]), src[c + 2]));
            }
            return files;
        }
    }
}
