/*
 * Registers the Android implementation of INetworkService with the composition batch through a
 * factory delegate.
 */
namespace SolmeTix.Network.Android
{
    using SolmeTix.Network.Core;

    public class NetworkModule : Module
    {
        public override void RegisterServices(ICompositionBatch batch)
        {
            batch.Register<INetworkService>(() => new AndroidNetworkService());
        }
    }
}
