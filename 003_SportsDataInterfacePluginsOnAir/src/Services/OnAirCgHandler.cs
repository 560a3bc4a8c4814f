/*
 * Answers CG requests by resolving OnAir template syntax written in tab names. GetResponseAsync
 * returns null unless OnAir is enabled, a login exists and at least one tab carries syntax.
 * OnAirTemplateProcessor collects Player/Team aliases from any MULTI[...] tab and turns each tab
 * name containing {{ and }} into a template with the aliases expanded. All templates go to the
 * GraphQL query service in one call. Each resolved string is then paired back with its tab through
 * the recorded request index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    public class OnAirCgHandler : ICgHandler
    {
        private IGraphQLQueryService _graphQlQueryService;
        private OnAirSettingsManager _settingsManager;

        public OnAirCgHandler(OnAirSettingsManager settingsManager, IGraphQLQueryService graphQlQueryService)
        {
            _settingsManager = settingsManager;
            _graphQlQueryService = graphQlQueryService;
        }

        public async Task<CgResponse> GetResponseAsync(CgRequest request)
        {
            if (!_settingsManager.IsOnAirEnabled)
            {
                // Fail silently, but expected behavior
                return null;
            }
            
            if(!_settingsManager.LoginInfos.Any())
            {
                LogManager.Instance.LogMessage("sr.onair", nameof(OnAirCgHandler), "On Air is enabled but no valid logins exist");
                return null;
            }
            
            LogManager.Instance.LogMessage("sr.onair", nameof(OnAirCgHandler), "Working...");
            // All parsing happens in the constructor, so Templates is ready at once.
            var templateProcessor = new OnAirTemplateProcessor(request);
            if(!templateProcessor.Templates.Any())
            {
                LogManager.Instance.LogMessage("sr.onair", nameof(OnAirCgHandler), "Request does not contain any valid On Air syntax");
                return null;
            }
            // Only the template strings are sent; each RequestIndex stays here to map results
            // back.
            var result = await _graphQlQueryService.ExecuteQuery(request.PageNumber, templateProcessor.Templates.Select(x => x.Template));
            var tabValues = new List<CgTabValue>();

            // Ignored is checked first because an ignored result also has Success false.
            if (result.Ignored)
            {
                LogManager.Instance.LogMessage("sr.onair", nameof(OnAirCgHandler), "On Air request ignored");
                return null;
            }
            if (result.Success)
            {
                var resultArray = result.Results.ToArray();
                var templateArray = templateProcessor.Templates.ToArray();
                if (resultArray.Length != templateArray.Length)
                {
                    LogManager.Instance.LogError("sr.onair", nameof(OnAirCgHandler), "Template/response length mismatch");
                    return null;
                }
                for (int i = 0; i < resultArray.Length; i++)
                {
                    // RequestIndex is compared with each tab's Index property; a result whose
                    // index finds no tab is dropped.
                    var tab = request.Tabs.FirstOrDefault(x => x.Index == templateArray[i].RequestIndex);
                    if (tab is null)
                        continue;
                    tabValues.Add(new CgTabValue(tab.Name, resultArray[i]));
                }
            }
            else
            {
                LogManager.Instance.LogError("sr.onair", nameof(OnAirCgHandler), "On Air request failed");
                return null;
            } 

            // tabValues can hold fewer entries than there were templates when tabs were skipped
            // above.
            return new CgResponse(request, tabValues);
        }
    }

    /// <summary>
    /// Pairs a template string with the position of its tab in the request.
    /// </summary>
    class OnAirTemplate
    {
        public OnAirTemplate(int requestIndex, string template)
        {
            RequestIndex = requestIndex;
            Template = template;
        }

        public int RequestIndex { get; }
        public string Template { get; }
    }
    
    class OnAirTemplateProcessor
    {
        /// <summary>
        /// Everything up to and including the first "!" in a tab name is cut off before parsing.
        /// </summary>
        private const string StartOfSyntaxDelimiter = "!";

        public OnAirTemplateProcessor(CgRequest request)
        {
            Request = request;
            // Aliases from all tabs are gathered first, so a MULTI tab anywhere in the request
            // applies to every templated tab, including earlier ones.
            Templates = GetTemplates(request, GetReplacements(request));
        }

        public CgRequest Request { get; }
        public IEnumerable<OnAirTemplate> Templates { get; }

        private IEnumerable<KeyValuePair<string, string>> GetReplacements(CgRequest request)
        {
            var replacementsList = new Dictionary<string, string>();
            
            foreach (var tab in request.Tabs)
            {
                var replacements = GetReplacements(tab);
                if (replacements is null) continue;
                
                foreach (var replacement in replacements)
                {
                    // A later tab overwrites an earlier definition of the same alias.
                    replacementsList[replacement.Key] = replacement.Value;
                }
            }

            // Longest keys come first; e.g. with Player1 and Player12 both defined, "Player12"
            // gets its own value instead of Player1's value followed by "2".
            return replacementsList.OrderByDescending(x => x.Key.Length).ToList();
        }

        private IEnumerable<OnAirTemplate> GetTemplates(CgRequest request, IEnumerable<KeyValuePair<string, string>> replacements)
        {
            var templates = new List<OnAirTemplate>();
            var requestIndex = 0;
            
            foreach (var tab in request.Tabs)
            {
                // Multi-tab technically has valid tab syntax, so check this first
                if (ParseMultiTab(tab).Success)
                {
                    // The MULTI tab itself is sent as a single-space template, which gives it a
                    // slot in the results.
                    templates.Add(new OnAirTemplate(requestIndex, " "));
                }
                else if (tab.Name.Contains("{{") && tab.Name.Contains("}}"))
                {
                    templates.Add(new OnAirTemplate(requestIndex, Replace(tab, replacements)));
                }
                // requestIndex counts every tab, not only templated ones; e.g. tabs [plain, {{x}}]
                // yield one template with index 1.
                requestIndex++;
            }

            return templates;
        }
        
        private Match ParseMultiTab(CgTab tab)
        {
            // Captures the text between MULTI[ and the first ]; e.g.
            // "MULTI[Player1=SEA(12),Team1=SEA()]" gives reps "Player1=SEA(12),Team1=SEA()".
            return Regex.Match(CleanTabName(tab), "MULTI\\[(?'reps'[^\\]]+)\\]");
        }
        
        private IEnumerable<KeyValuePair<string, string>> GetReplacements(CgTab tab)
        {
            var match = ParseMultiTab(tab);
            if (!match.Success) return null;

            /* This dictionary maps an OnAir type (e.g. "player(HOU,7)" or "team(DAL)") 
             * to the tab name (e.g. $Player1 or $Team1). This gets used later on 
             * while attempting to replace the OnAir type name with the tab name. 
             * Currently, we create a dictionary of type 
             *      <"Player1", "player(SEA, 12)">, 
             *      <"Team1", "team(SEA)">, etc.
             */
            var replacements = new Dictionary<string, string>(); 
            
            // The actual thing that we want
            var inner = match.Groups["reps"].Value;
            
            // An entry is Player or Team, a number, =, letters and up to two jersey digits in
            // parentheses; e.g. "Player1=HOU(7)" gives player(HOU,7) and "Team2=DAL()" gives
            // team(DAL); text that does not match is skipped.
            var matches = Regex.Matches(inner, @"((?'type'Player|Team)(?'index'\d+)\=(?'team'[A-Za-z]+)\((?'jersey'\d{0,2})\))");
            if (matches.Count > 0)
            {
                foreach (Match m in matches)
                {
                    var entryType = m.Groups["type"].Value;
                    var index = m.Groups["index"].Value;
                    var team = m.Groups["team"].Value;
                    var jersey = m.Groups["jersey"].Value;
                    
                    switch(entryType)
                    {
                        case "Player":
                            replacements["Player" + index] = $"player({team},{jersey})";
                            break;
                        case "Team":
                            replacements["Team" + index] = $"team({team})";
                            break;
                    }
                }
            }
            var sortedList = replacements.ToList();
            // Sort to ensure Player20 comes before Player2 for example
            sortedList.Sort((x, y) => y.Key.Length - x.Key.Length);
            return sortedList;
        }

        private string Replace(CgTab tab, IEnumerable<KeyValuePair<string, string>> replacements)
        {
            var name = CleanTabName(tab);
            foreach (var replacement in replacements)
            {
                // Plain substring replacement in the given order; e.g. "{{Player1.name}}" with
                // Player1 mapped to player(HOU,7) becomes "{{player(HOU,7).name}}".
                name = name.Replace(replacement.Key, replacement.Value);
            }
            return name;
        }

        private string CleanTabName(CgTab tab)
        {
            // e.g. "Score!{{Team1}}" becomes "{{Team1}}"; a name without "!" is used whole.
            var indexOfStart = tab.Name.IndexOf(StartOfSyntaxDelimiter);
            if (indexOfStart == -1)
            {
                return tab.Name;
            }
            else
                return tab.Name.Remove(0, indexOfStart + 1);
        }
    }
}
