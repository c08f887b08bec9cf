/*
 * Reads objects saved as XML back from a file for the design window. Each method loads the file's
 * root element through LoadSerializedDataFromFile, picks the matching child elements and turns
 * each one into an object with DeserializeXmlToClass. Both methods then ask designCanvas to redraw
 * before returning, whether or not anything was read.
 */
#region

using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Xml.Serialization;
using Button = System.Windows.Controls.Button;
using Canvas = System.Windows.Controls.Canvas;
using ComboBox = System.Windows.Controls.ComboBox;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using ListBox = System.Windows.Controls.ListBox;
using MenuItem = System.Windows.Controls.MenuItem;
using Orientation = System.Windows.Controls.Orientation;
using Path = System.Windows.Shapes.Path;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
using TextBox = System.Windows.Controls.TextBox;
using Image = System.Windows.Controls.Image;
using System.Data.SqlServerCe;
using System.Data.Entity;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Media.Animation;

#endregion

namespace GalroNia
{
    partial class DesignWindow
    {
        private ProgramUserInfo mtdGetSavedProgramUserInfo(string fileName)
        {
            // This default instance is what gets returned when the file has no root element or
            // holds no ProgramUserInfo entries.
            ProgramUserInfo PUI = new ProgramUserInfo();

            XElement rootElement = LoadSerializedDataFromFile(fileName);
            if (rootElement != null)
            {
                // Only root > ProgramUserInfos > ProgramUserInfo elements match; entries nested
                // any other way are ignored.
                IEnumerable<XElement> serializedProgramUserInfos =
                    from serializedProgramUserInfo in rootElement.Elements("ProgramUserInfos").Elements("ProgramUserInfo")
                    select serializedProgramUserInfo;

                foreach (XElement serializedPUI in serializedProgramUserInfos)
                {
                    // Each match replaces PUI, so if a file holds several entries, only the result
                    // from the last one is returned.
                    PUI = (ProgramUserInfo)DeserializeXmlToClass(serializedPUI, PUI);

                }
            }
            // The canvas is invalidated even when nothing was loaded.
            designCanvas.InvalidateVisual();
            return PUI;
        }

        private List<OutputRailData> mtdGetSavedOutputRailData(string fileName, string partName, double GalroNiaUpdateVer)
        {
            OutputRailData OD = new OutputRailData();
            // This stays empty when the root element is null or no OutputRailData elements match.
            List<OutputRailData> OutputRailDataList = new List<OutputRailData>();

            XElement rootElement = LoadSerializedDataFromFile(fileName);
            if (rootElement != null)
            {
                IEnumerable<XElement> serializedOutputRailDatas =
                    from serializedOutputRailData in rootElement.Elements("OutputRailDatas").Elements("OutputRailData")
                    select serializedOutputRailData;

                foreach (XElement serializedOD in serializedOutputRailDatas)
                {
                    OD = (OutputRailData)DeserializeXmlToClass(serializedOD, OD);
                    // Each deserialized result is added in document order, so the list order
                    // follows the file.
                    OutputRailDataList.Add(OD);

                }
            }
            designCanvas.InvalidateVisual();
            return OutputRailDataList;
        }
    }
}
