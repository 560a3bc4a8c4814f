/*
 * Exposes a player filter element's selection as tokens. The constructor fetches the filter
 * state's data once. The count token gives the number of selected players. The "selected" array
 * maps names selected1 through selectedN to player tokenizers that the subclass builds for each
 * selected player.
 */
using System.Collections.Generic;
using TVGraphics.Tokens;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Sports.Common.UserElements;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;

namespace SportsDataInterface.Domain.Sports.Common.Tokens
{
    public abstract class BasePlayerFilterTokenizer : BaseTokenizer
    {
        public BasePlayerFilterTokenizer(UserElement userElement)
        {
            UserElement     = userElement;
            // If the element is null or its state is not an IPlayerFilterState, State and Data
            // stay null, count reads "0", lookups return null and no array elements are listed.
            State           = userElement?.State as IPlayerFilterState;
            Data            = State?.GetData();
        }

        //
        // IPlayerFilterData
        //
        public IPlayerFilterData Data { get; }

        //
        // UserElement
        //
        public UserElement UserElement { get; }

        //
        // Count
        //
        [TokenValue("count")]
        public string Count => Data?.SelectedPlayers.Count.ToString() ?? "0";

        //
        // State
        //
        public IPlayerFilterState State { get; }

        //
        // selected arrays
        //
        [TokenArray(@"selected", @"^selected(?'index'\d+)$", TokenType.Other)]
        public BasePlayerTokenizer SelectedPlayerArray(System.Text.RegularExpressions.Match match)
        {
            if (Data == null)
                return null;

            // Indices are 1-based, so selected1 maps to SelectedPlayers[0]; selected0 or any
            // number past the count returns null.
            int index = int.Parse(match.Groups["index"].Value);
            if ((index < 1) || (index > Data.SelectedPlayers.Count))
                return null;

            return  GetPlayerTokenizer(Data.SelectedPlayers[index - 1]);
        }

        [TokenArrayElements(@"selected")]
        public IEnumerable<string> GetSelectedPlayerArrayElements()
        {
            if (Data == null)
                yield break;

            // Yields one name per selected player, selected1 to selectedN, which are the names
            // SelectedPlayerArray accepts.
            for (int i = 1; i <= Data.SelectedPlayers.Count; i++)
            {
                yield return $"{@"selected"}{i:0}";
            }
        }

        /// <summary>
        /// Subclasses supply the sport-specific tokenizer used for each selected player.
        /// </summary>
        protected abstract BasePlayerTokenizer GetPlayerTokenizer(IPlayer player);
    }
}
