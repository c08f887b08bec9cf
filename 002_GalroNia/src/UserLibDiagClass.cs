using System;
using System.Linq;
using System.IO;
using System.Data;


namespace GalroNia
{
    // This class retrieve all the file info in the library and place into the DataTable for DataGrid Binding
    class GenUserLib
    {
        public DataTable dtUserLib = new DataTable(); 
        string strStartPath;

        /// <summary>
        /// Columns are added before the scan because every row is created from dtUserLib.NewRow and
        /// indexed by position 0 to 3.
        /// </summary>
        public GenUserLib(string path)
        {
            strStartPath = path;

            //Create 4 columns "Name", "Size", "Date" and "CRC32" in dtUserLib
            dtUserLib.Columns.Add(new DataColumn("Name", typeof(string)));
            dtUserLib.Columns.Add(new DataColumn("Size", typeof(long)));
            dtUserLib.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            dtUserLib.Columns.Add(new DataColumn("CRC32", typeof(string)));

            //Start to get all the file info and add it into the dtUserLib
            mthGetFileInfoDT(path);
        }


        /// <summary>
        /// Walks sub-directories first, so files of the deepest folders are added before those of
        /// their parents; a folder with no files adds nothing.
        /// </summary>
        private void mthGetFileInfoDT(string path)
        {
            // For all the sub-directory, use recursion function to go through to the last sub-directory
            string[] CurrentDir =  Directory.GetDirectories(path);
            foreach (string dir in CurrentDir)
            {
                mthGetFileInfoDT(dir);
            }

            // Enter when all the sub-directory is finished
            // For all the files it contain, add it into the dtUserLib
            string[] FileList = Directory.GetFiles(path);
            if (FileList.Length > 0)
            {
                foreach (string file in FileList)
                {
                    // To eliminate the temp excel file, this line is required
                    if (file.Contains("TempXLS.xls")==false && file.Contains("TempXLS.xlsm")==false
                        && file.Contains("TempXLS.xlsx")==false)
                    {
                        FileInfo fi = new FileInfo(file); // File Info class
                        DataRow dr = dtUserLib.NewRow(); // Create a new DataRow to store the all the file info

                        // Stores the path relative to the start folder, e.g. start "C:\Lib" and
                        // file "C:\Lib\A\b.txt" give "\A\b.txt".
                        dr[0] = file.Substring(strStartPath.Length); // store the file name
                        dr[1] = fi.Length; // store the file size
                        // UTC is used so the date does not shift with the local time zone.
                        dr[2] = fi.LastWriteTimeUtc; // store the File modified date
                        // The whole file is loaded into memory to hash it, so memory use grows
                        // with the largest file in the library.
                        byte[] buffer = ReadBytes(file); // Read all the bytes in the file, input to the CRC32 generater
                        Crc32 crc32 = new Crc32(buffer); 
                        String hash = crc32.CRCString; // convert the CRC32 from binary to string in hexdecimal format
                        dr[3] = hash; // store the CRC32 String into the dtUserLib
                        dtUserLib.Rows.Add(dr); // return one Data row seperately and into the main dtUserLib.

                    }
                }
            }

        }

        // Read all the bytes in the file
        private byte[] ReadBytes(string FileName)
        {
            //To read using the filestream class
            FileStream objFile = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            // The buffer is sized from the length at open time; a file over 2 GB overflows the int
            // cast below.
            byte[] buffer = new byte[objFile.Length];

            //Total bytes need to read
            int length = (int)objFile.Length;
            int total_from_file = 0;

            //Keep read until all bytes have been read
            while (length > 0)
            {
                // Read may return fewer bytes than asked, so the loop continues from the running
                // offset until the count is met.
                int k = objFile.Read(buffer, total_from_file, length);
                // Zero means end of stream; the loop stops and unread buffer bytes stay zero.
                if (k == 0)
                {
                    break;
                }
                total_from_file += k;
                length -= k;
            }
            length = buffer.Length;

            //finish read and close the stream
            objFile.Dispose();

            //return the bytes array
            return buffer;
        }

    }


    //Create a class to store the file info
    public class InfoItem
    {
        public string Name;
        public long Size;
        public DateTime FileModifiedDate;
        public string CRC32;
    }
}
