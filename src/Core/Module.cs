/*
 * Base for modules that add their service factories to a composition batch.
 */
namespace SolmeTix
{
    public abstract class Module
    {
        public abstract void RegisterServices(ICompositionBatch batch);
    }
}
