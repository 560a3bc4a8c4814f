/*
 * A base class that opens a text connection on a given port and sends it JSON packets, each
 * wrapping a serialized object. Subclasses call SendObject to cache and send a payload, and
 * RegisterAutoRefresh to resend the last cached payload of a data type on a repeating timer. Timer
 * callbacks can run on other threads, so both dictionaries are accessed under locks. SendPayload
 * reads the connection created in Start, so Start must run before any send.
 */
using System;
using System.Timers;
using System.Text;
using System.Collections.Generic;
using SportsDataInterface.Domain.Sockets;
using SportsDataInterface.Domain.Services;
using Newtonsoft.Json;

namespace SportsDataInterface.Presentation.Launcher
{
	public abstract class SrdiScoreBugDataStreamService : IDataStreamService
	{
		private TextConnection _connection;
		private int _listenPort;

		/// <summary>
		/// Maps each timer to the data type it resends; several timers may share one type.
		/// </summary>
		private Dictionary<Timer, string> _autoRefreshTimers = new Dictionary<Timer, string>();
		private Dictionary<string, string> _payloadCache = new Dictionary<string, string>();

		public SrdiScoreBugDataStreamService(int listenPort)
		{
			_listenPort = listenPort;
		}

		public virtual void Start()
		{
			_connection = new TextConnection();
			_connection.Opened += OnConnectionOpened;
			_connection.Open(_listenPort);
		}

		protected abstract bool IsConnected { get; }

		protected virtual void OnConnectionOpened(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// For example, a delay of 2 seconds sets a 2000 ms interval, and every tick resends the
		/// latest cached payload for dataType.
		/// </summary>
		protected void RegisterAutoRefresh(string dataType, TimeSpan delay)
		{
			var timer = new Timer
			{
				AutoReset = true,
				Interval = delay.TotalMilliseconds
			};

			timer.Elapsed += AutoRefreshTimer_Elapsed;

			lock (_autoRefreshTimers)
			{
				_autoRefreshTimers.Add(timer, dataType);
			}

			timer.Start();
		}

		/// <summary>
		/// Nothing is sent if no payload has been cached for the type; the lock is released before
		/// sending.
		/// </summary>
		protected void ResendPayload(string dataType)
		{
			string payload;
			lock (_payloadCache)
			{
				if (_payloadCache.TryGetValue(dataType, out payload) == false)
					return;
			}

			SendPayload(dataType, payload);
		}

		private void AutoRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			var timer = sender as Timer;
			if (timer == null)
				return;

			string dataType;
			lock (_autoRefreshTimers)
			{
				if (_autoRefreshTimers.TryGetValue(timer, out dataType) == false)
					return;
			}

			ResendPayload(dataType);
		}

		private void CachePayload(string dataType, string payload)
		{
			lock (_payloadCache)
			{
				_payloadCache[dataType] = payload;
			}
		}

		private void SendPayload(string dataType, string payload)
		{
			// A closed connection drops this send, but SendObject has already cached the payload,
			// so a later refresh can deliver it.
			if (_connection.IsOpen == false)
				return;

			// The connected flag is read from the subclass when each packet is built, so resends
			// report the current state.
			var packet = new DataPacket(dataType, payload, IsConnected);
			var jsonString = JsonConvert.SerializeObject(packet);
			// Each packet is one line ending in CRLF, so a receiver can split the stream on line
			// breaks.
			var buffer = Encoding.UTF8.GetBytes(jsonString + "\r\n");
			_connection.Send(buffer);
		}

		protected void SendObject(string dataType, object obj)
		{
			// A null object is neither cached nor sent, so the previous payload stays cached for
			// refreshes.
			if (obj == null)
				return;

			var payloadJson = JsonConvert.SerializeObject(obj);

			CachePayload(dataType, payloadJson);
			SendPayload(dataType, payloadJson);
		}

		/// <summary>
		/// The JSON shape of each packet; Payload holds already-serialized JSON, so it is embedded
		/// as a string.
		/// </summary>
		public class DataPacket
		{
			public DataPacket(string dataType, string payload, bool isConnected)
			{
				DataType = dataType;
				Payload = payload;
				Source = @"SRDI";
				GeneratedAt = DateTime.Now;
				IsConnected = isConnected;
			}

			[JsonProperty(@"dataType")]
			public string DataType { get; }
			[JsonProperty(@"source")]
			public string Source { get; }
			[JsonProperty(@"generatedAt")]
			public DateTime GeneratedAt { get; }
			[JsonProperty(@"payload")]
			public string Payload { get; }
			[JsonProperty(@"isConnected")]
			public bool IsConnected { get; }
		}
	}
}
