/*
 * Wraps the plugin's persisted Settings object for the rest of the plugin. Each property reads
 * straight from Settings.Default and, on a real change, writes the value, saves it at once and
 * raises a property-changed notification named after the property. The constructor first runs a
 * one-time settings upgrade, then builds a fixed in-memory list of NGSS endpoints in display
 * order: two central entries, a primary/backup pair per arena, then a local simulation file. Only
 * the chosen endpoint's id is stored, and NgssEndPoint looks it up in that list on every read.
 * Verbose NGSS logging is the one flag held in memory only.
 */
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Plugins.RenlavanNba.Properties;
using System;
using System.Collections.Generic;
using System.IO;

namespace SportsDataInterface.Plugins.RenlavanNba.Domain.Configuration
{
    /// <summary>
    /// Provides access to plugin properties plus notification of changes.
    /// </summary>
    public class RenlavanNbaSettingsManager : BaseSettingsManager
    {
        /// <summary>
        /// Shared settings instance that every persisted property below reads and writes through;
        /// each change is saved immediately rather than batched.
        /// </summary>
        private Settings _settings;
        /// <summary>
        /// Built fresh on each construction and never loaded from saved settings; it keeps
        /// endpoints in insertion order, which is the order NgssEndPoints yields them.
        /// </summary>
        private List<NgssEndPointConfiguration> _ngssEndPoints = new();
        /// <summary>
        /// Backing field for EnableVerboseNgssLogging; it is never saved, so each new manager
        /// starts with verbose logging off.
        /// </summary>
        private bool _enableVerboseNgssLogging = false;

        public RenlavanNbaSettingsManager()
        {
            _settings = Settings.Default;
            // The upgrade runs only while this saved flag is true; clearing and saving it straight
            // afterwards means later starts skip the upgrade, while leaving it set would repeat
            // the upgrade on every start.
            if (_settings.UpgradeRequired) 
            {
                // Upgrade runs before the flag is cleared, so if it throws, the flag stays set and
                // the upgrade is tried again on the next construction.
                _settings.Upgrade();
                _settings.UpgradeRequired = false;
                _settings.Save();
            }

            // Endpoints are appended in the order called, so the two central entries come first in
            // NgssEndPoints, the arena pairs follow and the simulation file comes last.
            AddNgssEndPoint("dfcf6162-dce5-4ef4-868b-02fac073b706", "Central", "wss://api.ngss.nba.com:10001/ws");
            AddNgssEndPoint("f77f6ef0-c361-41c3-ab1a-ad6bebe23bbf", "Central (UAT)", "wss://api-uat.ngss.nba.com:10001/ws");
            AddArenaEndpoints();
            // Replays a recorded feed file (one JSON message a line, each with its "delay").
            AddNgssEndPoint("5f0c7a3e-2d41-4b8e-9c6a-1e7d3b9a4f20", "Simulation", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ngss-simulation.jsonl"));
        }

        /// <summary>
        /// Hard-code the NGSS Arnea endpoints. It would be nice to get these dynamically from a service
        /// or the pipeline, but none is available at present.
        ///
        /// This list can be updated as necessary in software releases or patches.
        /// </summary>
        private void AddArenaEndpoints()
        {
            // Each arena contributes two entries added back to back, primary then backup, so they
            // sit together in the list. Every id must differ from all others, because NgssEndPoint
            // returns the first endpoint whose id equals the saved one and a repeated id would
            // hide the later entry.
            AddNgssEndPoint("9a017780-48db-4ba1-8977-028c6ae881eb", "Arena - ATL (Primary)", "ws://10.110.0.25:9001/ws");
            AddNgssEndPoint("e13c9a38-9a3f-415b-a902-d27d5b54e167", "Arena - ATL (Backup)", "ws://10.110.0.27:9001/ws");

            AddNgssEndPoint("963ecc4c-9c3b-42b6-96d8-5bb2b60f7e69", "Arena - BOS (Primary)", "ws://10.110.8.25:9001/ws");
            AddNgssEndPoint("69042e94-597d-449b-9a19-50798d2936ef", "Arena - BOS (Backup)", "ws://10.110.8.27:9001/ws");

            AddNgssEndPoint("1f52c482-2f79-4c9e-95c3-6a9f2ce79c12", "Arena - BKN (Primary)", "ws://10.110.72.25:9001/ws");
            AddNgssEndPoint("87c2656d-688f-44ab-9b76-712a9da60bf3", "Arena - BKN (Backup)", "ws://10.110.72.27:9001/ws");

            AddNgssEndPoint("9fbfa3da-3645-4ed2-a8f9-89a9471a5dbf", "Arena - CHA (Primary)", "ws://10.110.16.25:9001/ws");
            AddNgssEndPoint("f10bda62-6a41-4861-94c0-486a36e1b8bf", "Arena - CHA (Backup)", "ws://10.110.16.27:9001/ws");

            AddNgssEndPoint("da5253d7-6663-4005-b08c-46cc1a7c2e9a", "Arena - CHI (Primary)", "ws://10.110.24.25:9001/ws");
            AddNgssEndPoint("b876f849-1b2b-42d1-8f53-49429928168d", "Arena - CHI (Backup)", "ws://10.110.24.27:9001/ws");

            AddNgssEndPoint("4b8d8f69-21f2-4a0b-8f47-d1980c28f6c1", "Arena - CLE (Primary)", "ws://10.110.32.25:9001/ws");
            AddNgssEndPoint("79a5d411-2731-4682-a7fd-4a60dc58ef37", "Arena - CLE (Backup)", "ws://10.110.32.27:9001/ws");

            AddNgssEndPoint("c5abce8d-43bb-4910-8b58-60de8ea6c6e7", "Arena - DAL (Primary)", "ws://10.111.0.25:9001/ws");
            AddNgssEndPoint("9ac5b14e-b9dc-4c8e-92dc-602b1e2c9f37", "Arena - DAL (Backup)", "ws://10.111.0.27:9001/ws");

            AddNgssEndPoint("7abcd5ff-3fb4-4544-8646-69c12eebe401", "Arena - DEN (Primary)", "ws://10.111.8.25:9001/ws");
            AddNgssEndPoint("525435fc-2659-49f8-8778-c3ff479a5252", "Arena - DEN (Backup)", "ws://10.111.8.27:9001/ws");

            AddNgssEndPoint("8f53fc96-f58e-455d-97aa-74217f85de78", "Arena - DET (Primary)", "ws://10.110.40.25:9001/ws");
            AddNgssEndPoint("bc6afebb-f203-48ee-84be-d4698b545176", "Arena - DET (Backup)", "ws://10.110.40.27:9001/ws");

            AddNgssEndPoint("bc465d28-3aa4-4095-a65f-ad5b3f2bbe3d", "Arena - GSW (Primary)", "ws://10.111.16.25:9001/ws");
            AddNgssEndPoint("dcb9f3b1-44c9-4c54-b070-a9ee7caefee4", "Arena - GSW (Backup)", "ws://10.111.16.27:9001/ws");

            AddNgssEndPoint("5ba5b8f9-528b-4df7-a05f-910a4cb39c10", "Arena - HOU (Primary)", "ws://10.111.24.25:9001/ws");
            AddNgssEndPoint("025b61c1-8651-4949-9a32-62e46bbc7175", "Arena - HOU (Backup)", "ws://10.111.24.27:9001/ws");

            AddNgssEndPoint("5c58e413-ec9d-49c8-a4c6-17ad14a7b74a", "Arena - IND (Primary)", "ws://10.110.48.25:9001/ws");
            AddNgssEndPoint("e44e10c4-dde8-4e34-8cb9-c0f4725e9bb4", "Arena - IND (Backup)", "ws://10.110.48.27:9001/ws");

            // One pair here serves two team codes, which is why its name lists both.
            AddNgssEndPoint("e3a7b88b-26fe-41ed-8494-fbd98edc6f03", "Arena - LAC+LAX (Primary)", "ws://10.111.32.25:9001/ws");
            AddNgssEndPoint("2c33c86c-7643-44bf-8dd2-4b654585e2c8", "Arena - LAC+LAX (Backup)", "ws://10.111.32.27:9001/ws");

            AddNgssEndPoint("b415aaaf-2146-4ee4-8be7-3545a3876f53", "Arena - MEM (Primary)", "ws://10.111.40.25:9001/ws");
            AddNgssEndPoint("fb9e7675-f965-498b-951f-c9ee39cec424", "Arena - MEM (Backup)", "ws://10.111.40.27:9001/ws");

            AddNgssEndPoint("9ac53516-dfae-4619-8743-4a04d0c4c76b", "Arena - MIA (Primary)", "ws://10.110.56.25:9001/ws");
            AddNgssEndPoint("24994ca8-2b46-46a0-898c-249100e2c688", "Arena - MIA (Backup)", "ws://10.110.56.27:9001/ws");

            AddNgssEndPoint("063b3968-eb2b-469a-a20c-ecb5cc51e21a", "Arena - MIL (Primary)", "ws://10.110.64.25:9001/ws");
            AddNgssEndPoint("2798e3d6-f305-4efc-a900-a7cedf6a49de", "Arena - MIL (Backup)", "ws://10.110.64.27:9001/ws");

            AddNgssEndPoint("4083e73c-6d22-4dfb-be78-2267c17ea0ec", "Arena - MIN (Primary)", "ws://10.111.48.25:9001/ws");
            AddNgssEndPoint("5d30d2e6-3fa5-45a6-a4f9-0fcc8a9491f4", "Arena - MIN (Backup)", "ws://10.111.48.27:9001/ws");

            AddNgssEndPoint("bc8ad7dc-de02-462b-9dea-8d6074341851", "Arena - NOP (Primary)", "ws://10.111.56.25:9001/ws");
            AddNgssEndPoint("1b49a8e6-c2d7-41e1-a5e4-5c10ac959080", "Arena - NOP (Backup)", "ws://10.111.56.27:9001/ws");

            AddNgssEndPoint("a98da59d-cfa9-4bbe-acf9-e91cae83c9e4", "Arena - NYK (Primary)", "ws://10.110.80.25:9001/ws");
            AddNgssEndPoint("e0d6bf77-16ae-4794-b198-d7d57ac94e91", "Arena - NYK (Backup)", "ws://10.110.80.27:9001/ws");

            AddNgssEndPoint("1fffa470-4a86-46f3-b720-a83168538557", "Arena - OKC (Primary)", "ws://10.111.64.25:9001/ws");
            AddNgssEndPoint("444a5919-4f71-4866-8694-0350063e34f8", "Arena - OKC (Backup)", "ws://10.111.64.27:9001/ws");

            AddNgssEndPoint("d497aa43-da4c-44ff-88ce-35d371592de1", "Arena - ORL (Primary)", "ws://10.110.88.25:9001/ws");
            AddNgssEndPoint("20a01983-6bb4-49f5-9989-5630dc57cca0", "Arena - ORL (Backup)", "ws://10.110.88.27:9001/ws");

            AddNgssEndPoint("15181d6f-487f-4d59-8e36-9cd592c0aa91", "Arena - PHI (Primary)", "ws://10.110.96.25:9001/ws");
            AddNgssEndPoint("0f26d1b1-4eb2-4b61-8222-6c88c66f3e0e", "Arena - PHI (Backup)", "ws://10.110.96.27:9001/ws");

            AddNgssEndPoint("9a5d28dd-fef1-468a-8a1a-16bfdfade8ea", "Arena - PHO (Primary)", "ws://10.111.72.25:9001/ws");
            AddNgssEndPoint("629b2614-bbe6-4520-8328-334e14a2d5e2", "Arena - PHO (Backup)", "ws://10.111.72.27:9001/ws");

            AddNgssEndPoint("96bdc299-eddd-46ca-870d-b6c723bd8649", "Arena - POR (Primary)", "ws://10.111.80.25:9001/ws");
            AddNgssEndPoint("dfcb92b5-4353-4113-99e1-5449225cbad2", "Arena - POR (Backup)", "ws://10.111.80.27:9001/ws");

            AddNgssEndPoint("c923fd2b-dd30-44eb-bd04-9d6b634b65eb", "Arena - SAC (Primary)", "ws://10.111.88.25:9001/ws");
            AddNgssEndPoint("aaef15a3-37bf-4a18-a844-7595d62afe37", "Arena - SAC (Backup)", "ws://10.111.88.27:9001/ws");

            AddNgssEndPoint("229043b2-92cc-4568-9aa8-7cbd228d80e6", "Arena - SAS (Primary)", "ws://10.111.96.25:9001/ws");
            AddNgssEndPoint("227f58f8-43c3-414b-9081-4b0e1a21a1ca", "Arena - SAS (Backup)", "ws://10.111.96.27:9001/ws");

            AddNgssEndPoint("cfecfa27-2f02-47ae-92a3-83896b5c4282", "Arena - TOR (Primary)", "ws://10.110.104.25:9001/ws");
            AddNgssEndPoint("29ee02f3-1f51-44b9-af7f-16cf2fb2d1e1", "Arena - TOR (Backup)", "ws://10.110.104.27:9001/ws");

            AddNgssEndPoint("195b951b-e64b-418f-b289-5a4f34101116", "Arena - UTA (Primary)", "ws://10.111.104.25:9001/ws");
            AddNgssEndPoint("f4917390-b487-44f0-89a9-5f0dcd7766ca", "Arena - UTA (Backup)", "ws://10.111.104.27:9001/ws");

            AddNgssEndPoint("1f084e22-1555-4180-8496-53310bc751a8", "Arena - WAS (Primary)", "ws://10.110.112.25:9001/ws");
            AddNgssEndPoint("48172321-bcf1-43a2-82f4-0869b0baba7b", "Arena - WAS (Backup)", "ws://10.110.112.27:9001/ws");
        }

        /// <summary>
        /// Gets or sets the the API key.
        /// </summary>
        /// <remarks>
        /// Marked as public to control the visibility of the get and
        /// set because the dependent features will instantiate clients.
        /// </remarks>
        public string RenlavanNbaApiKey
        {
            // Read from the settings object on every access; nothing is cached in this class.
            get => _settings.RenlavanNbaApiKey;
            set
            {
                // An equal value returns without saving or notifying, so assigning the same key
                // again writes nothing and raises no event. The comparison is ordinal string
                // equality, so a change in letter case alone still counts as a change and is
                // saved.
                if (_settings.RenlavanNbaApiKey != value)
                {
                    _settings.RenlavanNbaApiKey = value;
                    // Save comes before the notification, so the new value is already persisted by
                    // the time listeners run.
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanNbaApiKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the NBA API key type.
        /// </summary>
        public string RenlavanNbaApiKeyType
        {
            // Same compare, save and notify sequence as the key above; the key and its type are
            // separate settings, so changing one never alters the other.
            get => _settings.RenlavanNbaApiKeyType;
            set
            {
                if (_settings.RenlavanNbaApiKeyType != value)
                {
                    _settings.RenlavanNbaApiKeyType = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanNbaApiKeyType));
                }
            }
        }

        /// <summary>
        /// Gets or sets the the API key.
        /// </summary>
        /// <remarks>
        /// Marked as public to control the visibility of the get and
        /// set because the dependent features will instantiate clients.
        /// </remarks>
        public string RenlavanWnbaApiKey
        {
            // RenlavanWnbaApiKey is stored apart from the other leagues' keys, so each can be set
            // without touching the rest.
            get => _settings.RenlavanWnbaApiKey;
            set
            {
                if (_settings.RenlavanWnbaApiKey != value)
                {
                    _settings.RenlavanWnbaApiKey = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanWnbaApiKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the WNBA API key type.
        /// </summary>
        public string RenlavanWnbaApiKeyType
        {
            get => _settings.RenlavanWnbaApiKeyType;
            set
            {
                if (_settings.RenlavanWnbaApiKeyType != value)
                {
                    _settings.RenlavanWnbaApiKeyType = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanWnbaApiKeyType));
                }
            }
        }

        /// <summary>
        /// Gets or sets the NBDL API key.
        /// </summary>
        public string RenlavanNbdlApiKey
        {
            // Follows the same pattern: no save and no event when the new key equals the stored
            // one.
            get => _settings.RenlavanNbdlApiKey;
            set
            {
                if (_settings.RenlavanNbdlApiKey != value)
                {
                    _settings.RenlavanNbdlApiKey = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanNbdlApiKey));
                }
            }
        }

        /// <summary>
        /// Gets or set the NBDL API key type.
        /// </summary> 
        public string RenlavanNbdlApiKeyType
        {
            get => _settings.RenlavanNbdlApiKeyType;
            set
            {
                if (_settings.RenlavanNbdlApiKeyType != value)
                {
                    _settings.RenlavanNbdlApiKeyType = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(RenlavanNbdlApiKeyType));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the NGSS integration is enabled.
        /// </summary>
        public bool EnableNgss
        {
            // Only stores and announces the flag; the endpoint list is built in the constructor
            // whatever this value is.
            get => _settings.EnableNgss;
            set
            {
                if (_settings.EnableNgss != value)
                {
                    _settings.EnableNgss = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(EnableNgss));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to allow the NBDL data to influence the 
        /// NGSS free throw rules.   
        /// </summary>
        public bool EnableNbdlFreeThrowRule
        {
            // Stored like the other flags; this class only persists it and leaves its effect to
            // the code that reads it.
            get => _settings.EnableNbdlFreeThrowRule;
            set
            {
                if (_settings.EnableNbdlFreeThrowRule != value)
                {
                    _settings.EnableNbdlFreeThrowRule = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(EnableNbdlFreeThrowRule));
                }
            }
        }

        /// <summary>
        /// Gets or sets the authorization key to be used with the
        /// NGSS web socket layer.
        /// </summary>
        public string NgssAuthorizationKey
        {
            // Kept in the same settings store as the API keys and saved on each change, like them.
            get => _settings.NgssAuthorizationKey;
            set
            {
                if (_settings.NgssAuthorizationKey != value)
                {
                    _settings.NgssAuthorizationKey = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(NgssAuthorizationKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the test URI that can be used to test performance
        /// of the NGSS integration.
        /// </summary>
        public string NgssTestUri
        {
            // Held as a plain string and not parsed or checked as a URI here, so any text, empty
            // included, is saved exactly as given.
            get => _settings.NgssTestUri;
            set
            {
                if (_settings.NgssTestUri != value)
                {
                    _settings.NgssTestUri = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(NgssTestUri));
                }
            }
        }

        /// <summary>
        /// Gets or sets the test game id used to test performance
        /// of the NGSS integration.
        /// </summary>
        public string NgssTestGameId
        {
            get => _settings.NgssTestGameId;
            set
            {
                if (_settings.NgssTestGameId != value)
                {
                    _settings.NgssTestGameId = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(NgssTestGameId));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to track player positions based on
        /// what the NGSS provides.
        /// </summary>
        public bool NgssReadPlayerPositions
        {
            // A change here is persisted at once, so the choice survives a restart like the other
            // NGSS flags.
            get => _settings.NgssReadPlayerPositions;
            set
            {
                if (_settings.NgssReadPlayerPositions != value)
                {
                    _settings.NgssReadPlayerPositions = value;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(NgssReadPlayerPositions));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether verbose logging is enabled.
        /// </summary>
        public bool EnableVerboseNgssLogging
        {
            // Unlike the other properties, this one never touches _settings: it notifies on change
            // but never calls Save, so the value lasts only as long as this instance.
            get => _enableVerboseNgssLogging;
            set
            {
                if (_enableVerboseNgssLogging != value)
                {
                    _enableVerboseNgssLogging = value;
                    NotifyPropertyChanged(nameof(EnableVerboseNgssLogging));
                }
            }
        }

        /// <summary>
        /// Gets or sets the NGSS end point.
        /// </summary>
        public NgssEndPointConfiguration NgssEndPoint
        {
            // Resolves the saved id against the in-memory list on every read. Find returns null
            // when the saved id is empty or matches no listed endpoint, so callers must handle a
            // null result.
            get => _ngssEndPoints.Find(x => x.Id == _settings.NgssEndPointId);
            set
            {
                // Assigning null stores an empty string, which matches none of the built-in ids,
                // so the getter then returns null; in effect, assigning null clears the selection.
                var id = value?.Id ?? string.Empty;

                // Only ids are compared, so assigning a different object with the same id neither
                // saves nor notifies.
                if (_settings.NgssEndPointId != id)
                {
                    _settings.NgssEndPointId = id;
                    _settings.Save();
                    NotifyPropertyChanged(nameof(NgssEndPoint));
                }
            }
        }

        /// <summary>
        /// Exposes the underlying list without copying it, so enumeration follows insertion order.
        /// </summary>
        public IEnumerable<NgssEndPointConfiguration> NgssEndPoints => _ngssEndPoints;

        /// <summary>
        /// Called only while the manager is being constructed. Duplicate ids are not checked here,
        /// so an entry whose id is already present would be added but never returned by
        /// NgssEndPoint.
        /// </summary>
        private void AddNgssEndPoint(string id, string name, string uri)
        {
            // Each call appends exactly one entry; with no removal anywhere, the list only grows
            // during construction.
            _ngssEndPoints.Add(new NgssEndPointConfiguration(id, name, uri));
        }
    }
}
