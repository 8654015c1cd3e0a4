// The start: plays the game as a player would, from the main menu through the shop and the level
// select into the first level, and prints what the game's scripts computed at each step.
using System;
using UnityEngine;
using UnityEngine.UI;
using brimeNix;

public static class Program
{
    public static int Main()
    {
        Engine.Reset();
        Escenas.Cargar("MenuPrincipal");
        Engine.Frame();
        telviVia titulo = Escenas.Get<telviVia>("Titulo");
        Console.WriteLine("telviVia set titulo = " + titulo.GetLocalVarValue("titulo"));
        Engine.GUIInput("Creditos", true);
        Engine.Frame();
        Console.WriteLine("telviVia drew: " + string.Join(" | ", Engine.guiDrawn.GetRange(0, 2)));
        Console.WriteLine("telviVia set creditos = " + titulo.GetLocalVarValue("creditos") + ", tooltip: " + GUI.tooltip);

        Escenas.Click("Tienda");
        Console.WriteLine("scene: " + Escenas.CorrerHastaCarga(5));
        Engine.Frame();
        Console.WriteLine("gold: " + Escenas.Get<Text>("TotalMoney").text);
        Escenas.Click("VerAnuncio");
        Engine.Frame();
        Console.WriteLine("gold after the ad: " + Escenas.Get<Text>("TotalMoney").text);

        Escenas.Click("JugarTienda");
        Console.WriteLine("scene: " + Escenas.CorrerHastaCarga(5));
        Engine.Run(1);
        Escenas.Click("Nivel2");
        Engine.Frame();
        Console.WriteLine("notice: " + Escenas.Get<Text>("TextoAviso").text);
        Escenas.Click("Nivel1");
        Console.WriteLine("scene: " + Escenas.CorrerHastaCarga(5));
        Engine.Frame();
        Console.WriteLine("camera follows: " + Escenas.Get<CamSmoothFollow>("Camara").target.name);
        return Application.loadedLevelName == "Escena_Ciudad_01_build" ? 0 : 1;
    }
}
