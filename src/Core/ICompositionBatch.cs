/*
 * Declares the registration side of composition: one factory per service type.
 */
using System;

namespace SolmeTix
{
    public interface ICompositionBatch
    {
        void Register<T>(Func<T> factory);
    }
}
