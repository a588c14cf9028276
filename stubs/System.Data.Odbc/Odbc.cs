// Stand-in for System.Data.Odbc (OdbcConnection, OdbcCommand, OdbcDataReader) with the Windows
// "Microsoft Excel Driver (*.xls)", which does not exist here: the connection string's Dbq names the workbook,
// "SELECT * FROM [Sheet1$]" names the sheet, and the first row of the sheet gives the column names. The workbook
// itself is read by the NuGet package ExcelDataReader.
using System.Collections;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.Odbc
{
	public sealed class OdbcConnection
	{
		internal readonly string workbook;
		internal Stream file;

		public OdbcConnection(string connectionString)
		{
			// Only the Dbq value is read from the connection string; any other key, the driver
			// name included, is ignored.
			workbook = Regex.Match(connectionString, @"Dbq=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
		}

		public void Open() { file = File.OpenRead(workbook); }
		public void Close() { file?.Dispose(); file = null; }
	}

	public sealed class OdbcCommand
	{
		readonly string sheet;
		readonly OdbcConnection connection;

		public OdbcCommand(string query, OdbcConnection connection)
		{
			// Only the sheet name is taken from the query, so a column list or a WHERE clause has
			// no effect and every row and column of the sheet comes back, unlike the real driver,
			// which runs the query.
			sheet = Regex.Match(query, @"FROM\s+\[(.*)\$\]", RegexOptions.IgnoreCase).Groups[1].Value;
			this.connection = connection;
		}

		public OdbcDataReader ExecuteReader()
		{
			// .xls text is stored in Windows code pages.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			var table = new DataTable(sheet);
			using (var excel = ExcelReaderFactory.CreateReader(connection.file, new ExcelReaderConfiguration { LeaveOpen = true }))
			{
				while (excel.Name != sheet)
					if (!excel.NextResult()) throw new InvalidOperationException("The workbook has no sheet " + sheet);
				if (excel.Read())
					for (int i = 0; i < excel.FieldCount; i++)
						table.Columns.Add(Convert.ToString(excel.GetValue(i)) ?? "F" + (i + 1), typeof(object));
				while (excel.Read())
				{
					var row = new object[table.Columns.Count];
					for (int i = 0; i < row.Length; i++) row[i] = excel.GetValue(i) ?? DBNull.Value;
					table.Rows.Add(row);
				}
			}
			return new OdbcDataReader(table.CreateDataReader());
		}
	}

	/// <summary>The rows of one sheet, handed on from a reader over the table read from the workbook.</summary>
	public sealed class OdbcDataReader : DbDataReader
	{
		readonly DataTableReader rows;
		internal OdbcDataReader(DataTableReader rows) { this.rows = rows; }

		public override void Close() { rows.Close(); }
		public override DataTable GetSchemaTable() { return rows.GetSchemaTable(); }
		public override int Depth { get { return rows.Depth; } }
		public override int FieldCount { get { return rows.FieldCount; } }
		public override bool HasRows { get { return rows.HasRows; } }
		public override bool IsClosed { get { return rows.IsClosed; } }
		public override int RecordsAffected { get { return rows.RecordsAffected; } }
		public override object this[int ordinal] { get { return rows[ordinal]; } }
		public override object this[string name] { get { return rows[name]; } }
		public override bool Read() { return rows.Read(); }
		public override bool NextResult() { return rows.NextResult(); }
		public override string GetName(int ordinal) { return rows.GetName(ordinal); }
		public override int GetOrdinal(string name) { return rows.GetOrdinal(name); }
		public override Type GetFieldType(int ordinal) { return rows.GetFieldType(ordinal); }
		public override string GetDataTypeName(int ordinal) { return rows.GetDataTypeName(ordinal); }
		public override object GetValue(int ordinal) { return rows.GetValue(ordinal); }
		public override int GetValues(object[] values) { return rows.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return rows.IsDBNull(ordinal); }
		public override bool GetBoolean(int ordinal) { return rows.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return rows.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long offset, byte[] buffer, int bufferOffset, int length) { return rows.GetBytes(ordinal, offset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return rows.GetChar(ordinal); }
		public override long GetChars(int ordinal, long offset, char[] buffer, int bufferOffset, int length) { return rows.GetChars(ordinal, offset, buffer, bufferOffset, length); }
		public override DateTime GetDateTime(int ordinal) { return rows.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return rows.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return rows.GetDouble(ordinal); }
		public override float GetFloat(int ordinal) { return rows.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return rows.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return rows.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return rows.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return rows.GetInt64(ordinal); }
		public override string GetString(int ordinal) { return rows.GetString(ordinal); }
		public override IEnumerator GetEnumerator() { return rows.GetEnumerator(); }
	}
}
