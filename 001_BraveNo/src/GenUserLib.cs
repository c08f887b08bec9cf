/*
 * Builds a DataTable of the files under a root folder, recursing into subfolders, recording each
 * file's path relative to that root, its size, its last-write time in UTC and its CRC-32 hex
 * string. The constructor defines the four columns and then fills the table at once, so dtUserLib
 * is complete when construction returns. Each file is read whole by ReadBytes and hashed through
 * Crc32.
 */
using System;
using System.Data;
using System.IO;

namespace BraveNo
{
    class GenUserLib
    {
        public DataTable dtUserLib = new DataTable();
        private string strStartPath;
        
        public GenUserLib(string path)
        {
            strStartPath = path;
            dtUserLib.Columns.Add(new DataColumn("Name", typeof(string)));
            dtUserLib.Columns.Add(new DataColumn("Size", typeof(long)));
            dtUserLib.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            dtUserLib.Columns.Add(new DataColumn("CRC32", typeof(string)));
            mthGetFileInfoDT(path);
        }

        /// <summary>
        /// Subfolders are walked before the folder's own files, so files in deeper folders get
        /// their rows first.
        /// </summary>
        private void mthGetFileInfoDT(string path)
        {
            // 讀取此路徑下的所有目錄
            String[] d = Directory.GetDirectories(path);
            foreach (String s in d)
            {
                mthGetFileInfoDT(s);
            }

            // 讀取此路徑下的所有檔案
            String[] files = Directory.GetFiles(path);
            if (files.Length > 0)
            {
                foreach (String p in files)
                {
                    // Skips any path containing one of these names, whether the match is in the
                    // file name or a folder name.
                    if (!p.Contains("TempXLS.xls") && !p.Contains("TempXLS.xlsm") && !p.Contains("TempXLS.xlsx"))
                    {
                        FileInfo fileInfo = new FileInfo(p);
                        DataRow row = dtUserLib.NewRow();
                        // With root C:\Lib and file C:\Lib\a\b.txt, this stores \a\b.txt.
                        row[0] = p.Substring(strStartPath.Length);         //扣除UserLibraries的字串
                        row[1] = fileInfo.Length;
                        row[2] = fileInfo.LastWriteTimeUtc;

                        byte[] bytes = ReadBytes(p);
                        Crc32 crc32 = new Crc32(bytes);
                        String hash = String.Empty;
                        hash = crc32.CRCString;
                        row[3] = hash;

                        dtUserLib.Rows.Add(row);
                    }
                }
            }
        }

        #region 讀取正確的 byte 數 -- 由於 FileStream 有時會讀不完(會讀到 0), 所以以這個 function 來讀取才是正確的
        private byte[] ReadBytes(string FileName)
        {
            FileStream fstr = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            byte[] bytes = new byte[fstr.Length];
            int len = (int)fstr.Length;
            int index = 0;
            // Loops because Read may return fewer bytes than asked; a zero return stops early and
            // leaves the rest of the array zeroed.
            while (len > 0)
            {
                int n = fstr.Read(bytes, index, len);
                if (n == 0) break;
                index += n;
                len -= n;
            }
            len = bytes.Length;
            fstr.Dispose();

            return bytes;
        }
        #endregion
    }

    /// <summary>
    /// Holds as fields the same four values that one dtUserLib row holds.
    /// </summary>
    public class InfoItem
    {
        public string         Name;
        public long           Size;
        public DateTime FileModifiedDate;
        public string          CRC32;
    }
}
