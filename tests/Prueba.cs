using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in holds global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as the game does on a fresh install: no objects, no saved values.</summary>
public abstract class Prueba
{
    protected Prueba()
    {
        Engine.Reset();
        Escenas.objetos.Clear();
        // Reset drops the last test's objects without OnDestroy, so a shop of an earlier test would
        // still be subscribed to the ad network's static event; a fresh install has none.
        typeof(ChartBoostAndroidManager).GetField("didFinishInterstitialEvent", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    protected static bool Registro(string texto) { return Engine.log.Any(l => l.Contains(texto)); }
    protected static int Cargas(string escena) { return Engine.log.Count(l => l == "[engine] level loaded: " + escena); }
}
