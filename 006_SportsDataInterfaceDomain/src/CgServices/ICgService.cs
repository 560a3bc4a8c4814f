/*
 * Contract for a CG service. Start, Stop and Update control its lifecycle, and it exposes started
 * and active flags. Incoming requests go out through HandleRequest, and the host answers through
 * ProcessResponse. StatusChanged reports state changes.
 */
using SportsDataInterface.Domain.Configuration;
using System;

namespace SportsDataInterface.Domain.CgServices
{
    public interface ICgService
    {
        event EventHandler<CgRequestEventArgs> HandleRequest;

        event EventHandler StatusChanged;

        string Name { get; }

        bool IsStarted { get; }

        bool IsActive { get; }

        ISettingsManager SettingsManager { get; }

        void Start();

        void Stop();

        void Update();

        void ProcessResponse(CgResponse response);
    }
}
