using System;
using System.Data;
using System.IO;

namespace GalroNia
{
    /// <summary>
    /// Walks a library folder tree on construction and records one row per file (relative name,
    /// size, UTC write time, CRC32) so two library states can be compared.
    /// </summary>
    internal class GenUserLibUpgrades
    {
        private string strStartPath;
        public DataTable dtUserLib = new DataTable();
        public GenUserLibUpgrades(string path)
        {
            strStartPath = path;
            dtUserLib.Columns.Add(new DataColumn("Name", typeof(string)));
            dtUserLib.Columns.Add(new DataColumn("Size", typeof(long)));
            dtUserLib.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            dtUserLib.Columns.Add(new DataColumn("CRC32", typeof(string)));
            // Scanning runs inside the constructor, so any directory or file access exception
            // propagates to the caller.
            mthGetFileInfoDT(path);
        }

        private void mthGetFileInfoDT(string path)
        {
            string[] directories = Directory.GetDirectories(path);
            foreach (string directory in directories)
            {
                // Subfolders are recursed before the folder's own files, so deeper files appear in
                // the table first.
                mthGetFileInfoDT(directory);
            }
            string[] files = Directory.GetFiles(path);
            if (files.Length <= 0)
            {
                return;
            }
            string[] array = files;
            foreach (string text in array)
            {
                // Contains matches anywhere in the full path, so any file or folder whose path
                // includes TempXLS.xls is also skipped.
                if (!text.Contains("TempXLS.xls") && !text.Contains("TempXLS.xlsm") && !text.Contains("TempXLS.xlsx"))
                {
                    FileInfo fileInfo = new FileInfo(text);
                    DataRow dataRow = dtUserLib.NewRow();
                    // Assumes every path starts with the root path; "C:\Lib" and "C:\Lib\a\b.dat"
                    // give "\a\b.dat".
                    dataRow[0] = text.Substring(strStartPath.Length);
                    dataRow[1] = fileInfo.Length;
                    dataRow[2] = fileInfo.LastWriteTimeUtc;
                    byte[] value = ReadBytes(text);
                    Crc32 crc = new Crc32(value);
                    string value2 = crc.CRCString;
                    dataRow[3] = value2;
                    dtUserLib.Rows.Add(dataRow);
                }
            }
        }

        private byte[] ReadBytes(string FileName)
        {
            FileStream inStream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            // The cast limits files to int range; larger lengths overflow.
            byte[] array = new byte[(int)inStream.Length];
            int num = (int)inStream.Length;
            int num2 = 0;
            while (num > 0)
            {
                int num3 = inStream.Read(array, num2, num);
                // A zero read means end of stream; the rest of the buffer stays zero.
                if (num3 == 0)
                {
                    break;
                }
                num2 += num3;
                num -= num3;
            }
            num = array.Length;
            inStream.Dispose();
            return array;
        }
    }
}
