// Stand-in for the Excel object library (Microsoft.Office.Interop.Excel), which no registry serves: the COM interfaces the programs call, bound to Excel by GUID and DispId.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel's application. new Application() starts Excel through the coclass; an instance made
    /// from Excel's CLSID casts to it. Calls go through IDispatch, so only the members used are declared.
    /// </summary>
    [ComImport]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        [DispId(148)]
        Application Application { get; }

        [DispId(572)]
        Workbooks Workbooks { get; }

        [DispId(558)]
        bool Visible { get; set; }
    }

    /// <summary>The Excel application class (CLSID 00024500-0000-0000-C000-000000000046).</summary>
    [ComImport]
    [Guid("00024500-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    [ComImport]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks
    {
        /// <summary>Opens a new workbook from the template file given (or a blank one).</summary>
        [DispId(181)]
        Workbook Add([In][Optional] object Template);
    }

    [ComImport]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
        /// <summary>The sheet shown, as a Worksheet for a worksheet.</summary>
        [DispId(307)]
        object ActiveSheet { get; }
    }

    [ComImport]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Worksheet
    {
        [DispId(238)]
        Range Cells { get; }
    }

    [ComImport]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
        /// <summary>The cell at the row and column given (from 1); setting it enters the value.</summary>
        [DispId(170)]
        object this[object RowIndex, object ColumnIndex] { get; set; }
    }
}
