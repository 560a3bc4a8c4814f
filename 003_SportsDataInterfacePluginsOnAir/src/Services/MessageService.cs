/*
 * Passes popup requests (a URL plus a callback that receives a Token) to subscribers of
 * ShowPopupRequested. The event starts with a no-op handler, so raising it with no subscribers
 * never throws.
 */
using System;
using SportsDataInterface.Plugins.OnAir.Domain;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    public class MessageService : IMessageService
    {
        public event Action<string, Action<Token>> ShowPopupRequested = (uri, action) => { };

        public void RequestShowPopup(string url, Action<Token> callback)
        {
            ShowPopupRequested(url, callback);
        }
    }
}
