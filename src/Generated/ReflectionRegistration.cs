/*
 * Runs when the module loads: resolves the Android network service type by name and registers it,
 * keeping its receive and status methods from being trimmed.
 */
namespace SolmeTix.Generated;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

internal static class ReflectionRegistration
{
  [DynamicDependency(nameof(Android.Content.BroadcastReceiver.OnReceive), "SolmeTix.Network.Android.AndroidNetworkService", "SolmeTix.Network.Android")]
  [DynamicDependency("GetActualStatus", "SolmeTix.Network.Android.AndroidNetworkService", "SolmeTix.Network.Android")]
  [ModuleInitializer]
  internal static void Initialize() =>
    SolmeTix.Trimming.ReflectionTypes.Register(Type.GetType("SolmeTix.Network.Android.AndroidNetworkService, SolmeTix.Network.Android", true));
}
