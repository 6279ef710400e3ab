// Stands in for the Android platform (Mono.Android): the members this module calls, and what lets a
// test or the example play the device whose network changes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Net;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        // There is no Java peer to release.
        public void Dispose()
        {
        }
    }

    public class IllegalArgumentException : Exception
    {
    }
}

namespace Android.App
{
    public class Application
    {
        public static Context Context { get; } = new Context();
    }
}

namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class Intent(string action)
    {
        public string Action { get; } = action;
    }

    public class IntentFilter(string action)
    {
        public bool HasAction(string value) => value == action;
    }

    public class Context : Java.Lang.Object
    {
        private readonly Dictionary<BroadcastReceiver, IntentFilter> _receivers = new Dictionary<BroadcastReceiver, IntentFilter>();
        private readonly ConnectivityManager _connectivity = new ConnectivityManager();

        public Java.Lang.Object GetSystemService(string name) => name == "connectivity" ? _connectivity : null;

        // No broadcast is sticky here.
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            _receivers[receiver] = filter;
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (!_receivers.Remove(receiver))
                throw new Java.Lang.IllegalArgumentException();
        }

        /// <summary>
        /// Delivers to matching receivers synchronously on the calling thread, unlike Android,
        /// which queues broadcasts and delivers them later on the main thread.
        /// </summary>
        public void SendBroadcast(Intent intent)
        {
            foreach (var pair in _receivers)
            {
                if (pair.Value.HasAction(intent.Action))
                    pair.Key.OnReceive(this, intent);
            }
        }
    }
}

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
        Bluetooth = 7,
        Ethernet = 9
    }

    public class NetworkInfo(ConnectivityType type, bool isConnected) : Java.Lang.Object
    {
        public ConnectivityType Type { get; } = type;

        public bool IsConnected { get; } = isConnected;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// Settable here so callers can play the device; in Android this property is read-only.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo { get; set; }
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    public class Resource
    {
    }
}
