// Replacement for the scene-manager package: screens and levels are loaded through the engine
// (transitions are not drawn); the first level is the first of the list it is given.
using System.Collections.Generic;
using UnityEngine;

public class SMGameEnvironment
{
    private static SMGameEnvironment instancia = new SMGameEnvironment();

    public static SMGameEnvironment Instance { get { return instancia; } }
    public SMSceneManager SceneManager = new SMSceneManager();
}

public class SMSceneManager
{
    /// <summary>The game's levels in play order; by default the level-1 scene of the level select.</summary>
    public List<string> levels = new List<string> { "Escena_Ciudad_01_build" };

    public void LoadScreen(string screenName, string transition) { Application.LoadLevel(screenName); }
    public void LoadLevel(string levelName, string transition) { Application.LoadLevel(levelName); }
    public void LoadFirstLevel(string transition) { Application.LoadLevel(levels[0]); }
}
