/*
 * End-to-end tests of the Excel_DataParser exporter. Each test builds a workbook with ClosedXML in
 * a fresh temp folder and runs the export, either as a separate process with command-line
 * arguments or through a Form1 instance driven by reflection. It then compares the CSV, .table and
 * .h files left beside the workbook with exact expected text or bytes. MakeBook supplies the
 * shared sample workbook, and Bytes builds expected binary output from ASCII text and 16-bit
 * numbers. The last test calls MakeResult directly on a hand-made DataTable to check that sheets
 * without names are refused.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using Excel_DataParser;
using Xunit;

public class ExportTests
{
    /// <summary>
    /// Private instance members of Form1 are reached through reflection with these flags.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    // Item: a table with a comma value and a sort section below it; Stage: a long integer above a
    // short text cell; #Note: skipped.
    static string MakeBook(string folder)
    {
        // Creates missing parents too, so the subfolder test can pass a path two levels below the
        // temp root.
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "Book.xlsx");
        using (XLWorkbook book = new XLWorkbook())
        {
            IXLWorksheet item = book.AddWorksheet("Item");
            item.Cell("B1").Value = "Name"; item.Cell("C1").Value = "Price"; item.Cell("D1").Value = "Grade";
            item.Cell("A2").Value = "Sword"; item.Cell("B2").Value = "Long, sharp"; item.Cell("C2").Value = 300; item.Cell("D2").Value = "Rare";
            item.Cell("A3").Value = "Shield"; item.Cell("B3").Value = "Round"; item.Cell("C3").Value = -5; item.Cell("D3").Value = "Common";
            // Rows 5 and 6 are the sort section: codes 1 and 2 in column A, against the Grade
            // texts in column D.
            item.Cell("A5").Value = 1; item.Cell("D5").Value = "Common";
            item.Cell("A6").Value = 2; item.Cell("D6").Value = "Rare";
            IXLWorksheet stage = book.AddWorksheet("Stage");
            stage.Cell("B1").Value = "Level"; stage.Cell("A2").Value = "First"; stage.Cell("B2").Value = 123456;
            stage.Cell("A3").Value = "Second"; stage.Cell("B3").Value = 1.5;
            // The batch test expects no output file for this sheet, whose name starts with #.
            book.AddWorksheet("#Note").Cell("A1").Value = "skipped";
            book.SaveAs(path);
        }
        return path;
    }

    static string NewFolder()
    {
        // A dashless GUID gives each test a folder that no other test or run shares, so file lists
        // and outputs can't mix.
        return Path.Combine(Path.GetTempPath(), "Excel_DataParser.Tests", Guid.NewGuid().ToString("N"));
    }

    static void RunBatch(string folder, string args)
    {
        // The base folder, not the shadow copy that Assembly.Location names, holds the exe's config and libraries.
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Excel_DataParser.exe");
        // Mono.Runtime exists only under Mono, where the exe is started through the mono command
        // with its path as the first argument.
        bool mono = Type.GetType("Mono.Runtime") != null;
        ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args);
        // The relative workbook name in args is resolved against this folder.
        start.WorkingDirectory = folder;
        start.UseShellExecute = false;
        using (Process process = Process.Start(start))
        {
            // A failed export waits in its error popup.
            if (!process.WaitForExit(60000))
            {
                // Killing the process lets the test run finish instead of hanging on the popup.
                process.Kill();
                Assert.Fail("the batch run did not end; it shows an error popup");
            }
        }
    }

    // Exports as the open button does, with the option buttons checked as a user would.
    static void RunWindow(string path, bool enumHeader, bool binary)
    {
        using (Form1 form = new Form1(new string[0]))
        {
            // The buttons are checked before LoadXls runs, so the export sees them; radioButton2
            // is set for enumHeader and radioButton4 for binary.
            if (enumHeader) ((RadioButton)typeof(Form1).GetField("radioButton2", Private).GetValue(form)).Checked = true;
            if (binary) ((RadioButton)typeof(Form1).GetField("radioButton4", Private).GetValue(form)).Checked = true;
            typeof(Form1).GetField("m_filePath", Private).SetValue(form, path);
            // Invoke wraps any exception from LoadXls in TargetInvocationException.
            typeof(Form1).GetMethod("LoadXls", Private).Invoke(form, null);
        }
    }

    static byte[] Bytes(params object[] parts)
    {
        MemoryStream stream = new MemoryStream();
        foreach (object part in parts)
        {
            byte[] bytes = part is string ? Encoding.ASCII.GetBytes((string)part) : BitConverter.GetBytes((ushort)(int)part);
            stream.Write(bytes, 0, bytes.Length);
        }
        return stream.ToArray();
    }

    [Fact]
    public void BatchModeWritesCsvFilesAndDefineHeader()
    {
        string folder = NewFolder();
        MakeBook(folder);

        RunBatch(folder, "Book.xlsx");

        // The sort section replaced Rare and Common with their codes 2 and 1.
        Assert.Equal("\"Long, sharp\",300,2\r\nRound,-5,1\r\n", File.ReadAllText(Path.Combine(folder, "Item.csv")));
        // Column A and row 1 hold names and are left out; only data cells are written.
        Assert.Equal("123456\r\n1.5\r\n", File.ReadAllText(Path.Combine(folder, "Stage.csv")));
        // Exactly four files, so the #Note sheet produced nothing.
        Assert.Equal(new[] { "Book.h", "Book.xlsx", "Item.csv", "Stage.csv" },
            Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
        string header = File.ReadAllText(Path.Combine(folder, "Book.h"));
        Assert.Contains("#define ITEM_X_MAX_LENGTH          3\r\n#define ITEM_Y_MAX_LENGTH          2\r\n", header);
        // The value starts in column 61: the 21 characters before the padding plus 39 spaces make
        // 60. Grade, the third data column, gets index 2.
        Assert.Contains("#define ITEM_X__GRADE" + new string(' ', 39) + "2\r\n", header);
        // Shield is the second data row, index 1; 22 characters plus 38 spaces again reach 60.
        Assert.Contains("#define ITEM__Y_SHIELD" + new string(' ', 38) + "1\r\n", header);
        Assert.Contains("#define STAGE__Y_FIRST", header);
    }

    [Fact]
    public void BatchModeWithFlagsWritesTablesAndEnumHeader()
    {
        string folder = NewFolder();
        MakeBook(folder);

        RunBatch(folder, "-B -E Book.xlsx");

        // Name is text of 11 bytes (10 + 11 + 1), Price is S16, Grade is U8 after the sort section.
        byte[] expected = Bytes("HEAD", 3, 2, 22, 2, 1, "BODY", "Long, sharp\0", 300, "\u0002Round\0\0\0\0\0\0\0", 65531, "\u0001");
        // Each row takes 15 bytes: the 12-byte Name field, 2 for Price and 1 for Grade. Round is
        // filled with nulls to the field's 12 bytes.
        Assert.Equal(expected, File.ReadAllBytes(Path.Combine(folder, "Item.table")));
        // With -B no CSV is written for the sheet.
        Assert.False(File.Exists(Path.Combine(folder, "Item.csv")));
        // Level turns to text at 1.5, and its field still holds the longer 123456 above it.
        Assert.Equal(Bytes("HEAD", 1, 2, 17, "BODY", "123456\0", "1.5\0\0\0\0"), File.ReadAllBytes(Path.Combine(folder, "Stage.table")));
        string header = File.ReadAllText(Path.Combine(folder, "Book.h"));
        Assert.Contains("typedef enum\r\n{\r\n\tITEM_X_MAX_LENGTH          = 3,\r\n\tITEM_Y_MAX_LENGTH          = 2,\r\n} TABLE_ITEM_INFO;", header);
        // In the enum form, name and padding take 59 characters before " = ".
        Assert.Contains("\tITEM_X__PRICE" + new string(' ', 46) + " = 1,\r\n", header);
        Assert.Contains("} TABLE_STAGE_Y;", header);
    }

    [Fact]
    public void WindowOptionsExportTablesWithTheNarrowestTypes()
    {
        string folder = NewFolder();
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "Types.xlsx");
        object[][] columns =
        {
            new object[] { "U8", 0, 255 }, new object[] { "S8", -127, 127 }, new object[] { "U16", 256, 65535 },
            new object[] { "S16", -32767, 32767 }, new object[] { "S32", -32768, 65536 }, new object[] { "Text", "abcd", 7 },
        };
        using (XLWorkbook book = new XLWorkbook())
        {
            IXLWorksheet sheet = book.AddWorksheet("Types");
            sheet.Cell(2, 1).Value = "Low"; sheet.Cell(3, 1).Value = "High";
            // Row 1 gets the column names and rows 2 and 3 the low and high values, from column B
            // on. S32's range of -32768 to 65536 fits no 16-bit type, and Text mixes a word with a
            // number.
            for (int x = 0; x < columns.Length; x++)
                for (int y = 0; y < 3; y++)
                    sheet.Cell(y + 1, x + 2).Value = columns[x][y];
            book.SaveAs(path);
        }

        RunWindow(path, true, true);

        byte[] table = File.ReadAllBytes(Path.Combine(folder, "Types.table"));
        // After 6 columns and 2 rows come the codes in sheet order: 1, 0, 3, 2 and 4 for U8, S8,
        // U16, S16 and S32. Text gets 15, which is 10 + 4 + 1 for its longest value abcd plus its
        // terminator.
        byte[] head = Bytes("HEAD", 6, 2, 1, 0, 3, 2, 4, 15, "BODY");
        Assert.Equal(head, table.Take(head.Length).ToArray());
        Assert.Contains("\tTYPES__Y_HIGH", File.ReadAllText(Path.Combine(folder, "Types.h")));
    }

    [Fact]
    public void WorkbookInASubfolderGetsItsFilesBesideItAndAValidGuard()
    {
        string path = MakeBook(Path.Combine(NewFolder(), "run"));

        RunWindow(path, false, false);

        string folder = Path.GetDirectoryName(path);
        Assert.True(File.Exists(Path.Combine(folder, "Item.csv")));
        Assert.True(File.Exists(Path.Combine(folder, "Stage.csv")));
        // The fourth header line is the include guard, built from the workbook name without its
        // folder.
        Assert.Equal("#ifndef __TABLE_AUTO_HEADER__BOOK__", File.ReadAllLines(Path.Combine(folder, "Book.h"))[3]);
    }

    [Theory]
    [InlineData("", "X 열")]       // no names in the first row
    [InlineData("Name", "Y 열")]   // names, but every first cell below is empty or a number
    public void SheetWithoutNamesIsRefused(string name, string message)
    {
        DataTable sheet = new DataTable();
        sheet.Columns.Add(); sheet.Columns.Add();
        // The first cell is left empty, and column 1 holds the name under test.
        sheet.Rows.Add("", name);
        sheet.Rows.Add("1", "5");
        using (Form1 form = new Form1(new string[0]))
        {
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(
                () => typeof(Form1).GetMethod("MakeResult", Private).Invoke(form, new object[] { "Sheet", sheet }));
            Assert.StartsWith(message, error.InnerException.Message);
        }
    }
}
