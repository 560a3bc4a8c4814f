/*
 * Pairs any object with a name and a group. The two-argument constructor places it in the group
 * "default".
 */
using System;

namespace SportsDataInterface.Domain.UserElements
{
    public class ReportFilterSourceObject
    {
        #region Constructor

        public ReportFilterSourceObject(string name, object obj)
            : this("default", name, obj)
        {
        }

        public ReportFilterSourceObject(string group, string name, object obj)
        {
            this.Group = group;
            this.Name = name;
            this.Object = obj;
        }

        #endregion

        #region Properties

        public string Group { get; }

        public string Name { get; }

        /// <summary>
        /// Stored as given, with no copy and no type check.
        /// </summary>
        public object Object { get; }

        #endregion
    }
}
