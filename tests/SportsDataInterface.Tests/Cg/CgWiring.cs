using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Domain.Configuration;
using SportsDataInterface.Domain.Managers;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Tests.Domain;
using Xunit;

namespace SportsDataInterface.Tests.Cg
{
    /// <summary>
    /// App.OnStartup's CG part over the Domain wiring: the four CG services, the page handler and
    /// the manager's start, with every engine pointed at 127.0.0.1, and the test project loaded
    /// through the project manager.
    /// </summary>
    public class CgWiring : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srdi-cg-" + Guid.NewGuid().ToString("N"));

        public CgWiring()
        {
            new DomainWiring();
            Settings = DependencyManager.Instance.ResolveInstance<IConfigurationContainer>().GetSettingsManager<GlobalSettingsManager>();
            Settings.CgServiceName = string.Empty;
            Settings.CgTcpConnectionType = TcpConnectionType.Client;
            Settings.CgTcpConnectionHost = Settings.GardadexTalkRemoteHost = Settings.TvGraphicsEgcHost = "127.0.0.1";
            Settings.CgEncoding = CgEncoding.Iso88591;
            if (!CgServiceManager.Instance.Services.Any())
            {
                CgServiceManager.Instance.AddCgService(new VizTrioSocketCgService(), null);
                CgServiceManager.Instance.AddCgService(new IntelligentInterfaceCgService(), null);
                CgServiceManager.Instance.AddCgService(new GardadexXpressionCgService(), null);
                CgServiceManager.Instance.AddCgService(new TvGraphicsEgcCgService(), null);
                CgServiceManager.Instance.AddCgHandler(new PageCgHandler());
            }
            CgServiceManager.Instance.Start();

            Directory.CreateDirectory(_folder);
            var path = Path.Combine(_folder, "cg.srdi");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Cg", "Data", "cg.srdi"), path);
            DomainWiring.ProjectManager.Load(path);
        }

        public GlobalSettingsManager Settings { get; }

        public Page Page(string name) => DomainWiring.ProjectManager.ProjectContainer.PageFolders.SelectMany(x => x.Pages).Single(x => x.Name == name);

        /// <summary>Selects the engine as the CG settings page does, which (re)starts it.</summary>
        public T Select<T>() where T : class, ICgService
        {
            var service = CgServiceManager.Instance.Services.OfType<T>().Single();
            CgServiceManager.Instance.SelectedService = service;
            return service;
        }

        public void Dispose()
        {
            CgServiceManager.Instance.SelectedService = null;
            Directory.Delete(_folder, true);
        }
    }

    [CollectionDefinition("Cg")]
    public class CgCollection : ICollectionFixture<CgWiring> { }

    /// <summary>The engine's end of one connection on 127.0.0.1, in ISO-8859-1 lines.</summary>
    public sealed class EnginePeer : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient _client;
        private StreamReader _reader;

        public EnginePeer() => _listener.Start();

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public static int FreePort()
        {
            using (var peer = new EnginePeer())
                return peer.Port;
        }

        public async Task AcceptAsync() => Attach(await _listener.AcceptTcpClientAsync().WaitAsync(Timeout));

        public async Task ConnectAsync(int port)
        {
            var client = new TcpClient();
            await client.ConnectAsync(IPAddress.Loopback, port).WaitAsync(Timeout);
            Attach(client);
        }

        private void Attach(TcpClient client)
        {
            _client = client;
            _reader = new StreamReader(client.GetStream(), Encoding.Latin1);
        }

        public void Send(string text) => _client.GetStream().Write(Encoding.Latin1.GetBytes(text));

        public async Task<string[]> ReadLinesAsync(int count)
        {
            var lines = new string[count];
            for (int i = 0; i < count; i++)
                lines[i] = await _reader.ReadLineAsync().WaitAsync(Timeout);
            return lines;
        }

        public void Dispose()
        {
            _client?.Dispose();
            _listener.Stop();
        }
    }
}
