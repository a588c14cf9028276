// Stand-in for System.Data.Odbc (OdbcConnection, OdbcCommand, OdbcDataReader) as used with the Windows
// "Microsoft Excel Driver (*.xls)": the connection string's Dbq names the workbook, "SELECT * FROM [Sheet$]"
// names the sheet, the first row of the sheet gives the column names. The workbook itself is read by the
// NuGet package ExcelDataReader; only whole-sheet SELECT * queries are understood.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.Odbc
{
    public sealed class OdbcConnection : IDisposable
    {
        private readonly string connectionString;
        internal Stream File;

        public OdbcConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        // Dbq=<workbook path> out of "Key=Value; Key=Value;" (keys are case-insensitive).
        internal string WorkbookPath()
        {
            foreach (string part in (connectionString ?? string.Empty).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Dbq", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim();
            }
            return null;
        }

        public void Open()
        {
            if (File != null)
                throw new InvalidOperationException("The connection is already open.");
            string path = WorkbookPath();
            if (string.IsNullOrEmpty(path))
                throw new InvalidOperationException("The connection string names no workbook (Dbq=...): " + connectionString);
            File = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public void Close()
        {
            if (File != null)
            {
                File.Dispose();
                File = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class OdbcCommand
    {
        private static readonly Regex SelectAll =
            new Regex(@"^\s*SELECT\s+\*\s+FROM\s+(?:\[([^\]]+)\]|`([^`]+)`|([^\s;]+))\s*;?\s*$", RegexOptions.IgnoreCase);

        static OdbcCommand()
        {
            // .xls files store text in Windows code pages, which .NET only knows once this provider is registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        private readonly string commandText;
        private readonly OdbcConnection connection;

        public OdbcCommand(string commandText, OdbcConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public OdbcDataReader ExecuteReader()
        {
            if (connection == null || connection.File == null)
                throw new InvalidOperationException("ExecuteReader requires an open connection.");
            Match m = SelectAll.Match(commandText ?? string.Empty);
            if (!m.Success)
                throw new NotSupportedException("Only \"SELECT * FROM [Sheet$]\" is understood: " + commandText);
            string table = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            string sheet = table.EndsWith("$") ? table.Substring(0, table.Length - 1) : table;

            connection.File.Position = 0;
            using (IExcelDataReader excel = ExcelReaderFactory.CreateReader(connection.File,
                       new ExcelReaderConfiguration { LeaveOpen = true }))
            {
                do
                {
                    if (string.Equals(excel.Name, sheet, StringComparison.OrdinalIgnoreCase))
                        return new OdbcDataReader(excel);
                } while (excel.NextResult());
            }
            throw new InvalidOperationException("The workbook " + connection.WorkbookPath() + " has no sheet named '" + sheet + "'.");
        }
    }

    /// <summary>
    /// One sheet, read whole when the command runs: the first row gives the column names (an empty header
    /// cell becomes F1, F2, ... by its position), the other rows are the records. A column whose cells are
    /// all numbers is Double, all dates DateTime, all true/false Boolean, otherwise String; empty cells are DBNull.
    /// </summary>
    public sealed class OdbcDataReader : DbDataReader
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly List<object[]> rows = new List<object[]>();
        private int current = -1;
        private bool closed;

        internal OdbcDataReader(IExcelDataReader sheet)
        {
            var raw = new List<object[]>();
            while (sheet.Read())
            {
                var cells = new object[sheet.FieldCount];
                for (int i = 0; i < cells.Length; i++)
                    cells[i] = IsEmpty(sheet.GetValue(i)) ? null : sheet.GetValue(i);
                raw.Add(cells);
            }
            // The used range: drop trailing rows and columns with nothing in them.
            while (raw.Count > 0 && Array.TrueForAll(raw[raw.Count - 1], c => c == null))
                raw.RemoveAt(raw.Count - 1);
            int width = 0;
            foreach (object[] r in raw)
                for (int i = 0; i < r.Length; i++)
                    if (r[i] != null && i + 1 > width)
                        width = i + 1;

            names = new string[width];
            types = new Type[width];
            for (int i = 0; i < width; i++)
            {
                object head = raw.Count > 0 && i < raw[0].Length ? raw[0][i] : null;
                names[i] = head == null ? "F" + (i + 1) : Convert.ToString(head, CultureInfo.InvariantCulture).Trim();
                Type type = null;
                for (int r = 1; r < raw.Count; r++)
                {
                    object v = i < raw[r].Length ? raw[r][i] : null;
                    if (v == null) continue;
                    if (type == null) type = v.GetType();
                    else if (type != v.GetType()) type = typeof(string);
                }
                types[i] = type == null || (type != typeof(double) && type != typeof(DateTime) && type != typeof(bool))
                    ? typeof(string) : type;
            }
            for (int r = 1; r < raw.Count; r++)
            {
                var record = new object[width];
                for (int i = 0; i < width; i++)
                {
                    object v = i < raw[r].Length ? raw[r][i] : null;
                    if (v == null) record[i] = DBNull.Value;
                    else if (types[i] == typeof(string)) record[i] = Convert.ToString(v, CultureInfo.InvariantCulture);
                    else record[i] = v;
                }
                rows.Add(record);
            }
        }

        private static bool IsEmpty(object v)
        {
            return v == null || v is DBNull || (v is string s && s.Length == 0);
        }

        private object[] Row
        {
            get
            {
                if (closed) throw new InvalidOperationException("The reader is closed.");
                if (current < 0 || current >= rows.Count) throw new InvalidOperationException("No current row.");
                return rows[current];
            }
        }

        public override bool Read()
        {
            if (closed) throw new InvalidOperationException("The reader is closed.");
            if (current < rows.Count) current++;
            return current < rows.Count;
        }

        public override bool NextResult()
        {
            current = rows.Count;
            return false;
        }

        public override void Close()
        {
            closed = true;
        }

        public override bool IsClosed => closed;
        public override int FieldCount => names.Length;
        public override bool HasRows => rows.Count > 0;
        public override int Depth => 0;
        public override int RecordsAffected => -1;

        public override string GetName(int ordinal) => names[ordinal];
        public override Type GetFieldType(int ordinal) => types[ordinal];
        public override string GetDataTypeName(int ordinal) =>
            types[ordinal] == typeof(double) ? "NUMBER" : types[ordinal] == typeof(DateTime) ? "DATETIME"
            : types[ordinal] == typeof(bool) ? "BIT" : "VARCHAR";

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        public override DataTable GetSchemaTable()
        {
            var schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("ColumnSize", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            schema.Columns.Add("IsKey", typeof(bool));
            schema.Columns.Add("IsUnique", typeof(bool));
            schema.Columns.Add("IsReadOnly", typeof(bool));
            for (int i = 0; i < names.Length; i++)
            {
                int size = types[i] == typeof(string) ? 255 : types[i] == typeof(bool) ? 1 : 8;
                schema.Rows.Add(names[i], i, size, types[i], true, false, false, false);
            }
            return schema;
        }

        public override object GetValue(int ordinal) => Row[ordinal];
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull;

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, names.Length);
            Array.Copy(Row, values, n);
            return n;
        }

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(Row[ordinal], CultureInfo.InvariantCulture);
        public override byte GetByte(int ordinal) => Convert.ToByte(Row[ordinal], CultureInfo.InvariantCulture);
        public override char GetChar(int ordinal) => Convert.ToChar(Row[ordinal], CultureInfo.InvariantCulture);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(Row[ordinal], CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(Row[ordinal], CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(Row[ordinal], CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => Convert.ToSingle(Row[ordinal], CultureInfo.InvariantCulture);
        public override short GetInt16(int ordinal) => Convert.ToInt16(Row[ordinal], CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(Row[ordinal], CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(Row[ordinal], CultureInfo.InvariantCulture);
        public override string GetString(int ordinal) => Convert.ToString(Row[ordinal], CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => Guid.Parse(GetString(ordinal));

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            throw new NotSupportedException("An Excel sheet holds no binary cells.");
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    }
}
