/*
 * Holds a file's name, size and MD5 text, builds these records from flat string lists, and totals
 * their sizes.
 */
using System;
namespace scdesigner
{
	/// <summary>
	/// Summary description for SCFileInfo.
	/// </summary>
	public class SCFileInfo
	{
        public string FileName;
        public int FileSize;
        public string MD5;
		public SCFileInfo(string FileName, int FileSize, string MD5)
		{
            this.FileName = FileName;
            this.FileSize = FileSize;
            this.MD5 = MD5;
        }
        /// <summary>
        /// Reads src in triples of name, size and MD5, and Length / 3 rounds down, so 7 strings
        /// give 2 records and the last string is ignored. A size that is not an integer makes
        /// Int32.Parse throw.
        /// </summary>
        public static SCFileInfo[] FromStringArray(string[] src)
        {
            SCFileInfo[] sfi = new SCFileInfo[src.Length / 3];
            int c = 0;
            for (int i = 0; i < sfi.Length; i++)
            {
                sfi[i] = new SCFileInfo(src[c], Int32.Parse(src[c + 1]), src[c + 2]);
                c += 3;
            }
            return sfi;
        }
        /// <summary>
        /// An empty array gives 0.
        /// </summary>
        public static int SumBytes(SCFileInfo[] src)
        {
            int c = 0;
            for (int i = 0; i < src.Length; i++)
            {
                c += src[i].FileSize;
            }
            return c;
        }
	}
}
