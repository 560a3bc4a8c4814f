using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.PlayByPlayActions
{
    /// <summary>
    /// Class representing timestamp attributes of a play by play event.
    /// This class will represent every phase and state of a play by play event amongst teams and players.
    /// </summary>
    public class PlayByPlayAction : IComparable<PlayByPlayAction>
    {
        // NOTE: Private members.
        private EventMessage _last = null;

        private int _messageId = -1;
        private int _orderNumber = -1;

        private bool _isDeleted = false;

        private string _clock = string.Empty;
        private double _clockValue = 0.0;

        private string _eventType = string.Empty;
        private string _subType = string.Empty;
        private string _descriptor = string.Empty;
        private List<string> _qualifiers;

        private int _period = 0;
        private bool _isOvertime = false;

        private int? _teamId = null;
        private int? _personId = null;

        private int _awayScore = 0;
        private int _homeScore = 0;

        private ShotInformation _shotInformation = null;

        /// <summary>
        /// List of event messages that map to a top level action.
        /// </summary>
        public List<EventMessage> EventMessages { get; } = new List<EventMessage>();

        /// <summary>
        /// An auto sorting, auto incrementing order number for play-by-play visualizations.
        /// </summary>
        public int ActionNumber { get; set; }

        /// <summary>
        /// Flag indicating if the action has been deleted.
        /// </summary>
        public bool IsDeleted => _isDeleted;

        /// <summary>
        /// Numerical ordering of play-by-play events in a game.
        /// </summary>
        public int OrderNumber => _orderNumber;

        /// <summary>
        /// Numerical ID of the event message.
        /// </summary>
        public int MessageId => _messageId;

        /// <summary>
        /// String representation of clock timestamp at when event occured.
        /// </summary>
        public string Clock => _clock;

        /// <summary>
        /// Numerical representation of the clock timestamp in seconds.
        /// </summary>
        public double ClockValue => _clockValue;

        /// <summary>
        /// The numerical ID of the player involved in the event (Not involved if null).
        /// </summary>
        public int? PersonId => _personId;

        /// <summary>
        /// The numerical ID of the team involved in the event (Not involved if null).
        /// </summary>
        public int? TeamId => _teamId;

        /// <summary>
        /// An event that isn't team-based and represents the game.
        /// (timeout for example)
        /// </summary>
        public bool IsTeamEvent => TeamId.HasValue && !PersonId.HasValue;

        /// <summary>
        /// An normal event executed by a player on a team.
        /// </summary>
        public bool IsPlayerEvent => TeamId.HasValue && PersonId.HasValue;

        /// <summary>
        /// The type of the event (timeout, substitution, block, steal, assist, rebound, freethrow, 2pt, 3pt, foul, turnover, etc).
        /// </summary>
        public string EventType => _eventType;

        /// <summary>
        /// The sub type of the event (timeout => official, foul => technical, etc).
        /// </summary>
        public string SubType => _subType;

        /// <summary>
        /// Events may have a descriptor providing more information (timoeut => ballout type, rebound => team, foul => flagrant type1).
        /// </summary>
        public string Descriptor => _descriptor;

        /// <summary>
        /// Indicates if the event represents a scorable event.
        /// </summary>
        public bool IsScoringEvent => GetIsScoringEvent();

        /// <summary>
        /// Indicates if the event is considered an attempted shot.
        /// (3pt, 2pt or freethrow)
        /// </summary>
        public bool IsAttemptedShot => GetIsAttemptedShot();

        /// <summary>
        /// Flag that indicates if the action occured in an overtime period.
        /// </summary>
        public bool IsOvertime => _isOvertime;

        /// <summary>
        /// Period of the action.
        /// </summary>
        public int Period => _period;

        /// <summary>
        /// Away team score at time of the event.
        /// </summary>
        public int AwayScore => _awayScore;

        /// <summary>
        /// Home team score at time of event.
        /// </summary>
        public int HomeScore => _homeScore;
        
        /// <summary>
        /// An array of string qualifiers for event (Fastbreak, Technical Foul, etc).
        /// </summary>
        public List<string> Qualifiers => _qualifiers;

        /// <summary>
        /// Contains information about a shot if the event
        /// represents a shot attempt.
        /// </summary>
        public ShotInformation ShotInformation => _shotInformation;

        /// <summary>
        /// Add an event message to the action.
        /// This method will update most timestamp properties of the actions.
        /// </summary>
        /// <param name="message"></param>
        public void AddEventMessage (RenlavanNbaSettingsManager settings, string rosterName, EventMessage message)
        {
            // The message is kept even when it is older than ones already held. After sorting, the
            // last message in EventMessages order drives every property below, whatever order the
            // messages arrived in.
            EventMessages.Add(message);

            // Sort messages
            EventMessages.Sort();

            _last = EventMessages.LastOrDefault();

            if (_last != null)
            {
                // Set propeties based off of last event
                // in the action.
                _isDeleted = _last.Deleted != null;

                _messageId = _last.MessageId;
                _orderNumber = _last.OrderNumber;

                _eventType = _last.EventType;
                _subType = _last.SubType;
                _descriptor = _last.Descriptor;

                _teamId = _last.TeamId;
                _personId = _last.PersonId;

                _period = _last.Period;
                _qualifiers = _last.Qualifiers;
                // The comparison ignores case. Any other PeriodType, including null, leaves
                // IsOvertime false.
                _isOvertime = string.Compare(_last.PeriodType, "overtime", true) == 0 ? true : false;

                _awayScore = _last.ScoreAway;
                _homeScore = _last.ScoreHome;

                // These read _last, so they must run after it is assigned.
                _clock = GetClock();
                _clockValue = GetClockValue();
                // This must follow the _eventType assignment, because GetShotInformation checks
                // GetIsAttemptedShot, which switches on _eventType.
                _shotInformation = GetShotInformation(_last, settings, rosterName);
            }
        }

        #region Private Methods

        /// <summary>
        /// Returns null unless the event is a 2pt, 3pt or freethrow. Qualifiers must be non-null
        /// for shot events.
        /// </summary>
        private ShotInformation GetShotInformation (EventMessage eventMessage, RenlavanNbaSettingsManager settings, string rosterName)
        {
            if (!GetIsAttemptedShot())
                return null;

            string type = "";
            int points = 0;

            switch (eventMessage.EventType)
            {
                case "2pt":
                    type = "2-POINT FG";
                    points = 2;
                    break;
                case "3pt":
                    type = "3-POINT FG";
                    points = 3;
                    break;
                case "freethrow":
                    {
                        type = "FREETHROW";
                        points = GetFreeThrowPoints(eventMessage, settings, rosterName);
                        break;
                    }
                default:
                    type = eventMessage.EventType;
                    break;
            }

            var shotInformation = new ShotInformation()
            {
                ActionArea = eventMessage.Qualifiers.Contains("pointsinthepaint") ? "inthepaint" : null,
                Type = type,
                PointsAwarded = points,
                Descriptor = eventMessage.Descriptor,
                X = (eventMessage.X ?? 100000f) / 100.0,
                Y = (eventMessage.Y ?? 100000f) / 100.0,
                ShotClock = eventMessage.ShotClock,
                Distance = (double?)eventMessage.ShotDistance,
                Success = eventMessage.Success == 1,
                Period = eventMessage.Period,
                InOvertime = IsOvertime,
                BasketSide = eventMessage.Side
            };

            return shotInformation;
        }

        /// <summary>
        /// Returns 1 unless the roster is "nbdl" and the setting is on. Under that rule it returns
        /// 1 in any period after the 4th, or in the 4th with 120 seconds or less left. Otherwise
        /// "1for2" gives 2, "1for3" gives 3, and anything else gives 1. For example, period 3 with
        /// subtype "1for2" gives 2.
        /// </summary>
        private int GetFreeThrowPoints (EventMessage eventMessage, RenlavanNbaSettingsManager settings, string rosterName)
        {
            // nbdl roster uses different rules for 1 and 1 plays.
            if (rosterName != "nbdl" || !settings.EnableNbdlFreeThrowRule)
            {
                return 1;
            }

            int period = eventMessage.Period;
            // This reads the clock from _last, not from eventMessage. From AddEventMessage they
            // are the same message.
            double clockValue = GetClockValue();

            // Checking if last 2 minutes of the 4th or in possible OT
            if (period > 4 || (period == 4 && clockValue <= 120.0))
            {
                return 1;
            }

            switch (eventMessage.SubType)
            {
                case "1for2":
                    return 2;
                case "1for3":
                    return 3;
            }

            return 1;
        }

        /// <summary>
        /// Implementation of IComparable, that sorts each action by numerical order number and message id.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(PlayByPlayAction other)
        {
            // Actions are ordered by OrderNumber, with MessageId breaking ties. A null other
            // throws.
            if (OrderNumber == other.OrderNumber)
            {
                return MessageId.CompareTo(other.MessageId);
            }

            return OrderNumber.CompareTo(other.OrderNumber);
        }

        private bool GetIsAttemptedShot()
        {
            switch (_eventType)
            {
                case "2pt":
                case "3pt":
                case "freethrow":
                    {
                        return true;
                    }
            }

            return false;
        }

        private bool GetIsScoringEvent()
        {
            // Only valid after AddEventMessage has set _last. Success must equal 1 for the shot to
            // count as scored.
            return IsAttemptedShot && _last.Success == 1;
        }

        private double GetClockValue()
        {
            double clockTotalSeconds = 0.0;

            if (_last.Clock != null)
            {
                // Expects "PT", two-digit minutes, "M", seconds with two decimals, then "S". For
                // example, "PT11M42.50S" gives 11 * 60 + 42.5 = 702.5. A null clock or a
                // non-matching clock gives 0.0.
                var regexMatch = Regex.Match(_last.Clock, @"PT(?'min'\d\d)M(?'sec'\d\d\.\d\d)S");

                if (regexMatch.Success)
                {
                    double minutes = Convert.ToDouble(regexMatch.Groups["min"].Value);
                    double seconds = Convert.ToDouble(regexMatch.Groups["sec"].Value, CultureInfo.InvariantCulture);
                    clockTotalSeconds = (minutes * 60.0) + seconds;
                }
            }

            return clockTotalSeconds;
        }

        private string GetClock()
        {
            // Set clock value to a string representation, default to invalid clock time ("--:--")
            string clock = "--:--";

            if (_last.Clock != null)
            {
                var regexMatch = Regex.Match(_last.Clock, @"PT(?'min'\d\d)M(?'sec'\d\d\.\d\d)S");

                if (regexMatch.Success)
                {
                    double minutes = Convert.ToDouble(regexMatch.Groups["min"].Value);
                    double seconds = Convert.ToDouble(regexMatch.Groups["sec"].Value, CultureInfo.InvariantCulture);

                    // Minutes drop a leading zero and seconds show no fraction. For example,
                    // "PT05M07.30S" gives "5:07".
                    clock = string.Format("{0:#0}:{1:00}", minutes, Math.Floor(seconds));
                }
            }

            return clock;
        }

        #endregion
    }
}
