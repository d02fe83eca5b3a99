using System;
using System.Data;
using System.Data.Common;

namespace provider_factory
{
	class Program
	{
		static void Main(string[] args)
		{
			// I know, I know... DRY, but it's a demo... :)

			// first, let's discover all installed data providers
			string providerName = EnumerateProviders();

			// Now, connect to SQL and fetch some rows
			FetchSomeRows(providerName);
		}

		private static string EnumerateProviders()
		{
			int n = 1;
			string provider = null;

			DataTable providers = DbProviderFactories.GetFactoryClasses();

			foreach (DataRow providerRow in providers.Rows)
			{
				Console.WriteLine((n++).ToString() + ") " + providerRow["InvariantName"].ToString());
			}
			
			Console.Write("Select provider: ");
			string n_provider = Console.ReadLine();

			// Menu numbers start at 1, so entering 3 picks Rows[2]. Input that is not a number, or
			// falls outside the list, throws here.
			provider = providers.Rows[Convert.ToInt32(n_provider) - 1]["InvariantName"].ToString();

			return provider;
		}

		private static void FetchSomeRows(string providerName)
		{
			// Get the right factory
			DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

			// Create our connection
			DbConnection conn = factory.CreateConnection();
			DbConnectionStringBuilder connStr = factory.CreateConnectionStringBuilder();
			// Each provider takes its own connection-string keywords, so the builder is filled per
			// invariant name; any other provider stops here before a command is built.
			switch (providerName)
			{
				case "System.Data.SqlClient":
					connStr.Add("Data Source", "dbserver.example");
					connStr.Add("Initial Catalog", "AdventureWorks");
					connStr.Add("Integrated Security", "SSPI");
					conn.ConnectionString = connStr.ConnectionString;
					break;

				case "System.Data.OleDb":
					connStr.Add("Provider", "SQLOLEDB");
					connStr.Add("Data Source", "dbserver.example");
					connStr.Add("Initial Catalog", "AdventureWorks");
					connStr.Add("Integrated Security", "SSPI");
					conn.ConnectionString = connStr.ConnectionString;
					break;

				case "System.Data.Odbc":
					connStr.Add("Driver", "{SQL Server}");
					connStr.Add("Server", "dbserver.example");
					connStr.Add("Database", "AdventureWorks");
					connStr.Add("Trusted_connection", "yes");
					conn.ConnectionString = connStr.ConnectionString;
					break;

				default:
					Console.WriteLine("Selected provider is unsupported");
					return;
			}

			// Create a command to read some data
			DbCommand cmd = conn.CreateCommand();
			cmd.CommandText = "SELECT * FROM Production.Product";

			// Create the data adapter
			DbDataAdapter adapter = factory.CreateDataAdapter();
			adapter.SelectCommand = cmd;

			// Finally, fetch 10 products into the data set
			DataSet ds = new DataSet("DevDaysDemo");
			// Fill opens the closed connection and closes it again afterwards; start 0 and max 10
			// keep only the first ten rows, stored under "Product" for the loop below.
			adapter.Fill(ds, 0, 10, "Product");

			foreach (DataRow row in ds.Tables["Product"].Rows)
			{
				Console.WriteLine(row["Name"].ToString());
			}
		}
	}
}
