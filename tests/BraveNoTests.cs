using System;
using System.Data;
using System.IO;
using System.Linq;
using BraveNo;
using Xunit;

public class BraveNoTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "BraveNoTests" + Guid.NewGuid().ToString("N"));

    public BraveNoTests()
    {
        Directory.CreateDirectory(Path.Combine(root, "sub"));
        File.WriteAllText(Path.Combine(root, "a.txt"), "123456789");
        File.WriteAllBytes(Path.Combine(root, "sub", "b.bin"), new byte[0]);
        // The listing must leave this file out.
        File.WriteAllText(Path.Combine(root, "TempXLS.xlsx"), "skipped");
    }

    public void Dispose() => Directory.Delete(root, true);

    [Fact]
    public void SyncListingHoldsRelativeNamesSizesAndCrcAndSkipsTempXls()
    {
        var rows = new GenUserLib(root).dtUserLib.Rows.Cast<DataRow>().ToDictionary(r => (string)r["Name"]);

        var sep = Path.DirectorySeparatorChar.ToString();
        // Names are relative to the root folder and start with the directory separator.
        Assert.Equal(new[] { sep + "a.txt", sep + "sub" + sep + "b.bin" }.OrderBy(n => n), rows.Keys.OrderBy(n => n));
        Assert.Equal(9L, rows[sep + "a.txt"]["Size"]);
        Assert.Equal(0L, rows[sep + "sub" + sep + "b.bin"]["Size"]);
        // CBF43926 is the standard CRC-32 check value of the text 123456789.
        Assert.Equal("CBF43926", rows[sep + "a.txt"]["CRC32"]);
    }
}
