/*
 * Thread-safe set of types registered for reflection; duplicates are ignored and Types gives them
 * in no guaranteed order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SolmeTix.Trimming
{
    public static class ReflectionTypes
    {
        private static readonly ConcurrentDictionary<Type, bool> _types = new ConcurrentDictionary<Type, bool>();

        public static IEnumerable<Type> Types => _types.Keys;

        public static void Register(Type type) => _types.TryAdd(type, true);
    }
}
