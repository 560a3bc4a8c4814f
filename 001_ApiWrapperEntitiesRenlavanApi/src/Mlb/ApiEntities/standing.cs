/*
 * A standings row: TeamCommon's identity fields plus a nullable LastModified timestamp.
 */
using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Standing : TeamCommon
    {
        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }
    }
}
