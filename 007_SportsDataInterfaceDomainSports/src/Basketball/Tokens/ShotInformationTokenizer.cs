using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Domain.Sports.Basketball.Extensions;
using SportsDataInterface.Domain.Sports.Basketball.Services;
using SportsDataInterface.Domain.Sports.Common.Entities.Interfaces;
using SportsDataInterface.Domain.Sports.Common.Extensions;
using SportsDataInterface.Domain.Tokens;
using TVGraphics.Tokens;

namespace SportsDataInterface.Domain.Sports.Basketball.Tokens
{
    /// <summary>
    /// The tokenizer of the shot information
    /// </summary>
    public class ShotInformationTokenizer : BaseTokenizer
    {
        /// <summary>
        /// The tokenized shot information
        /// </summary>
        /// <value></value>
        public ShotInformation ShotInformation { get; }

        /// <summary>
        /// Constructs the tokenizer for shot information coordinates
        /// </summary>
        /// <param name="shotInformation">The shot information to tokenize</param>
        public ShotInformationTokenizer(ShotInformation shotInformation)
        {
            // Every token reads this shot directly, so a null shot makes each property throw when
            // it is read.
            ShotInformation = shotInformation;
        }

        /// <summary>
        /// The type of shot (2-point fg, 3-point fg, freethrow)
        /// </summary>
        /// <value></value>
        [TokenValue("type")]
        public string Type => ShotInformation.Type;

        /// <summary>
        /// The shot coordinate (inside arc 0-1 of court)
        /// </summary>
        /// <value></value>
        [TokenValue("courtx")]
        public double CourtX => ShotInformation.X;

        /// <summary>
        /// The shot coordinate (inside arc 0-1 of court)
        /// </summary>
        /// <value></value>
        [TokenValue("courty")]
        public double CourtY => ShotInformation.Y;

        /// <summary>
        /// The normalized half-court coordinate (inside arc 0-1 of court)
        /// </summary>
        /// <value></value>
        [TokenValue("halfcourtx")]
        public double HalfCourtX => Normalize(ShotInformation.X, true);

        /// <summary>
        /// The normalized half-court coordinate (inside arc 0-1 of court)
        /// </summary>
        /// <value></value>
        [TokenValue("halfcourty")]
        public double HalfCourtY => Normalize(ShotInformation.Y, true);

        /// <summary>
        /// The normalized full-court coordinate (full court with attacking basket on left)
        /// </summary>
        /// <value></value>
        [TokenValue("fullcourtx")]
        public double FullCourtX => Normalize(ShotInformation.X, false);

        /// <summary>
        /// The normalized full-court coordinate (full court with attacking basket on left)
        /// </summary>
        /// <value></value>
        [TokenValue("fullcourty")]
        public double FullCourtY => Normalize(ShotInformation.Y, false);

        /// <summary>
        /// 
        /// </summary>
        /// <returns>The distance of the shot</returns>
        [TokenValue("distance")]
        public double? Distance => ShotInformation.Distance;

        /// <summary>
        /// The result of the shot (miss, make)
        /// </summary>
        /// <value></value>
        [TokenValue("result")]
        public string Result => ShotInformation.Success ? "make" : "miss";

        /// <summary>
        /// The player who made the shot
        /// </summary>
        /// <value></value>
        [TokenValue("player")]
        public string PlayerName
            => (((IPlayer)ShotInformation.AttributionPlayer).GetProperty("FirstName") + " " +
                ((IPlayer)ShotInformation.AttributionPlayer).GetProperty("LastName"))
            .Trim();

        /// <summary>
        /// The team of the shooter
        /// </summary>
        /// <value></value>
        [TokenValue("team")]
        public string TeamName
            => (((ITeam)ShotInformation.AttributionTeam).GetProperty("Hometown") + " " +
                ((ITeam)ShotInformation.AttributionTeam).GetProperty("Nickname"))
            .Trim();

        /// <summary>
        /// The period in which the shot occurred
        /// </summary>
        /// <value></value>
        [TokenValue("period")]
        public int Period => ShotInformation.Period;

        /// <summary>
        /// Indicates whether the shot occurred in overtime
        /// </summary>
        /// <value></value>
        [TokenValue("inovertime")]
        public string InOvertime => ShotInformation.InOvertime ? "1" : "0";

        /// <summary>
        /// The attacking basket of the shot in the half (left/right);
        /// the side of the full-court in which the team attacks
        /// at the start of the game
        /// </summary>
        /// <value></value>
        [TokenValue("basketside")]
        public string BasketSide => ShotInformation.BasketSide;
        
        /// <summary>
        /// Indicates the team shooting is the away team
        /// </summary>
        /// <value></value>
        [TokenValue("isaway")]
        public string IsAway => ShotInformation.IsAway ? "1" : "0";

        /// <summary>
        /// Indicates the team shooting is the home team
        /// </summary>
        /// <value></value>
        [TokenValue("ishome")]
        public string IsHome => !ShotInformation.IsAway ? "1" : "0";

        /// <summary>
        /// The normalized shot coordinate based on whether it's half or full court (with the attacking basket on left)
        /// </summary>
        /// <param name="value">The shot coordinate</param>
        /// <param name="isHalf">True if it's half court</param>
        /// <returns>The normalized shot coordinate based on whether it's half or full court (with the attacking basket on left)</returns>
        private double Normalize(double value, bool isHalf)
        {
            // A shot is flipped when the shooting team attacks the side that full-court output
            // must not show. Those are an away team on the right basket or a home team on the left
            // basket. After this step every full-court shot is drawn toward one side. For example,
            // an away shot at the right basket with X 0.8 becomes 0.2.
            var flip = (ShotInformation.IsAway && ShotInformation.BasketSide == "right") || (!ShotInformation.IsAway && ShotInformation.BasketSide == "left");
            if (flip) value = 1.0f - value;

            // Half-court output flips home shots a second time and leaves away shots as they are.
            // So a home shot at the left basket with X 0.3 goes to 0.7 for full court and back to
            // 0.3 for half court. A home shot at the right basket with X 0.3 stays 0.3 for full
            // court and becomes 0.7 for half court.
            if (isHalf && !ShotInformation.IsAway) value = 1.0f - value; // flip back

            return value;
        }
    }
}
