/*
 * One row of report data; Json.NET fills it with raw, untyped cell values, so readers must cast
 * them.
 */
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanReports.ApiWrapper.Entities.RenlavanReports
{
    public class Data : List<object>
    {

    }
}
