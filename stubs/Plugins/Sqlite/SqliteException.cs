// Replaces Mono.Data.Sqlite's exception: what Microsoft.Data.Sqlite throws for a statement, under Mono's name.
using System.Data.Common;

namespace Mono.Data.Sqlite
{
	public class SqliteException : DbException
	{
		internal SqliteException(Microsoft.Data.Sqlite.SqliteException inner) : base(inner.Message, inner)
		{
			HResult = inner.SqliteErrorCode;
		}
	}
}
