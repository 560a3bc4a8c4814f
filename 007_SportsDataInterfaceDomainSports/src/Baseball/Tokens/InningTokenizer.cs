/*
 * Exposes the current inning of a baseball game as text tokens: number, ordinal, state and half.
 * Each value is read from GameData on every access, so a null GameData gives inning 0 for number
 * and ordinal and the base's invalid-path value for state and half.
 */
using System;
using SportsDataInterface.Domain.Sports.Baseball.Entities;
using SportsDataInterface.Domain.Tokens;
using SportsDataInterface.Domain.Utilities;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Baseball.Tokens
{
    public class InningTokenizer : BaseTokenizer
    {
        public InningTokenizer(GameData gameData)
        {
            GameData = gameData;
        }

        public GameData GameData { get; }

        private int InningNumber => GameData?.CurrentInning ?? 0;

        [TokenValue("number")]
        public string Number => InningNumber.ToString();

        [TokenValue("ordinal")]
        public string Ordinal => Formatting.Ordinalize(InningNumber);

        [TokenValue("state")]
        public string State => GameData?.CurrentInningState ?? InvalidPathValue;

        [TokenValue("half")]
        public string Half => GameData?.CurrentInningHalf ?? InvalidPathValue;
    }
}
