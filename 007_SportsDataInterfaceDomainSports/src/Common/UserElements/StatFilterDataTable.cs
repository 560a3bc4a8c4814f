/*
 * A DataTable tied to the user element it was built for, with a Type that stays None until a
 * caller sets it.
 */
using System.Data;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Domain.Sports.Common.UserElements
{
    public class StatFilterDataTable : DataTable
    {
        public StatFilterDataTableType Type { get; set; } = StatFilterDataTableType.None;

        public StatFilterDataTable(UserElement userElement)
        {
            UserElement = userElement;
        }

        public UserElement UserElement { get; }
    }
}
