using System.Collections.Generic;
using SportsDataInterface.Presentation.Sports.Common.Domain;

namespace SportsDataInterface.Presentation.Sports.Common.Managers
{
    /// <summary>
    /// Keeps one resource element per team id. A team first asked for gets an element with the
    /// default colour, so a lookup never returns null.
    /// </summary>
    public class TeamResourceManager
    {
        private static TeamResourceManager _instance;
        private readonly object _lock = new object();
        private readonly Dictionary<string, TeamResourceElement> _elements = new Dictionary<string, TeamResourceElement>();

        private TeamResourceManager()
        {
        }

        public static TeamResourceManager Instance => _instance ?? (_instance = new TeamResourceManager());

        public TeamResourceElement GetTeamResourceElement(string teamId)
        {
            teamId = teamId ?? string.Empty;

            lock (_lock)
            {
                if (!_elements.TryGetValue(teamId, out var element))
                {
                    element = new TeamResourceElement() { TeamId = teamId };
                    _elements[teamId] = element;
                }

                return element;
            }
        }
    }
}
