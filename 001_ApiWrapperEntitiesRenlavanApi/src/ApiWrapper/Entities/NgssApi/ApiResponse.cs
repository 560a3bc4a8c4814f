/*
 * Generic JSON envelope for responses. The meta block carries status, version and count/limit
 * numbers, data holds a payload of any type T, and error holds a type and a description.
 * ApiException takes the same two strings, so an error can be thrown with its type kept apart from
 * its message.
 */
using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.NgssApi
{
    public class ApiResponse<T>
    {
        [JsonProperty("meta")]
        public MetaData Meta { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }

        [JsonProperty("error")]
        public NgssError Error { get; set; }
    }

    public class MetaData
    {
        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("request")]
        public string Request { get; set; }

        /// <summary>
        /// Time is a non-nullable DateTime, so a missing "time" key leaves it at DateTime.MinValue
        /// rather than null. Count and Limit likewise stay at 0 when they are absent.
        /// </summary>
        [JsonProperty("time")]
        public DateTime Time { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("limit")]
        public int Limit { get; set; }
    }

    public class NgssError
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }

    public class ApiException : Exception
    {
        public string ErrorType { get; private set; }

        public ApiException(string type, string message) : base(message)
        {
            ErrorType = type;
        }
    }
}
