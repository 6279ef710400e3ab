// Plays the host: the app that loads NetworkModule, and the device whose network becomes each argument.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using SolmeTix.Network.Android;
using SolmeTix.Network.Core;
using SolmeTix.Trimming;

namespace SolmeTix.Example
{
    /// <summary>
    /// Keeps one factory per requested type, the last one registered. Resolve runs it on each call;
    /// a type never registered throws KeyNotFoundException.
    /// </summary>
    public class CompositionBatch : ICompositionBatch
    {
        private readonly Dictionary<Type, Delegate> _factories = new Dictionary<Type, Delegate>();

        public void Register<T>(Func<T> factory) => _factories[typeof(T)] = factory;

        public T Resolve<T>() => ((Func<T>)_factories[typeof(T)])();
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            var batch = new CompositionBatch();
            new NetworkModule().RegisterServices(batch);
            var service = batch.Resolve<INetworkService>();

            Console.WriteLine("Reflection types: " + string.Join(", ", ReflectionTypes.Types));
            Console.WriteLine(service.LastNetworkStatus);
            // Subscribed after the first print, so only later broadcast changes are printed.
            service.StatusChanged += () => Console.WriteLine(service.LastNetworkStatus);

            var connectivity = (ConnectivityManager)Application.Context.GetSystemService("connectivity");
            foreach (var arg in args)
            {
                // "none" clears the active network; any other argument must be a ConnectivityType
                // name such as Wifi (or a number), otherwise Enum.Parse throws and the remaining
                // arguments are not applied.
                connectivity.ActiveNetworkInfo = arg == "none" ? null : new NetworkInfo(Enum.Parse<ConnectivityType>(arg), true);
                // Setting the property alone notifies nothing; this broadcast is what lets the
                // service see the change.
                Application.Context.SendBroadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE"));
            }
        }
    }
}
