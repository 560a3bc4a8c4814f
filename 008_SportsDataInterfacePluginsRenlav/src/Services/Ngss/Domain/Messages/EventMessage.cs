/*
 * A single game event from the stream, bound field by field through JsonProperty. CompareTo orders
 * instances only by MessageId, so sorting a list of events puts them in message order and ignores
 * ActionNumber, OrderNumber, period and clock. ToString builds a one-line log summary. It rewrites
 * an ISO 8601 duration clock as minutes:seconds text and always prints the period, action, order
 * number, message id and event type. It then appends each optional field only when that field is
 * non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages;

/*
 * Emitted when there is a game event. A primary type of message containing play-by-play information 
 * and includes both production and non-production (editorial) events. You must watch subTypes to 
 * determine the editorial (addteamfoul, teamfouladded, editornote, editorstats) and production events. 
 * Note that this type will blend in messageType “actions” when games are replayed. This consolidated 
 * format will be the recommend strategy to design your application. Also note that changes that may 
 * have occurred in the start-of-period lineups, will be emitted as “editornote”.
 */
public class EventMessage : BaseMessage, IComparable<EventMessage>
{
    [JsonProperty("gameId")]
    public string GameId { get; set; }
    
    /// <summary>
    /// The only key CompareTo uses for ordering.
    /// </summary>
    [JsonProperty("messageId")]
    public int MessageId { get; set; }
    
    /// <summary>
    /// Nullable. When it is missing, ToString prints nothing after "Action:".
    /// </summary>
    [JsonProperty("actionNumber")]
    public int? ActionNumber { get; set; }
    
    [JsonProperty("orderNumber")]
    public int OrderNumber { get; set; }
    
    [JsonProperty("clock")]
    public string Clock { get; set; }
    
    [JsonProperty("shotClock")]
    public string ShotClock { get; set; }
    
    [JsonProperty("timeActual")]
    public string TimeActual { get; set; }
    
    [JsonProperty("period")]
    public int Period { get; set; }
    
    [JsonProperty("periodType")]
    public string PeriodType { get; set; }
    
    [JsonProperty("eventType")]
    public string EventType { get; set; }
    
    [JsonProperty("subType")]
    public string SubType { get; set; }
    
    [JsonProperty("descriptor")]
    public string Descriptor { get; set; }
    
    [JsonProperty("qualifiers")]
    public List<string> Qualifiers { get; set; }
    
    [JsonProperty("success")]
    public int Success { get; set; }
    
    [JsonProperty("flagged")]
    public int Flagged { get; set; }
    
    [JsonProperty("system")]
    public int System { get; set; }
    
    [JsonProperty("value")]
    public string Value { get; set; }
    
    [JsonProperty("previousAction")]
    public int? PreviousAction { get; set; }
    
    [JsonProperty("teamId")]
    public int? TeamId { get; set; }
    
    [JsonProperty("personId")]
    public int? PersonId { get; set; }
    
    [JsonProperty("x")]
    public float? X { get; set; }
    
    [JsonProperty("y")]
    public float? Y { get; set; }
    
    [JsonProperty("possession")]
    public int Possession { get; set; }
    
    [JsonProperty("area")]
    public string Area { get; set; }
    
    [JsonProperty("areaDetail")]
    public string AreaDetail { get; set; }
    
    [JsonProperty("side")]
    public string Side { get; set; }
    
    [JsonProperty("shotDistance")]
    public float? ShotDistance { get; set; }
    
    [JsonProperty("scoreHome")]
    public int ScoreHome { get; set; }
    
    [JsonProperty("scoreAway")]
    public int ScoreAway { get; set; }
    
    /// <summary>
    /// Edited, Inserted and Deleted are kept as raw strings and appear in ToString only when they
    /// are non-null.
    /// </summary>
    [JsonProperty("edited")]
    public string Edited { get; set; }
    
    [JsonProperty("inserted")]
    public string Inserted { get; set; }
    
    [JsonProperty("deleted")]
    public string Deleted { get; set; }
    
    [JsonProperty("source")]
    public string Source { get; set; }
    
    [JsonProperty("device")]
    public string Device { get; set; }
    
    [JsonProperty("officialId")]
    public int? OfficialId { get; set; }
    
    [JsonProperty("statisticianId")]
    public int? StatisticianId { get; set; }
    
    [JsonProperty("instance")]
    public string Instance { get; set; }

    /// <summary>
    /// Compares only MessageId. For example, an event with id 7 sorts before one with id 12
    /// whatever their periods or clocks.
    /// </summary>
    public int CompareTo(EventMessage other)
    {
        return MessageId.CompareTo(other.MessageId);
    }
    
    public override string ToString()
    {
        // Stays empty when Clock is null, so the summary then shows "Clock: " with nothing after
        // it.
        string clock = "";
        if (Clock is not null)
        {
            clock = Clock.ToString();
            // Trace: "PT11M45.00S" becomes "11M45.00S", then "11:45.00S" after the M swap, then
            // "11:45.00" once S is dropped. A clock with no minutes part, such as "PT45.00S", ends
            // as "45.00" with no colon.
            clock = clock.Replace("PT", "");
            clock = clock.Replace("M", ":");
            clock = clock.Replace("S", "");
        }
        // Only present fields are listed, which keeps the log lines for sparse events short.
        var additionalFields = new List<string>();
        if (SubType is not null) additionalFields.Add("SubType: " + SubType);
        if (Descriptor is not null) additionalFields.Add("Descriptor: " + Descriptor);
        // The nullable ints are tested against null, so a value of 0 is still printed.
        if (PreviousAction is not null) additionalFields.Add($"PreviousAction: {PreviousAction}");
        if (TeamId is not null) additionalFields.Add($"TeamId: {TeamId}");
        if (PersonId is not null) additionalFields.Add($"PersonId: {PersonId}");
        if (Deleted is not null) additionalFields.Add("Deleted: " + Deleted);
        if (Inserted is not null) additionalFields.Add("Inserted: " + Inserted);
        if (Edited is not null) additionalFields.Add("Edited: " + Edited);
        // The fixed part is printed for every event, even when some of its values are empty.
        var result = $"Period: {Period} - {PeriodType}, Clock: {clock}, Action: {ActionNumber}, OrderNumber: {OrderNumber}, MsgId: {MessageId}, EventType: {EventType}";
        // Without this check, an event with no optional fields would end in a stray ", ".
        if (additionalFields.Any())
            result += ", " + string.Join(", ", additionalFields);
        return result;
    }
}
