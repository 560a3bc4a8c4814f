/*
 * One team color, given both as a hex string and as an RgbColor object and tagged with a type
 * string.
 */
namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation
{
  public class TeamColor
  {
    [Newtonsoft.Json.JsonProperty("type")]
    public string Type { get; set; }
    [Newtonsoft.Json.JsonProperty("hex_color")]
    public string HexColor { get; set; }
    [Newtonsoft.Json.JsonProperty("rgb_color")]
    public RgbColor RgbColor { get; set; }
  }
}
