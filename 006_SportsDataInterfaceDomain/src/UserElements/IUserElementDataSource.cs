using System;
using System.Collections.Generic;
using System.Data;

namespace SportsDataInterface.Domain.UserElements
{
	public interface IUserElementDataSource : IUserElementState
	{
		// Note that the data in the data tables will change without these tables changing, so bind accordingly.
		event EventHandler DataTablesUpdated;

		// Note that client is responsible for calling Dispose for every table returned from this function.
		IEnumerable<DataTable> GetDataTables();
	}
}
