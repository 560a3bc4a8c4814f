/*
 * Exposes the login records kept by the shared settings manager. HasLogin is true when any login
 * is stored. The current login is the first one marked active, or null if none is. Updates go
 * straight to the settings manager.
 */
using SportsDataInterface.Plugins.OnAir.Domain;
using SportsDataInterface.Plugins.OnAir.Domain.Configuration;
using System.Linq;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    public class TokenService : ITokenService
    {
        private OnAirSettingsManager _settingsManager;
        
        public TokenService(OnAirSettingsManager settingsManager)
        {
            _settingsManager = settingsManager;
        }
        
        public bool HasLogin => _settingsManager.LoginInfos.Any();

        public LoginInfo GetCurrentLogin()
        {
            return _settingsManager.LoginInfos.FirstOrDefault(x => x.IsActive);
        }

        public void UpdateLogin(LoginInfo currentLoginInfo)
        {
            _settingsManager.UpdateLogin(currentLoginInfo);
        }
    }
}
