/*
 * Gives access to the current OnAir login and stores changes to it.
 */
using SportsDataInterface.Plugins.OnAir.Domain;

namespace SportsDataInterface.Plugins.OnAir.Services
{
    public interface ITokenService
    {
        bool HasLogin { get; }
        LoginInfo GetCurrentLogin();
        void UpdateLogin(LoginInfo currentLoginInfo);
    }
}
