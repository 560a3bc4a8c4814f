using System;
using SportsDataInterface.Plugins.OnAir.Domain;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    /// <summary>
    /// Lets view models ask the view to open the sign-in window; the callback gets the token it obtains.
    /// </summary>
    public interface IMessageService
    {
        event Action<string, Action<Token>> ShowPopupRequested;
        void RequestShowPopup(string url, Action<Token> callback);
    }
}
