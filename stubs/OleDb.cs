// Stand-in for the Microsoft.ACE.OLEDB.12.0 provider behind System.Data.OleDb, which exists on
// Windows only. It holds just the members that Form1.LoadXls calls and reads the workbook (.xlsx or
// .xls) with ExcelDataReader, as the provider does with "HDR=NO;IMEX=1": the first row is data and
// every filled cell comes as its text. The csproj compiles it where the OS isn't Windows.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        readonly string m_path;
        readonly List<DataTable> m_sheets = new List<DataTable>();

        public ConnectionState State { get; private set; }

        public OleDbConnection(string connectionString)
        {
            int start = connectionString.IndexOf("Data Source=") + "Data Source=".Length;
            int end = connectionString.IndexOf(';', start);
            m_path = end < 0 ? connectionString.Substring(start) : connectionString.Substring(start, end - start);
        }

        public void Open()
        {
            m_sheets.Clear();
            using (FileStream stream = File.Open(m_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    m_sheets.Add(ReadSheet(reader));
                } while (reader.NextResult());
            }
            State = ConnectionState.Open;
        }

        // Cells from A1 to the last used cell, one string column per sheet column, empty cells DBNull.
        static DataTable ReadSheet(IExcelDataReader reader)
        {
            List<object[]> rows = new List<object[]>();
            int width = 0;
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    object value = reader.GetValue(i);
                    row[i] = value == null ? (object)DBNull.Value : Convert.ToString(value, CultureInfo.InvariantCulture);
                    if (value != null && width <= i) width = i + 1;
                }
                rows.Add(row);
            }
            while (0 < rows.Count && Array.TrueForAll(rows[rows.Count - 1], v => v == DBNull.Value))
                rows.RemoveAt(rows.Count - 1);

            DataTable table = new DataTable(reader.Name + "$");
            for (int i = 0; i < width; i++)
                table.Columns.Add("F" + (i + 1), typeof(string));
            foreach (object[] row in rows)
            {
                DataRow dataRow = table.NewRow();
                for (int i = 0; i < width && i < row.Length; i++)
                    dataRow[i] = row[i];
                table.Rows.Add(dataRow);
            }
            return table;
        }

        public DataTable GetSchema(string collectionName)
        {
            DataTable schema = new DataTable(collectionName);
            schema.Columns.Add("TABLE_NAME", typeof(string));
            foreach (DataTable sheet in m_sheets)
                schema.Rows.Add(sheet.TableName);
            return schema;
        }

        internal DataTable Sheet(string name)
        {
            DataTable sheet = m_sheets.Find(t => t.TableName == name);
            if (sheet == null)
                throw new InvalidOperationException("No sheet named '" + name + "' in " + m_path);
            return sheet;
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbCommand
    {
        internal readonly string CommandText;
        internal readonly OleDbConnection Connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }
    }

    public class OleDbDataAdapter
    {
        readonly OleDbCommand m_command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            m_command = command;
        }

        // Takes "SELECT * FROM [Sheet$]" and adds a copy of that sheet to the data set.
        public int Fill(DataSet dataSet)
        {
            string text = m_command.CommandText;
            int start = text.IndexOf('[') + 1;
            DataTable table = m_command.Connection.Sheet(text.Substring(start, text.LastIndexOf(']') - start)).Copy();
            table.TableName = "Table";
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }
    }
}
