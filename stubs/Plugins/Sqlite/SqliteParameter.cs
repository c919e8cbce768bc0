// Replaces Mono.Data.Sqlite's parameter: Microsoft.Data.Sqlite's, under Mono's name.
namespace Mono.Data.Sqlite
{
	public class SqliteParameter : Microsoft.Data.Sqlite.SqliteParameter
	{
		public SqliteParameter()
		{
		}

		public SqliteParameter(string parameterName, object value) : base(parameterName, value)
		{
		}
	}
}
