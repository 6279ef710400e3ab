/*
 * Drives the stub device shared by all tests: SetNetwork sets the active network and sends the
 * connectivity broadcast, after which a service or the module is checked. The cases cover a new
 * service per resolve, the mapping from network type and connection to status, StatusChanged
 * firing only on real changes while handlers remain, and reflection registration.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using SolmeTix.Example;
using SolmeTix.Network.Android;
using SolmeTix.Network.Core;
using SolmeTix.Trimming;
using Xunit;
using static Android.Net.ConnectivityType;
using static SolmeTix.Network.Core.NetworkStatus;

namespace SolmeTix.Tests
{
    // The stand-in's device is static, so these stay in one class.
    public class NetworkTests
    {
        /// <summary>
        /// A null type means no active network; isConnected is only used when a type is given.
        /// </summary>
        private static void SetNetwork(ConnectivityType? type, bool isConnected = true)
        {
            var connectivity = (ConnectivityManager)Application.Context.GetSystemService("connectivity");
            connectivity.ActiveNetworkInfo = type == null ? null : new NetworkInfo(type.Value, isConnected);
            Application.Context.SendBroadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE"));
        }

        [Fact]
        public void ModuleRegistersFactoryOfNewServices()
        {
            // Set before the service exists, so the expected WIFI must come from what it reads at
            // start, not from a later broadcast.
            SetNetwork(Wifi);
            var batch = new CompositionBatch();
            new NetworkModule().RegisterServices(batch);

            var service = batch.Resolve<INetworkService>();
            Assert.NotSame(service, batch.Resolve<INetworkService>());
            Assert.Equal(WIFI, service.LastNetworkStatus);
        }

        /// <summary>
        /// Null or a disconnected network expects NA; Bluetooth, with no status of its own, expects
        /// Unknown.
        /// </summary>
        [Theory]
        [InlineData(null, true, NA)]
        [InlineData(Wifi, false, NA)]
        [InlineData(Ethernet, true, ETH)]
        [InlineData(Wifi, true, WIFI)]
        [InlineData(Mobile, true, GSM)]
        [InlineData(Bluetooth, true, Unknown)]
        public void GetActualStatusReportsActiveNetwork(ConnectivityType? type, bool isConnected, NetworkStatus expected)
        {
            // Created before SetNetwork, so GetActualStatus is expected to read the current
            // network, not a cached one.
            var service = new AndroidNetworkService();
            SetNetwork(type, isConnected);
            Assert.Equal(expected, service.GetActualStatus());
        }

        [Fact]
        public void StatusChangedIsRaisedOnRealTransitionsWhileSubscribed()
        {
            SetNetwork(null);
            var service = new AndroidNetworkService();
            var first = 0;
            var second = 0;
            Action onFirst = () => first++;
            Action onSecond = () => second++;

            // Unregisters a receiver that was never registered.
            service.StatusChanged -= onFirst;
            service.StatusChanged += onFirst;
            service.StatusChanged += onSecond;
            SetNetwork(Wifi);
            // Wifi again is no transition, so neither handler runs a second time.
            SetNetwork(Wifi);
            Assert.Equal((1, 1), (first, second));

            service.StatusChanged -= onFirst;
            SetNetwork(Mobile);
            Assert.Equal((1, 2), (first, second));

            service.StatusChanged -= onSecond;
            // With both handlers gone, GSM is expected to stay even though Ethernet is broadcast,
            // so the service stops tracking changes.
            SetNetwork(Ethernet);
            Assert.Equal((1, 2), (first, second));
            Assert.Equal(GSM, service.LastNetworkStatus);
        }

        [Fact]
        public void LoadingTheAssemblyRegistersTheServiceForReflection()
        {
            new NetworkModule();
            Assert.Contains(typeof(AndroidNetworkService), ReflectionTypes.Types);
        }
    }
}
