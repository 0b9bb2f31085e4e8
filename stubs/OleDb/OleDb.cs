// Stand-in for the Visual FoxPro OLE DB provider (Provider=VFPOLEDB.1): Mono has no OleDb,
// so this file is compiled into the ODM_Code project when not on Windows.
// It has only the members the code calls. Fill reads the whole .dbf named by "data source="
// in the connection string (the command text is always "SELECT * FROM <table>").

using System.Globalization;
using System.IO;
using System.Text;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string connectionString;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal string DataSource
        {
            get
            {
                foreach (string part in connectionString.Split(';'))
                {
                    int equals = part.IndexOf('=');
                    if (equals > 0 && string.Equals(part.Substring(0, equals).Trim(), "data source", StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(equals + 1).Trim();
                    }
                }
                throw new InvalidOperationException("The connection string has no data source: " + connectionString);
            }
        }

        public void Close()
        {
        }
    }

    public class OleDbCommand
    {
        internal readonly OleDbConnection Connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            Connection = connection;
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = new DataTable("Table");
            // DbfReader(string path) looks for the path with a lower-case ".dbf" extension,
            // so the file is opened here as it is named and the stream handed over.
            using (FileStream stream = new FileStream(selectCommand.Connection.DataSource, FileMode.Open, FileAccess.Read))
            using (DbfReader reader = new DbfReader(stream, Encoding.GetEncoding(1252)))
            {
                foreach (DbfField field in reader.Fields)
                {
                    table.Columns.Add(field.Name, ColumnType(field));
                }
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.Fields.Count; i++)
                    {
                        object value = reader.Fields[i].Value;
                        if (value == null)
                        {
                            row[i] = DBNull.Value;
                        }
                        else if (value is string)
                        {
                            row[i] = ((string)value).Trim();
                        }
                        else
                        {
                            row[i] = Convert.ChangeType(value, table.Columns[i].DataType, CultureInfo.InvariantCulture);
                        }
                    }
                    table.Rows.Add(row);
                }
            }
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        private static Type ColumnType(DbfField field)
        {
            switch (field.FieldType)
            {
                case DbfType.Character:
                    return typeof(string);
                case DbfType.Numeric:
                    return field.NumericScale == 0 ? typeof(int) : typeof(double);
                case DbfType.Float:
                    return typeof(double);
                case DbfType.Logical:
                    return typeof(bool);
                case DbfType.Date:
                    return typeof(DateTime);
                default:
                    return typeof(object);
            }
        }
    }
}
