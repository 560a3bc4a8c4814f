/*
 * Supplies the objects a stat filter works on and signals when they change.
 */
namespace SportsDataInterface.Domain.Sports.Common.UserElements {
	using System;
	using System.Collections.Generic;

	#region Interface

	public interface IStatFilterSource
	{
		#region Events

		/// <summary>
		/// Raised when StatFilterSourceObjects changes, so listeners should re-read it then.
		/// </summary>
		event EventHandler StatFilterSourceObjectsChanged;

		#endregion
		#region Properties

		SportsDataInterface.Domain.Projects.UserElement UserElement { get; }
		IEnumerable<object> StatFilterSourceObjects { get; }
		#endregion
	}

	#endregion
}
