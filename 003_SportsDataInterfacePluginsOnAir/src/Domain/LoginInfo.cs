using System;

namespace SportsDataInterface.Plugins.OnAir.Domain
{
    /// <summary>
    /// One saved OnAir sign-in: its tokens, when the id token expires, and whether it is the login in use.
    /// </summary>
    public class LoginInfo
    {
        public string LoginName { get; set; }
        public string IdToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool IsActive { get; set; }
    }
}
