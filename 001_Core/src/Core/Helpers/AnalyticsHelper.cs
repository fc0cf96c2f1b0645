/*
 * Queues analytics events in a shared static list, keeps unsent ones in the Akavache local cache
 * between runs, and sends them in batches on a repeating timer. Start restores events saved by an
 * earlier Stop, clears that cache entry and schedules Flush every 120 seconds. Track appends
 * events, and Stop ends the timer and moves unsent events to the cache. List access goes through
 * _lock because Track, the background send and Stop can run on different threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using Glad.Api.Models;
using System.Reactive.Threading.Tasks;
using System.Reactive.Linq;
using Core.Data;
using System.Net.Http.Headers;
using System.Net.Http;
using Xamarin.Forms;

namespace Core.Helpers
{
    public class AnalyticsHelper
    {
        private static List<AnalyticsEvent> _events;
        private static bool _continue = true;
        private static bool _sending = false;
        private static readonly object _lock = new object();
        
        static AnalyticsHelper()
        {
            _events = new List<AnalyticsEvent>();
        }
        
        public static async void Start()
        {
            _continue = true;
            // Cached events are added to anything already tracked rather than replacing it.
            // Invalidating the entry afterwards stops the same events from being restored twice.
            var events = await BlobCache.LocalMachine.GetOrCreateObject("analytics", () => new List<AnalyticsEvent>());
            lock (_lock) {
                if (_events == null) _events = new List<AnalyticsEvent>();
                _events.AddRange(events);
            }
            await BlobCache.LocalMachine.Invalidate("analytics");
            const int interval = 120; //seconds
            Device.StartTimer(TimeSpan.FromSeconds(interval), Flush);
        }

        public static void Stop()
        {            
            _continue = false;
            lock (_lock) {
                if (_events.Count > 0) {
                    // Unsent events are moved to the cache so the next Start can restore them once.
                    BlobCache.LocalMachine.InsertObject("analytics", _events);
                    _events = new List<AnalyticsEvent>();
                }
            }
        }

        public static void Track(AnalyticsEvent analyticsEvent)
        {
            if (analyticsEvent != null) {
                lock (_lock) _events.Add(analyticsEvent);
            }
        }

        /// <summary>
        /// Timer callback: returning true keeps the Device timer running and false stops it. If a
        /// send is in flight or nothing is queued, it waits for the next tick. Otherwise it starts
        /// the send in the background and returns at once, so after Stop the timer ends on its next
        /// tick.
        /// </summary>
        private static bool Flush()
        {            
            if (_sending || _events.Count == 0) return true; //continue!
            
            _sending = true;

            try {
                Task.Run(async () => {
                    try {
                        var client = new ApiServiceClient();

                        // A snapshot is sent; afterwards only the sent events are removed, so any
                        // event tracked during the send stays queued.
                        AnalyticsEvent[] events;
                        lock (_lock) events = _events.ToArray();

                        await client.SendAnalytics(events);

                        lock (_lock) _events.RemoveAll(events.Contains);
                    } catch (Exception sendEx) {
                        Logger.Error(sendEx, Xamarin.Insights.Severity.Warning);
                    } finally {
                        // Cleared whether or not the send succeeded, so a failed batch stays
                        // queued and is tried again on a later tick.
                        _sending = false;
                    }
                });
            } catch (Exception ex) {  
                Logger.Error(ex, Xamarin.Insights.Severity.Warning);

                _sending = false;
            }

            return _continue;
        }
    }
}
