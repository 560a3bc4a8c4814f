/*
 * Turns raw play-by-play events, runners and league data into the flags, counts and categories
 * used to build baseball statistics. The event checks build on each other: pitch validity and
 * at-bat completion both rely on the status test in IsValidAtBat. Most classifiers switch on the
 * event's OutcomeId code and differ only in which codes they accept. The last two methods give
 * leagues and divisions a fixed sort position, trying the id first, then the name, then the alias.
 */
using System;
using System.Linq;
using ApiW = ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;
using DomainMlb = SportsDataInterface.Domain.Sports.Baseball.Entities;

namespace SportsDataInterface.Plugins.RenlavanMlb.Infrastructure;

internal static class Helpers
{
    /// <summary>
    /// Only the statuses "official" and "upheld" count. A null event gives false because the
    /// null-conditional makes the pattern test fail.
    /// </summary>
    public static bool IsValidAtBat(ApiW.Event atBatEvent) => atBatEvent?.Status is "official" or "upheld";

    /// <summary>
    /// Flags is checked for null first, and IsAbOver must be exactly true, so a null flag value
    /// counts as not over.
    /// </summary>
    public static bool IsCompletedAtBat(ApiW.Event atBatEvent) => atBatEvent?.Flags != null && IsValidAtBat(atBatEvent) && atBatEvent.Flags.IsAbOver == true;

    /// <summary>
    /// A pitch counts only if its type is "pitch", its outcome is not one of the excluded codes,
    /// and its status passes IsValidAtBat.
    /// </summary>
    public static bool IsValidPitch(ApiW.Event atBatEvent)
    {
        return atBatEvent != null
            && atBatEvent.Type == "pitch"
            && atBatEvent.OutcomeId is not ("aIBB" or "bAB" or "bABP" or "bABC" or "bABS" or "aBK" or "kAK" or "kAKP" or "kAKB")
            && IsValidAtBat(atBatEvent);
    }

    /// <summary>
    /// Counts the runs credited to the batter as the runners in the event that reached base 4 with
    /// an outcome in the same three-code set that RunScored accepts when isRbi is true.
    /// </summary>
    public static int GetAtBatRbi(ApiW.Event atBatEvent)
    {
        if (atBatEvent?.Runners == null)
        {
            return 0;
        }

        // For example, two runners ending on base 4 with "ERN" and "URN" plus one ending on base 3
        // give 2. Without runner data the method returns 0.
        return atBatEvent.Runners.Where(x => x.EndingBase == 4 && x.OutcomeId is "ERN" or "ERNu" or "URN").Count();
    }

    /// <summary>
    /// Maps an outcome code to a domain at-bat category, and any unmatched code or null event gives
    /// Unknown. Hit location is resolved before the outcome switch because the in-play outs need it
    /// to tell foul outs apart.
    /// </summary>
    public static DomainMlb.AtBatType GetAtBatType(ApiW.Event atBatEvent)
    {
        if (atBatEvent != null)
        {
            var isFoul = false;
            // Locations "31" to "35" mark the ball as foul, and this affects only the four in-play
            // out codes below.
            switch (atBatEvent.HitLocation)
            {
                case "31":
                case "32":
                case "33":
                case "34":
                case "35":
                    isFoul = true;
                    break;
            }

            switch (atBatEvent.OutcomeId)
            {
                case "aS":
                case "aSAD2":
                case "aSAD3":
                case "aSAD4":
                case "oST2":
                case "oST3":
                case "oST4":
                    return DomainMlb.AtBatType.Single;
                case "aD":
                case "aDAD3":
                case "aDAD4":
                case "oDT3":
                case "oDT4":
                    return DomainMlb.AtBatType.Double;
                case "aT":
                case "aTAD4":
                case "oTT4":
                    return DomainMlb.AtBatType.Triple;
                case "aHR":
                    return DomainMlb.AtBatType.HomeRun;
                case "aFCAD2":
                case "aFCAD3":
                case "aFCAD4":
                case "oFC":
                case "oFCT2":
                case "oFCT3":
                case "oFCT4":
                    return DomainMlb.AtBatType.FieldersChoice;
                case "aHBP":
                    return DomainMlb.AtBatType.HitByPitch;
                case "aIBB":
                case "bIB":
                    return DomainMlb.AtBatType.IntentionalWalk;
                case "bAB":
                case "bB":
                case "bDB":
                case "bPO":
                case "bABP":
                case "bABC":
                case "bABS":
                    return DomainMlb.AtBatType.Walk;
                case "aKLAD1":
                case "aKLAD2":
                case "aKLAD3":
                case "aKLAD4":
                case "aKSAD1":
                case "aKSAD2":
                case "aKSAD3":
                case "aKSAD4":
                case "kKL":
                case "kKS":
                case "oKLT1":
                case "oKLT2":
                case "oKLT3":
                case "oKLT4":
                case "oKST1":
                case "oKST2":
                case "oKST3":
                case "oKST4":
                case "kFT":
                case "kAKP":
                case "kAKB":
                    return DomainMlb.AtBatType.Strikeout;
                case "aROE":
                case "aROEAD2":
                case "aROEAD3":
                case "aROEAD4":
                case "oROET2":
                case "oROET3":
                case "oROET4":
                    return DomainMlb.AtBatType.ReachedOnError;
                case "aCI":
                    return DomainMlb.AtBatType.ReachedOnInterference;
                case "aSBAD1":
                case "aSBAD2":
                case "aSBAD3":
                case "aSBAD4":
                case "oSB":
                case "oSBT2":
                case "oSBT3":
                case "oSBT4":
                    return DomainMlb.AtBatType.SacBunt;
                case "aSFAD1":
                case "aSFAD2":
                case "aSFAD3":
                case "aSFAD4":
                case "oSF":
                case "oSFT2":
                case "oSFT3":
                case "oSFT4":
                    return DomainMlb.AtBatType.SacFly;
                // The code "kF" becomes Strikeout when the bunt flag is set and Foulout otherwise.
                // Flags is read with a null-forgiving operator, so events with this code must
                // carry Flags.
                case "kF":
                    return atBatEvent.Flags!.IsBunt == true ? DomainMlb.AtBatType.Strikeout : DomainMlb.AtBatType.Foulout;
                // Each in-play out passes its plain, double-play and triple-play variants to the
                // local helper, which picks one from the foul location and the flags.
                case "oFO":
                    return InPlayOutType(DomainMlb.AtBatType.Flyout, DomainMlb.AtBatType.FIDP, DomainMlb.AtBatType.FITP, atBatEvent, isFoul);
                case "oLO":
                    return InPlayOutType(DomainMlb.AtBatType.Lineout, DomainMlb.AtBatType.LIDP, DomainMlb.AtBatType.LITP, atBatEvent, isFoul);
                case "oPO":
                    return InPlayOutType(DomainMlb.AtBatType.Popout, DomainMlb.AtBatType.PIDP, DomainMlb.AtBatType.PITP, atBatEvent, isFoul);
                case "oGO":
                    return InPlayOutType(DomainMlb.AtBatType.Groundout, DomainMlb.AtBatType.GIDP, DomainMlb.AtBatType.GITP, atBatEvent, isFoul);
            }
        }

        // This is reached for a null event and for every outcome code not listed above.
        return DomainMlb.AtBatType.Unknown;


        // The order of checks decides the result. Foul comes first, then double play, then triple
        // play. For example, "oGO" at location "32" with IsDoublePlay set returns Foulout rather
        // than GIDP, because the foul check wins. Flags must be non-null unless the ball is foul.
        static DomainMlb.AtBatType InPlayOutType(DomainMlb.AtBatType type, DomainMlb.AtBatType dp, DomainMlb.AtBatType tp, ApiW.Event atBatEvent, bool isFoul)
        {
            if (isFoul) return DomainMlb.AtBatType.Foulout;
            if (atBatEvent.Flags!.IsDoublePlay == true) return dp;
            if (atBatEvent.Flags!.IsTriplePlay == true) return tp;
            return type;
        }
    }

    /// <summary>
    /// A runner starting on base 2 or 3 makes this true. Missing runner data, an empty list, or
    /// runners only on base 1 give false.
    /// </summary>
    public static bool HasRunnersInScoringPosition(ApiW.Event atBatEvent)
    {
        if (atBatEvent?.Runners != null)
        {
            return atBatEvent.Runners.Any(x => x.StartingBase == 2 || x.StartingBase == 3);
        }

        return false;
    }

    /// <summary>
    /// Official At-Bats include Hits + Outs
    /// </summary>
    public static bool IsOfficialAtBat(ApiW.Event atBatEvent)
    {
        if (atBatEvent != null)
        {
            // The listed codes are excluded from the at-bat count. Any other code counts as
            // official, including codes not known here and a null OutcomeId.
            switch (atBatEvent.OutcomeId)
            {
                case "aBK":
                case "aCI":
                case "aHBP":
                case "aIBB":
                case "aSBAD1":
                case "aSBAD2":
                case "aSBAD3":
                case "aSBAD4":
                case "aSFAD1":
                case "aSFAD2":
                case "aSFAD3":
                case "aSFAD4":
                case "bAB":
                case "bABP":
                case "bABC":
                case "bABS":
                case "bB":
                case "bDB":
                case "bIB":
                case "bPO":
                case "oBI":
                case "oOBB":
                case "oOP":
                case "oSB":
                case "oSBT2":
                case "oSBT3":
                case "oSBT4":
                case "oSF":
                case "oSFT2":
                case "oSFT3":
                case "oSFT4":
                    return false;
                default:
                    return true;
            }
        }

        // A null event is never an official at-bat.
        return false;
    }
    /// <summary>
    /// Classifies outcome codes into strike and non-strike lists. Only a null event or null
    /// OutcomeId skips both lists and returns false silently.
    /// </summary>
    public static bool IsStrike(ApiW.Event atBatEvent)
    {
        if (atBatEvent?.OutcomeId != null)
        {
            switch (atBatEvent.OutcomeId)
            {
                case "aIBB":
                case "bAB":
                case "bABP":
                case "bABC":
                case "bABS":
                case "bB":
                case "bDB":
                case "bIB":
                case "bPO":
                case "aBK":
                case "aHBP":
                case "oBI":
                    return false;
                case "aD":
                case "aCI":
                case "aDAD3":
                case "aDAD4":
                case "oDT3":
                case "oDT4":
                case "aFCAD2":
                case "aFCAD3":
                case "aFCAD4":
                case "oFC":
                case "oFCT2":
                case "oFCT3":
                case "oFCT4":
                case "aHR":
                case "aKLAD1":
                case "aKLAD2":
                case "aKLAD3":
                case "aKLAD4":
                case "aKSAD1":
                case "aKSAD2":
                case "aKSAD3":
                case "aKSAD4":
                case "kKL":
                case "kKS":
                case "kAK":
                case "kAKP":
                case "kAKB":
                case "oKLT1":
                case "oKLT2":
                case "oKLT3":
                case "oKLT4":
                case "oKST1":
                case "oKST2":
                case "oKST3":
                case "oKST4":
                case "kFT":
                case "aROE":
                case "aROEAD2":
                case "aROEAD3":
                case "aROEAD4":
                case "oROET2":
                case "oROET3":
                case "oROET4":
                case "aS":
                case "aSAD2":
                case "aSAD3":
                case "aSAD4":
                case "oST2":
                case "oST3":
                case "oST4":
                case "aSBAD1":
                case "aSBAD2":
                case "aSBAD3":
                case "aSBAD4":
                case "oSB":
                case "oSBT2":
                case "oSBT3":
                case "oSBT4":
                case "aSFAD1":
                case "aSFAD2":
                case "aSFAD3":
                case "aSFAD4":
                case "oSF":
                case "oSFT2":
                case "oSFT3":
                case "oSFT4":
                case "aT":
                case "aTAD4":
                case "oTT4":
                case "kF":
                case "oFO":
                case "oGO":
                case "oLO":
                case "oOBB":
                case "oOP":
                case "oPO":
                    return true;
            }

            // A non-null code found in neither list is written to the console and then treated as
            // not a strike.
            Console.WriteLine($"Unknown outcome id: {atBatEvent.OutcomeId}");
        }

        return false;
    }
    /// <summary>
    /// Returns true only for the listed swinging codes. A null event or any other code gives false.
    /// </summary>
    public static bool IsStrikeSwinging(ApiW.Event atBatEvent)
    {
        if (atBatEvent != null)
        {
            switch (atBatEvent.OutcomeId)
            {
                case "aKSAD1":
                case "aKSAD2":
                case "aKSAD3":
                case "aKSAD4":
                case "kKS":
                case "oKST1":
                case "oKST2":
                case "oKST3":
                case "oKST4":
                case "kFT":
                    return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Returns true only for the listed looking codes. This list does not overlap the swinging
    /// list, so an event can never satisfy both methods.
    /// </summary>
    public static bool IsStrikeLooking(ApiW.Event atBatEvent)
    {
        if (atBatEvent != null)
        {
            switch (atBatEvent.OutcomeId)
            {
                case "aKLAD1":
                case "aKLAD2":
                case "aKLAD3":
                case "aKLAD4":
                case "kKL":
                case "oKLT1":
                case "oKLT2":
                case "oKLT3":
                case "oKLT4":
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// This method and the three that follow read OutcomeId without a null check on the event, so
    /// callers must pass a non-null event. Each accepts only the codes listed for its base.
    /// </summary>
    public static bool IsOutAtFirst(ApiW.Event atBatEvent)
    {
        return atBatEvent.OutcomeId switch
        {
            "oKLT1" or "oKST1" => true,
            _ => false,
        };
    }
    public static bool IsOutAtSecond(ApiW.Event atBatEvent)
    {
        return atBatEvent.OutcomeId switch
        {
            "oST2" or "oFCT2" or "oROET2" or "oSBT2" or "oSFT2" or "oKLT2" or "oKST2" => true,
            _ => false,
        };
    }
    public static bool IsOutAtThird(ApiW.Event atBatEvent)
    {
        return atBatEvent.OutcomeId switch
        {
            "oST3" or "oDT3" or "oFCT3" or "oROET3" or "oSBT3" or "oSFT3" or "oKLT3" or "oKST3" => true,
            _ => false,
        };
    }
    public static bool IsOutAtHome(ApiW.Event atBatEvent)
    {
        return atBatEvent.OutcomeId switch
        {
            "oST4" or "oDT4" or "oTT4" or "oFCT4" or "oROET4" or "oSBT4" or "oSFT4" or "oKLT4" or "oKST4" => true,
            _ => false,
        };
    }

    /// <summary>
    /// Counts a run for all six scoring codes, whatever the RBI context.
    /// </summary>
    public static bool RunScored(ApiW.Runner runner) => runner.OutcomeId switch
    {
        "ERN" or "eRN" or "ERNu" or "eRNu" or "URN" or "uRN" => true,
        _ => false,
    };

    /// <summary>
    /// When isRbi is true, only "ERN", "ERNu" and "URN" count, and their lower-case-initial
    /// variants give false. When isRbi is false, all six codes count, just as in the
    /// single-argument overload.
    /// </summary>
    public static bool RunScored(ApiW.Runner runner, bool isRbi) => runner.OutcomeId switch
    {
        "ERN" or "ERNu" or "URN" => true,
        "eRN" or "eRNu" or "uRN" => !isRbi,
        _ => false,
    };

    /// <summary>
    /// Gives the American League order 0 and the National League order 1. It tries the id, then the
    /// name, then the alias, each trimmed and lower-cased by FormatText, and an unrecognised or
    /// null league also gets 0.
    /// </summary>
    public static int GetConferenceOrder(ApiW.League? conference)
    {
        // The name and alias are consulted only when the id does not match. For example, an
        // unknown id with the name " National League " still gives 1 after formatting.
        return FormatText(conference?.Id) switch
        {
            "2ea6efe7-2e21-4f29-80a2-0a24ad1f5f85" => 0, // American League
            "fbe91704-36df-4e7c-864a-06d236425999" => 1, // National League
            _ => FormatText(conference?.Name) switch
            {
                "american league" => 0,
                "national league" => 1,
                _ => FormatText(conference?.Alias) switch
                {
                    "al" => 0,
                    "nl" => 1,
                    _ => 0,
                },
            },
        };
    }

    /// <summary>
    /// Gives east 0, central 1 and west 2. The same values apply in both leagues, so the league
    /// order must be combined with this one to get a full sort key.
    /// </summary>
    public static int GetDivisionOrder(ApiW.Division? division)
    {
        // As with conferences, the lookup falls back from id to name to alias, and anything
        // unrecognised becomes 0, the same as east.
        return FormatText(division?.Id) switch
        {
            "e354a39b-2632-4b35-9581-7c8edd758a75" or "1d74e8e9-7faf-4cdb-b613-3944fa5aa739" => 0, // al-e, nl-e
            "95e2d773-d899-4751-b61a-b9463e5aa874" or "255fadc6-367e-4238-8ece-d0cddabf7d72" => 1, // al-c, nl-c
            "dd76b332-7cfa-45f0-bed0-a6944d924a61" or "59d3a9b1-30a8-4a6a-b4e6-0fe63257d01b" => 2, // al-w, nl-w
            _ => FormatText(division?.Name) switch
            {
                "east" => 0,
                "central" => 1,
                "west" => 2,
                _ => FormatText(division?.Alias) switch
                {
                    "e" => 0,
                    "c" => 1,
                    "w" => 2,
                    _ => 0,
                },
            },
        };
    }

    /// <summary>
    /// Turns null into an empty string before trimming and lower-casing, so the switch lookups
    /// above never see null and ignore case and surrounding spaces.
    /// </summary>
    private static string FormatText(string property) => (property ?? string.Empty).Trim().ToLower();
}
