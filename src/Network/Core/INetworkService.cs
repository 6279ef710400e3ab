/*
 * Contract for reading network status, cached or fresh, and hearing changes.
 */
using System;

namespace SolmeTix.Network.Core
{
    public interface INetworkService
    {
        NetworkStatus LastNetworkStatus { get; }

        event Action StatusChanged;

        NetworkStatus GetActualStatus();
    }
}
