/*
 * Builds an in-memory inventory of the files under a root folder, skipping any whose path contains
 * TempXLS.xls. The constructor defines the columns, then recursively adds one row per file with
 * its root-relative name, size, UTC last-write time and a CRC32 string of its full contents.
 * Results are read from the public dtUserLib field.
 */
using System;
using System.Data;
using System.IO;

namespace GalroNia
{
    internal class GenUserLibUpgrades
    {
        private string strStartPath;
        public DataTable dtUserLib = new DataTable();
        public GenUserLibUpgrades(string path)
        {
            strStartPath = path;
            // Rows are filled by column index, so this column order must stay in step with
            // mthGetFileInfoDT.
            dtUserLib.Columns.Add(new DataColumn("Name", typeof(string)));
            dtUserLib.Columns.Add(new DataColumn("Size", typeof(long)));
            dtUserLib.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            dtUserLib.Columns.Add(new DataColumn("CRC32", typeof(string)));
            mthGetFileInfoDT(path);
        }

        private void mthGetFileInfoDT(string path)
        {
            string[] directories = Directory.GetDirectories(path);
            foreach (string directory in directories)
            {
                // Subfolders are visited depth-first before the current folder's own files, so
                // deeper files appear first in the table.
                mthGetFileInfoDT(directory);
            }
            string[] files = Directory.GetFiles(path);
            if (files.Length <= 0)
            {
                return;
            }
            foreach (string file in files)
            {
                if (!file.Contains("TempXLS.xls") && !file.Contains("TempXLS.xlsm") && !file.Contains("TempXLS.xlsx"))
                {
                    FileInfo fileInfo = new FileInfo(file);
                    DataRow dataRow = dtUserLib.NewRow();
                    // Strips the root prefix, e.g. root C:\lib and file C:\lib\a\b.dll give
                    // \a\b.dll.
                    dataRow[0] = file.Substring(strStartPath.Length);
                    dataRow[1] = fileInfo.Length;
                    dataRow[2] = fileInfo.LastWriteTimeUtc;
                    Crc32 crc = new Crc32(ReadBytes(file));
                    dataRow[3] = crc.CRCString;
                    dtUserLib.Rows.Add(dataRow);
                }
            }
        }

        private byte[] ReadBytes(string FileName)
        {
            FileStream inStream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            byte[] bytes = new byte[(int)inStream.Length];
            int len = (int)inStream.Length;
            int index = 0;
            // Read may return fewer bytes than asked, so this loops until the whole length is
            // filled or the stream ends.
            while (len > 0)
            {
                int n = inStream.Read(bytes, index, len);
                if (n == 0)
                {
                    break;
                }
                index += n;
                len -= n;
            }
            len = bytes.Length;
            inStream.Dispose();
            return bytes;
        }
    }
}
