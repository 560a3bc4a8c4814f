/*
 * Pairs a tab's position with its name, both fixed at construction.
 */
using System;

namespace SportsDataInterface.Domain.CgServices
{
    public class CgTab
    {
        public CgTab(int index, string name)
        {
            Index = index;
            Name = name;
        }

        public int Index { get; }
        public string Name { get; }
    }
}
