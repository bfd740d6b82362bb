// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0), which
// exists on Windows only. It is compiled into the site's assembly so that the code's own
// "using System.Data.OleDb" binds to it, and it hands the work on to SQLite through Mono.Data.Sqlite.
// Only the members the site calls are here. What the site takes from Jet is kept:
// - "SELECT TOP n ..." returns n rows;
// - whole numbers come back as Int32, as Jet's Long Integer does;
// - date columns hold the text the code writes, and the JETDATE collation orders them by date;
// - a database file that does not exist yet is created from the .sql script of the same name.
// A query is read whole when it runs, so no reader holds a lock on the file while it is open.
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	[SqliteFunction(Name="JETDATE", FuncType=FunctionType.Collation)]
	public class JetDateCollation : SqliteFunction
	{
		public override int Compare(string x, string y)
		{
			DateTime a, b;
			if(DateTime.TryParse(x, out a) && DateTime.TryParse(y, out b))
				return a.CompareTo(b);
			return string.CompareOrdinal(x, y);
		}
	}

	public sealed class OleDbConnection : IDisposable
	{
		private static readonly object createLock=new object();
		private readonly string file;
		internal SqliteConnection Sqlite;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetDateCollation));
		}

		public OleDbConnection(string connectionString)
		{
			foreach(string part in connectionString.Split(';'))
			{
				int eq=part.IndexOf('=');
				if(eq>0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
					file=part.Substring(eq+1).Trim().Replace('\\', '/');
			}
		}

		public ConnectionState State
		{
			get{return Sqlite==null ? ConnectionState.Closed : Sqlite.State;}
		}

		public void Open()
		{
			lock(createLock)
			{
				bool create=!File.Exists(file);
				Sqlite=new SqliteConnection("Data Source="+file);
				Sqlite.Open();
				if(create)
				{
					using(SqliteCommand schema=new SqliteCommand(File.ReadAllText(Path.ChangeExtension(file, ".sql")), Sqlite))
						schema.ExecuteNonQuery();
				}
			}
		}

		public void Close()
		{
			if(Sqlite!=null)
				Sqlite.Close();
		}

		public void Dispose()
		{
			Close();
		}
	}

	public sealed class OleDbParameter
	{
		public OleDbParameter(string name, object value)
		{
			ParameterName=name;
			Value=value;
		}

		public string ParameterName;
		public object Value;
	}

	public sealed class OleDbParameterCollection
	{
		internal readonly ArrayList List=new ArrayList();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			List.Add(parameter);
			return parameter;
		}

		public OleDbParameter this[string name]
		{
			get
			{
				foreach(OleDbParameter p in List)
					if(p.ParameterName==name)
						return p;
				throw new IndexOutOfRangeException(name);
			}
		}
	}

	public sealed class OleDbCommand : IDisposable
	{
		private static readonly Regex top=new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase|RegexOptions.Singleline);
		private readonly string text;
		private readonly OleDbParameterCollection parameters=new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			text=cmdText;
			Connection=connection;
		}

		public OleDbConnection Connection { get; private set; }

		public OleDbParameterCollection Parameters
		{
			get{return parameters;}
		}

		//Jet's "select top n ..." becomes "select ... limit n"; each ? outside a literal takes the
		//parameter at its position, as OLE DB binds them.
		private SqliteCommand Build()
		{
			string sql=text;
			Match m=top.Match(sql);
			if(m.Success)
				sql="select "+m.Groups[2].Value+" limit "+m.Groups[1].Value;
			SqliteCommand cmd=new SqliteCommand(Connection.Sqlite);
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			bool quoted=false;
			int n=0;
			foreach(char c in sql)
			{
				if(c=='\'')
					quoted=!quoted;
				if(c=='?' && !quoted && n<parameters.List.Count)
				{
					sb.Append("@p"+n);
					cmd.Parameters.AddWithValue("@p"+n, ((OleDbParameter)parameters.List[n]).Value);
					n++;
				}
				else
					sb.Append(c);
			}
			cmd.CommandText=sb.ToString();
			return cmd;
		}

		internal static object Jet(object value)
		{
			if(value is long && (long)value>=int.MinValue && (long)value<=int.MaxValue)
				return (int)(long)value;
			return value;
		}

		//Reads the rows from startRecord on, at most maxRecords of them.
		internal DataTable Query(int startRecord, int maxRecords)
		{
			DataTable table=new DataTable();
			using(SqliteCommand cmd=Build())
			using(SqliteDataReader reader=cmd.ExecuteReader())
			{
				for(int i=0; i<reader.FieldCount; i++)
				{
					Type type=reader.GetFieldType(i);
					table.Columns.Add(reader.GetName(i), type==typeof(long) ? typeof(int) : type);
				}
				object[] values=new object[reader.FieldCount];
				for(int row=0; row-startRecord<maxRecords && reader.Read(); row++)
				{
					if(row<startRecord)
						continue;
					for(int i=0; i<values.Length; i++)
						values[i]=Jet(reader.GetValue(i));
					table.Rows.Add(values);
				}
			}
			return table;
		}

		public int ExecuteNonQuery()
		{
			using(SqliteCommand cmd=Build())
				return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			DataTable table=Query(0, 1);
			return table.Rows.Count==0 ? null : table.Rows[0][0];
		}

		public OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			DataTable table=Query(0, int.MaxValue);
			if((behavior & CommandBehavior.CloseConnection)!=0)
				Connection.Close();
			return new OleDbDataReader(table);
		}

		public void Dispose()
		{
		}
	}

	public sealed class OleDbDataReader : IEnumerable
	{
		private readonly DataTable table;
		private int row=-1;

		internal OleDbDataReader(DataTable table)
		{
			this.table=table;
		}

		public bool Read()
		{
			return ++row<table.Rows.Count;
		}

		public object this[string name]
		{
			get{return table.Rows[row][name];}
		}

		public void Close()
		{
		}

		public IEnumerator GetEnumerator()
		{
			return ((IEnumerable)table.DefaultView).GetEnumerator();
		}
	}

	public sealed class OleDbDataAdapter : IDisposable
	{
		private readonly OleDbCommand command;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			command=new OleDbCommand(selectCommandText, connection);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return Fill(dataSet, 0, int.MaxValue, srcTable);
		}

		public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
		{
			bool opened=command.Connection.State!=ConnectionState.Open;
			if(opened)
				command.Connection.Open();
			DataTable table;
			try
			{
				table=command.Query(startRecord, maxRecords);
			}
			finally
			{
				if(opened)
					command.Connection.Close();
			}
			table.TableName=srcTable;
			dataSet.Tables.Add(table);
			return table.Rows.Count;
		}

		public void Dispose()
		{
		}
	}
}
