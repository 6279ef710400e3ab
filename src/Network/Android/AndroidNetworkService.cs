/*
 * Tracks the device's connection type and tells subscribers when it changes. The first
 * StatusChanged handler registers this object as a broadcast receiver for connectivity changes,
 * and removing the last one unregisters it; both happen under one lock. Each broadcast, and each
 * direct GetActualStatus call, re-reads the active network and stores the result in
 * LastNetworkStatus. That setter raises the event only when the value differs.
 */
using Android.App;
using Android.Content;
using Android.Net;
using System;
using SolmeTix.Network.Core;

namespace SolmeTix.Network.Android
{
    public class AndroidNetworkService : BroadcastReceiver, INetworkService
    {
        private readonly object LOCK = new object();
        private NetworkStatus _status;

        private Action _networkStatusChanged;

        public AndroidNetworkService()
        {
            // This runs before any handler exists, so the initial status is stored without
            // notifying anyone.
            LastNetworkStatus = GetStatus();
        }

        public NetworkStatus LastNetworkStatus
        {
            private set
            {
                // Equal readings return early, so repeated broadcasts with no change raise no
                // event.
                if(value == _status) 
                    return;
                _status = value;
                _networkStatusChanged?.Invoke();
            }
            get => _status;
        }

        public event Action StatusChanged
        {
            add
            {
                lock (LOCK)
                {
                    if (_networkStatusChanged == null)
                    {
                        // Starting only on the first handler keeps this path from registering the
                        // receiver twice.
                        Start();
                    }
                    _networkStatusChanged += value;
                }
            }
            remove
            {
                lock (LOCK)
                {
                    _networkStatusChanged -= value;
                    if (_networkStatusChanged == null)
                    {
                        Stop();
                    }
                }
            }
        }

        private void Start()
        {
            Application.Context.RegisterReceiver(this, new IntentFilter("android.net.conn.CONNECTIVITY_CHANGE"));
        }

        private void Stop()
        {
            try
            {
                // Unregistering a receiver that is not registered throws IllegalArgumentException,
                // which is swallowed here.
                Application.Context.UnregisterReceiver(this);
            }
            catch (Java.Lang.IllegalArgumentException)
            {
                // receiver not registered
            }
        }

        public override void OnReceive(Context context, Intent intent)
        {
            GetActualStatus();
        }

        public NetworkStatus GetActualStatus()
        {
            return LastNetworkStatus = GetStatus();
        }

        private NetworkStatus GetStatus()
        {
            using (var connectivityManager = (ConnectivityManager)Application.Context.GetSystemService("connectivity"))
            {
                using (var info = connectivityManager.ActiveNetworkInfo)
                {
                    // No active network, or one not yet connected, reports NA; connection types
                    // not listed below fall through to Unknown.
                    if (info == null || !info.IsConnected)
                        return NetworkStatus.NA;
                    if (info.Type == ConnectivityType.Ethernet)
                        return NetworkStatus.ETH;
                    if (info.Type == ConnectivityType.Wifi)
                        return NetworkStatus.WIFI;
                    if (info.Type == ConnectivityType.Mobile)
                        return NetworkStatus.GSM;

                    return NetworkStatus.Unknown;
                }
            }

        }
    }
}
