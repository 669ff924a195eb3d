/*
 * Pairs a data provider with a connection string, plus an optional nullable flag that only the
 * three-argument constructor sets.
 */
using VELLENO.Dashboard.Structs.Data;

namespace VELLENO.Dashboard.Structs
{
	public class GlobalConnectionInfo
	{
		public DataProvider Provider;
		public string ConnectionString;

		/// <summary>
		/// Stays null unless the three-argument constructor or a caller assigns it.
		/// </summary>
		public bool? UseGlobalConnection = null;

		public GlobalConnectionInfo(DataProvider provider, string ConnStr)
		{
			this.Provider = provider;
			this.ConnectionString = ConnStr;
		}

		public GlobalConnectionInfo(DataProvider provider, string ConnStr, bool? useGlobalConnection)
		{
			this.Provider = provider;
			this.ConnectionString = ConnStr;
			this.UseGlobalConnection = useGlobalConnection;
		}
	}
}
