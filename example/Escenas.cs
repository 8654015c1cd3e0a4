// The engine's part: the objects each scene of the game holds, with the components, tags, fields
// and button wiring its scripts look up, made as the engine would load them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using brimeNix;

/// <summary>
/// Builds each scene by hand: Cargar hands a builder to Engine.LoadScene, Crear registers every
/// object by name, and Get and Click reach those objects later.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Static and not cleared between scenes, so a later object with the same name replaces the
    /// entry.
    /// </summary>
    public static Dictionary<string, GameObject> objetos = new Dictionary<string, GameObject>();
    /// <summary>
    /// The same four Sprite instances go to every level button; their names are what tells them
    /// apart.
    /// </summary>
    public static readonly Sprite bloqueado = new Sprite { name = "Bloqueado" }, desbloqueado = new Sprite { name = "Desbloqueado" };
    public static readonly Sprite estrellaGanada = new Sprite { name = "EstrellaGanada" }, estrellaVacia = new Sprite { name = "EstrellaVacia" };

    /// <summary>
    /// Scene name to builder; only level 1 has a builder, so Cargar with another Escena_Ciudad
    /// name, such as the one level 2's GUINivel holds, throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>
    {
        { "MenuPrincipal", MenuPrincipal }, { "BuyCar", BuyCar }, { "LevelSelect", LevelSelect },
        { "Escena_AD", EscenaAD }, { "Escena_Ciudad_01_build", Ciudad },
    };

    public static void Cargar(string nombre) { Engine.LoadScene(nombre, escenas[nombre]); }

    /// <summary>Runs frames until the program asks for a level, then loads it, as the engine does.</summary>
    public static string CorrerHastaCarga(float maxSegundos)
    {
        // Each frame adds 0.02 s of counted time, so maxSegundos 5 allows about 250 frames, ending
        // early once a level has been requested.
        for (float t = 0; t < maxSegundos && Engine.levelRequested == null; t += 0.02f) Engine.Frame();
        string nivel = Engine.levelRequested;
        // No request gives null and loads nothing; a requested name goes through Cargar, so it
        // must be in the table.
        if (nivel != null) Cargar(nivel);
        return nivel;
    }

    public static GameObject Crear(string nombre, GameObject padre = null, string tag = null)
    {
        GameObject go = new GameObject(nombre);
        if (padre != null) go.transform.parent = padre.transform;
        if (tag != null) go.tag = tag;
        objetos[nombre] = go;
        return go;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name never passed to Crear; a missing component gives
    /// GetComponent's result, null in Unity.
    /// </summary>
    public static T Get<T>(string nombre) { return objetos[nombre].GetComponent<T>(); }

    /// <summary>A player's click on the button.</summary>
    public static void Click(string nombre) { Get<Button>(nombre).onClick.Invoke(); }

    /// <summary>
    /// Every button gets an Image, a Button whose listener is the given game method, plus
    /// SoundClickButton and AnimationButton; Click invokes that listener directly.
    /// </summary>
    public static Button Boton(string nombre, GameObject padre, UnityAction alClick)
    {
        GameObject go = Crear(nombre, padre);
        go.AddComponent<Image>();
        Button boton = go.AddComponent<Button>();
        boton.onClick.AddListener(alClick);
        go.AddComponent<SoundClickButton>();
        go.AddComponent<AnimationButton>();
        return boton;
    }

    /// <summary>
    /// Panels are root objects, optionally tagged, with an Image and AnimacionFadeGUI; buttons and
    /// fields are parented to them afterwards.
    /// </summary>
    public static GameObject Panel(string nombre, string tag = null)
    {
        GameObject panel = Crear(nombre, null, tag);
        panel.AddComponent<Image>();
        panel.AddComponent<AnimacionFadeGUI>();
        return panel;
    }

    private static MusicManager Musica()
    {
        Crear("SonidoClick").AddComponent<ManagerSoundClick>();
        // MusicManager's RequireComponent brings an AudioSource with it in Unity, which the clip
        // assignment through audio needs.
        MusicManager musica = Crear("Musica", null, "MusicManager").AddComponent<MusicManager>();
        musica.audio.clip = new AudioClip { name = "Musica" };
        return musica;
    }

    /// <summary>
    /// A fresh ManagerReferencias per scene, so ManagerReferencias.Instance finds it rather than
    /// creating an object; its three slots, one per enum value, get one filled per scene.
    /// </summary>
    private static ManagerReferencias Referencias() { return Crear("Referencias").AddComponent<ManagerReferencias>(); }

    public static void MenuPrincipal()
    {
        MusicManager musica = Musica();
        GameObject manager = Crear("ManagerMenu");
        // Logic and animation share ManagerMenu; the logic gets the music manager and the slider,
        // the animation side the three panels, before any button is wired.
        ManagerLogicaMenuPrincipal logica = manager.AddComponent<ManagerLogicaMenuPrincipal>();
        ManagerAnimacionesMenuPrincipal anim = manager.AddComponent<ManagerAnimacionesMenuPrincipal>();
        logica.musicManager = musica;
        anim.panelMenu = Panel("PanelMenu");
        Boton("Jugar", anim.panelMenu, logica.CargarNivel);
        Boton("Tienda", anim.panelMenu, logica.CargarShop);
        Boton("Opciones", anim.panelMenu, logica.MostrarSettings);
        Boton("Salir", anim.panelMenu, logica.MostrarExit);
        anim.panelSettings = Panel("PanelSettings");
        logica.sliderVolumen = Crear("Volumen", anim.panelSettings).AddComponent<Slider>();
        Boton("Volver", anim.panelSettings, logica.SalirDePausa);
        anim.panelExit = Panel("PanelExit");
        Boton("SalirSi", anim.panelExit, logica.Salir);
        Boton("SalirNo", anim.panelExit, logica.OcultarExit);

        // The title's telviVia Object: On Start sets local "titulo"; On GUI draws it and a button
        // that sets local "creditos".
        StartEvent alIniciar = new StartEvent { name = "Iniciar" };
        // toValue is a block held in a field, so telviVia.Awake links it under the setter and, if
        // it is invalid, marks the setter invalid.
        alIniciar.blocks.Add(new SetLocalVar_plyBlock { varName = "titulo", toValue = new String_Value { value = "LIMO_1" } });
        OnGUIEvent alDibujar = new OnGUIEvent { name = "Dibujar" };
        alDibujar.blocks.Add(new OnGUI_Label_plyBlock { content = new OnGUI_Content { text = "LIMO_1 TAXI" } });
        // The variable setter is the button's child rather than a next block, so Link reaches it
        // through child with the button as owner.
        alDibujar.blocks.Add(new GUI_Button_plyBlock
        {
            content = new OnGUI_Content { text = "Creditos", tooltip = "Who made the game" },
            child = new SetLocalVar_plyBlock { varName = "creditos", toValue = new Bool_Value { value = true } },
        });
        plyState estado = new plyState { name = "Menu" };
        estado.events.Add(alIniciar);
        estado.events.Add(alDibujar);
        Crear("Titulo").AddComponent<telviVia>().states.Add(estado);
    }

    public static void BuyCar()
    {
        Musica();
        ManagerBuyCar tienda = Crear("ManagerTienda").AddComponent<ManagerBuyCar>();
        GameObject menu = Panel("MenuBuyCar", "MenuBuyCar");
        Boton("Atras", menu, tienda.VolverAlMenuPrincipal);
        Boton("JugarTienda", menu, tienda.CargarNivelJuego);
        Boton("VerAnuncio", menu, tienda.ShowADS);
        GameObject oro = Crear("TotalMoney", menu);
        oro.AddComponent<Text>();
        // TOTAL_MONEY is enum value 2, so slot 2 holds the gold text's object; the other two slots
        // stay null in this scene.
        Referencias().referencias[(int)NombresReferencias.NOMBRES_REFERENCIAS.TOTAL_MONEY] = oro;
        GameObject taxi = Crear("Taxi");
        taxi.AddComponent<Animator>();
        Crear("RuedaDelantera", taxi).AddComponent<Animator>();
        Crear("RuedaTrasera", taxi).AddComponent<Animator>();
        taxi.AddComponent<ControlAnimacionTaxiBuyCar>();
    }

    public static void LevelSelect()
    {
        Musica();
        ManagerSeleccionNivel seleccion = Crear("ManagerSeleccion", null, CadenaMensajes.menu_principal).AddComponent<ManagerSeleccionNivel>();
        GameObject aviso = Crear("Aviso");
        aviso.AddComponent<Image>();
        // The notice fades alpha 0 to 1 over itself and its children and is set to start off; its
        // text child exists before ManagerAvisosJuego is added.
        FadeAlphaTweenUI fadeAviso = aviso.AddComponent<FadeAlphaTweenUI>();
        fadeAviso.fromAlfa = 0;
        fadeAviso.toTargetAlfa = 1;
        fadeAviso.aplicarALosChildren = true;
        fadeAviso.iniciarDesactivado = true;
        Crear("TextoAviso", aviso).AddComponent<Text>();
        ManagerAvisosJuego avisos = aviso.AddComponent<ManagerAvisosJuego>();
        Crear("ManagerNiveles", null, "MANAGER_NIVEL").AddComponent<ManagerNiveles>().avisos = avisos;

        GameObject menu = Panel("MenuSeleccionNivel", "MenuSeleccionNivel");
        Boton("VolverAlMenu", menu, seleccion.MostrarMenuDeSalida);
        Boton("SalirDelJuego", menu, seleccion.SalirDelJuego);
        // Made in reverse, as a scene may list them: the paging orders them by name.
        for (int grupo = 2; grupo >= 1; grupo--)
        {
            GameObject panel = Crear("Grupo" + grupo, menu, CadenaMensajes.tag_panel_grupo_niveles);
            // From grupo * 3 - 2 to grupo * 3: Grupo2 holds levels 4 to 6 and is made first,
            // Grupo1 holds 1 to 3.
            for (int n = grupo * 3 - 2; n <= grupo * 3; n++) Nivel(panel, n);
        }
        // Made after both groups exist; the back and forward buttons get their tags through
        // Component.tag, since Boton sets none.
        ManagerCambioDePanelNivel paginador = Crear("Paginador").AddComponent<ManagerCambioDePanelNivel>();
        Boton("Anterior", menu, paginador.IrAtras).tag = CadenaMensajes.tag_atras_seleccion_nivel;
        Boton("Siguiente", menu, paginador.IrAdelante).tag = CadenaMensajes.tag_adelante_seleccion_nivel;
    }

    private static void Nivel(GameObject panel, int n)
    {
        GameObject boton = Crear("Nivel" + n, panel);
        boton.AddComponent<Image>();
        GUINivel nivel = boton.AddComponent<GUINivel>();
        nivel.nroNivel = n;
        // For n = 1 this gives Escena_Ciudad_01_build, the one level name the scene table knows;
        // the zero is fixed, so n = 10 would give Escena_Ciudad_010_build.
        nivel.nombreNivel = "Escena_Ciudad_0" + n + "_build";
        nivel.spriteTexturaBloqueado = bloqueado;
        nivel.spriteTexturaDesbloqueado = desbloqueado;
        nivel.spriteEstrellaGanada = estrellaGanada;
        nivel.spriteEstrellaVacia = estrellaVacia;
        FadeAlphaTweenUI fade = boton.AddComponent<FadeAlphaTweenUI>();
        fade.fromAlfa = 0;
        fade.toTargetAlfa = 1;
        fade.enabled = false;
        // Three star images per level, named by level and index, as Estrella2_3 for level 2's
        // third star.
        for (int e = 1; e <= 3; e++) Crear("Estrella" + n + "_" + e, boton).AddComponent<Image>();
        // Button added last, with GUINivel.CargarNivel as listener; unlike Boton it adds no
        // SoundClickButton or AnimationButton.
        boton.AddComponent<Button>().onClick.AddListener(nivel.CargarNivel);
    }

    public static void EscenaAD()
    {
        Crear("SonidoClick").AddComponent<ManagerSoundClick>();
        GameObject manager = Crear("ManagerAD");
        // MusicManager sits on ManagerAD itself rather than on a MusicManager-tagged object as
        // Musica makes, though SonidoClick is still made.
        manager.AddComponent<MusicManager>();
        ManagerAD ad = manager.AddComponent<ManagerAD>();
        GameObject panel = Panel("PanelAD");
        Boton("SalirAD", panel, ad.Salir);
        Boton("MasJuegos", panel, ad.CargarAD);
        Referencias().referencias[(int)NombresReferencias.NOMBRES_REFERENCIAS.PANEL_AD] = panel;
    }

    /// <summary>The first level: the in-level helpers around the player's taxi.</summary>
    public static void Ciudad()
    {
        // Tagged with CadenaMensajes.tagJugador and given a Collider; the centre of mass is its
        // child.
        GameObject jugador = Crear("Jugador", null, CadenaMensajes.tagJugador);
        jugador.AddComponent<Collider>();
        GameObject centro = Crear("CentroDeMasa", jugador);
        // CENTRO_DE_MASA_JUGADOR is value 0, so slot 0 holds the child object, not the player
        // itself.
        Referencias().referencias[(int)NombresReferencias.NOMBRES_REFERENCIAS.CENTRO_DE_MASA_JUGADOR] = centro;
        GameObject camara = Crear("Camara");
        camara.AddComponent<CamSmoothFollow>();
        camara.AddComponent<BuscarTargetJugadorCamara>();
        Crear("Agua").AddComponent<CatchAllAgua>();
        GameObject humo = Crear("Humo");
        humo.AddComponent<ParticleSystem>();
        humo.AddComponent<Renderer>();
        humo.AddComponent<SortingLayerParticleSystem>();
    }
}
