/*
 * Statuses a network service reports; the tests expect NA without a connection.
 */
namespace SolmeTix.Network.Core
{
    public enum NetworkStatus
    {
        NA,
        ETH,
        WIFI,
        GSM,
        Unknown
    }
}
