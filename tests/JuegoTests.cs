/*
 * Scenario tests for the game's scenes, score and Collada level import, each inheriting Prueba so
 * it starts after Engine.Reset with no objects or saved values. A typical test seeds PlayerPrefs,
 * loads a scene with Escenas.Cargar and runs one Engine.Frame so start-up logic has run. It then
 * acts through Escenas.Click, Engine.KeyDown or direct calls and advances simulated time with
 * Engine.Run to get past fades. Last it checks the loaded level, saved keys or UI state. Effects
 * with nothing else to inspect, such as quitting or how many times a scene loaded, are read from
 * Engine.log through Registro and Cargas.
 */
using System.Globalization;
using System.Linq;
using ColladaImporter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ColladaTests : Prueba
{
    /// <summary>
    /// Parses the level asset NivelPrueba afresh for each test. UnArchivoQueNoEstaEnResourcesFalla
    /// ties loadXMLFile's lookup to Resources.
    /// </summary>
    private static ColladaPharser Leer()
    {
        ColladaPharser pharser = new ColladaPharser();
        pharser.pharseColladaXml(new ColladaReader().loadXMLFile("NivelPrueba"));
        return pharser;
    }

    [Fact]
    public void ImportaCadaNodoDeLaEscenaConSuNombreYMatriz()
    {
        var objetos = Leer().getLevelObjectList();
        // The expected name order pins that nodes come out in document order. m03, row 0 column 3
        // of the first node, is expected to be 5.
        Assert.Equal(new[] { "Cube", "Camera", "Big_Cube", "Casa_1234" }, objetos.Select(o => o.name));
        Assert.Equal(5, objetos[0].matrix.m03);
    }

    [Fact]
    public void LaMatrizSeLeeFilaPorFilaYUnNodoSinMatrizQuedaEnCero()
    {
        CultureInfo cultura = CultureInfo.CurrentCulture;
        // es-ES writes decimals with a comma, so a parse that followed the current culture would
        // misread 2.5. The culture is put back right after parsing, before any assertion can
        // throw.
        CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        var objetos = Leer().getLevelObjectList();
        CultureInfo.CurrentCulture = cultura;
        // Row-by-row filling is what puts the values here. The 8th of the sixteen numbers (index
        // 7) lands in row 1 column 3 (m13 = 2.5), index 11 in m23 = 3, and index 15 in m33 = 1.
        Assert.Equal(2.5f, objetos[1].matrix.m13);
        Assert.Equal(3, objetos[1].matrix.m23);
        Assert.Equal(1, objetos[1].matrix.m33);
        // m00 of 0 rather than 1 shows that a node with no matrix keeps the default all-zero
        // Matrix4x4, not an identity.
        Assert.Equal(0, objetos[2].matrix.m00);
    }

    [Fact]
    public void UnArchivoQueNoEstaEnResourcesFalla()
    {
        // A name not found surfaces as NullReferenceException from loadXMLFile itself, before any
        // parsing.
        Assert.Throws<System.NullReferenceException>(() => new ColladaReader().loadXMLFile("NoExiste"));
    }
}

public class MenuPrincipalTests : Prueba
{
    /// <summary>
    /// The volume is stored before the load because the menu reads it when it starts: the first
    /// test expects both the slider and AudioListener.volume to equal it. The single Frame lets
    /// that start-up run.
    /// </summary>
    private static void AbrirMenu(float volumen)
    {
        PlayerPrefs.SetFloat(CadenaMensajes.clave_volumen, volumen);
        Escenas.Cargar("MenuPrincipal");
        Engine.Frame();
    }

    [Fact]
    public void TiendaGuardaLaEscenaYCargaBuyCarTrasElFadeDeLaMusica()
    {
        AbrirMenu(0.4f);
        AudioSource musica = Escenas.Get<AudioSource>("Musica");
        Assert.Equal(0.4f, Escenas.Get<Slider>("Volumen").value);
        Assert.Equal(0.4f, AudioListener.volume);
        // CantNiveles of 20 shows that opening the menu loads BuyCarSingleton's values.
        // SeleccionDeNivelTests has to call CargarValores itself to get the same.
        Assert.Equal(20, Singleton<BuyCarSingleton>.Instance.CantNiveles);
        Engine.Run(1);
        Assert.True(musica.isPlaying);
        // After one simulated second the music is playing with a volume between 0.4 and 0.6.
        Assert.InRange(musica.volume, 0.4f, 0.6f);

        Escenas.Click("Tienda");
        // The shop's origin is saved under clave_nivel_a_cargar as soon as the button is clicked,
        // before any scene change.
        Assert.Equal("MenuPrincipal", PlayerPrefs.GetString(CadenaMensajes.clave_nivel_a_cargar));
        Engine.Run(0.6f);
        // The load waits on the music fade: nothing is requested at 0.6 s, BuyCar is loaded by 0.7
        // s, and by then the music has stopped.
        Assert.Null(Engine.levelRequested);
        Engine.Run(0.1f);
        Assert.Equal("BuyCar", Application.loadedLevelName);
        Assert.False(musica.isPlaying);
    }

    [Fact]
    public void EscapeMuestraLaSalidaYOtroEscapeLaOculta()
    {
        AbrirMenu(1);
        GameObject salida = Escenas.objetos["PanelExit"];
        Assert.False(salida.activeSelf);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.True(salida.activeSelf);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        // The second Escape takes input away from the exit panel at once. The panel stays active
        // until its hide fade ends, within a second.
        Assert.False(salida.GetComponent<CanvasGroup>().interactable);
        Engine.Run(1);
        Assert.False(salida.activeSelf);
    }

    [Fact]
    public void ElVolumenCambiadoSeAplicaYSeGuardaAlVolverDeOpciones()
    {
        AbrirMenu(1);
        Escenas.Click("Opciones");
        Assert.True(Escenas.objetos["PanelSettings"].activeSelf);
        // Slider.value is a plain field here, so nothing fires on assignment and CambiarVolumen is
        // called by hand. The volume reaches AudioListener at once but is written to PlayerPrefs
        // only when Volver is clicked.
        Escenas.Get<Slider>("Volumen").value = 0.7f;
        Escenas.Get<ManagerLogicaMenuPrincipal>("ManagerMenu").CambiarVolumen();
        Assert.Equal(0.7f, AudioListener.volume);
        Escenas.Click("Volver");
        Assert.Equal(0.7f, PlayerPrefs.GetFloat(CadenaMensajes.clave_volumen));
        Engine.Run(1);
        Assert.False(Escenas.objetos["PanelSettings"].activeSelf);
    }

    [Fact]
    public void SalirGuardaElVolumenYCierraTrasElFade()
    {
        AbrirMenu(1);
        // The volume is changed on AudioListener alone, not through the slider, so the saved 0.5
        // shows that quitting stores the live listener volume.
        AudioListener.volume = 0.5f;
        Escenas.Click("Salir");
        Escenas.Click("SalirSi");
        // Quitting waits for a fade: it is not logged straight after SalirSi, but it is by 0.7 s.
        Assert.False(Registro("application quit"));
        Engine.Run(0.7f);
        Assert.True(Registro("application quit"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat(CadenaMensajes.clave_volumen));
    }

    [Fact]
    public void JugarCargaLaSeleccionDeNivel()
    {
        AbrirMenu(1);
        Escenas.Click("Jugar");
        // No Engine.Run comes first, so Jugar must load LevelSelect with no fade delay.
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }
}

public class SeleccionDeNivelTests : Prueba
{
    private static void AbrirSeleccion()
    {
        Singleton<BuyCarSingleton>.Instance.CargarValores(); // as the main menu does first
        Escenas.Cargar("LevelSelect");
        Engine.Frame();
    }

    /// <summary>
    /// Each key is a prefix plus the level number, for example clave_NivelSuperado + 3 for level 3.
    /// A bloqueado of 1 means locked, so saving 0 opens the level, and superado 1 marks it passed.
    /// </summary>
    private static void Guardar(int nivel, int bloqueado, int superado, int estrellas = 0)
    {
        PlayerPrefs.SetInt(CadenaMensajes.clave_NivelBloqueadoSiguiente + nivel, bloqueado);
        PlayerPrefs.SetInt(CadenaMensajes.clave_NivelSuperado + nivel, superado);
        PlayerPrefs.SetInt(CadenaMensajes.clave_CantEstrellas + nivel, estrellas);
    }

    private static string Aviso() { return Escenas.Get<Text>("TextoAviso").text; }

    [Fact]
    public void ViniendoDeLaTiendaElNivelElegidoCargaDirecto()
    {
        PlayerPrefs.SetString(CadenaMensajes.clave_nivel_a_cargar, CadenaMensajes.menu_buy_car);
        AbrirSeleccion();
        // Coming from the shop, LevelSelect deletes the origin key when it opens. A level click
        // then loads that level itself after a fade of under 0.6 s.
        Assert.False(PlayerPrefs.HasKey(CadenaMensajes.clave_nivel_a_cargar));
        Escenas.Click("Nivel1");
        Engine.Run(0.6f);
        Assert.Equal("Escena_Ciudad_01_build", Application.loadedLevelName);
    }

    [Fact]
    public void SinPasarPorLaTiendaElNivelElegidoVaALaTiendaYQuedaGuardado()
    {
        AbrirSeleccion();
        Escenas.Click("Nivel1");
        Engine.Run(0.6f);
        // Without that key the chosen level is not started. The shop opens instead, with the level
        // saved for it to start later.
        Assert.Equal("BuyCar", Application.loadedLevelName);
        Assert.Equal("Escena_Ciudad_01_build", PlayerPrefs.GetString(CadenaMensajes.clave_nivel_a_cargar));
    }

    [Fact]
    public void EscapeVuelveAlMenuYSalirCierraElJuego()
    {
        AbrirSeleccion();
        // KeyUp triggers the return here, not KeyDown. The quit that follows needs no Engine.Run
        // before it is logged.
        Engine.KeyUp(KeyCode.Escape);
        Engine.Run(0.6f);
        Assert.Equal("MenuPrincipal", Application.loadedLevelName);
        Escenas.Click("SalirDelJuego");
        Assert.True(Registro("application quit"));
    }

    [Fact]
    public void UnNivelBloqueadoSeDesbloqueaSoloConElAnteriorSuperadoYUnaVezPorVisita()
    {
        // Level 2 is open but not passed, so clicking level 3 gives the previous-level notice and
        // keeps its locked sprite.
        Guardar(2, 0, 0);
        AbrirSeleccion();
        Escenas.Click("Nivel3");
        Assert.Equal(CadenaMensajes.managerNiveles_Falta_Superar_Anterior, Aviso());
        Assert.Same(Escenas.bloqueado, Escenas.Get<Image>("Nivel3").sprite);

        // Once level 2 is marked passed, a fresh visit unlocks level 3 on click. The notice is
        // that exact text, the sprite switches and the stored locked flag becomes 0. Level 4 is
        // passed too, yet the second unlock in the same visit, level 5, is refused with
        // managerNiveles_Ya_Desbloqueo and stays locked.
        Guardar(2, 0, 1);
        Guardar(4, 0, 1);
        AbrirSeleccion();
        Escenas.Click("Nivel3");
        Assert.Equal("LIMO_1LEVEL 3LIMO_1 UNLOCKED", Aviso());
        Assert.Same(Escenas.desbloqueado, Escenas.Get<Image>("Nivel3").sprite);
        Assert.Equal(0, PlayerPrefs.GetInt(CadenaMensajes.clave_NivelBloqueadoSiguiente + 3));

        Escenas.Click("Nivel5");
        Assert.Equal(CadenaMensajes.managerNiveles_Ya_Desbloqueo, Aviso());
        Assert.Same(Escenas.bloqueado, Escenas.Get<Image>("Nivel5").sprite);
    }

    [Fact]
    public void LosAvisosDeLasReglasDeDesbloqueo()
    {
        AbrirSeleccion();
        ManagerNiveles niveles = Escenas.Get<ManagerNiveles>("ManagerNiveles");
        // Level 1 is already open, so PuedeDesbloquearNivel returns false and also posts a notice
        // as a side effect.
        Assert.False(niveles.PuedeDesbloquearNivel(1));
        Assert.Equal(CadenaMensajes.managerNiveles_Esta_Desbloqueado, Aviso());
        // A level whose predecessor is still locked gives a different notice and keeps its stored
        // flag of 1, the value a fresh install reads for level 3.
        Escenas.Click("Nivel3"); // level 2 is still locked
        Assert.Equal(CadenaMensajes.managerNiveles_Esta_Bloqueado_Anterior, Aviso());
        Assert.Equal(1, PlayerPrefs.GetInt(CadenaMensajes.clave_NivelBloqueadoSiguiente + 3));
    }

    [Fact]
    public void ElNivelUnoNuncaEstaBloqueadoYLasEstrellasSoloSeVenSiSeSupero()
    {
        // Level 1 is saved locked but shows open, and its flag is rewritten to 0. Level 2 is
        // passed with 2 stars, so star 2 shows won and star 3 empty. Level 3 has 3 stars saved but
        // is not passed, so even its first star stays empty.
        Guardar(1, 1, 0);
        Guardar(2, 0, 1, 2);
        Guardar(3, 0, 0, 3);
        AbrirSeleccion();
        Assert.Same(Escenas.desbloqueado, Escenas.Get<Image>("Nivel1").sprite);
        Assert.Equal(0, PlayerPrefs.GetInt(CadenaMensajes.clave_NivelBloqueadoSiguiente + 1));
        Assert.Same(Escenas.estrellaGanada, Escenas.Get<Image>("Estrella2_2").sprite);
        Assert.Same(Escenas.estrellaVacia, Escenas.Get<Image>("Estrella2_3").sprite);
        Assert.Same(Escenas.estrellaVacia, Escenas.Get<Image>("Estrella3_1").sprite);
    }

    [Fact]
    public void UnAvisoSeMuestraSuTiempoYUnoNuevoReiniciaElTiempo()
    {
        AbrirSeleccion();
        ManagerAvisosJuego avisos = Escenas.Get<ManagerAvisosJuego>("Aviso");
        Text texto = Escenas.Get<Text>("TextoAviso");
        // The notice starts hidden and shows on the next frame after PlayAnimation.
        Assert.Equal(0, texto.alpha);
        avisos.PlayAnimation("A");
        Engine.Frame();
        Assert.Equal(1, texto.alpha);
        Engine.Run(3);
        // B arrives 3 s into A's display. 3 s later, 6 s after A, B is still shown, and by 5.1 s
        // after B it has faded. Had B not restarted the timer, the notice would have gone before 6
        // s after A.
        avisos.PlayAnimation("B");
        Engine.Run(3);
        Assert.Equal("B", texto.text);
        Assert.Equal(1, texto.alpha);
        Engine.Run(2.1f);
        Assert.Equal(0, texto.alpha);
    }

    [Fact]
    public void LosGruposSeOrdenanPorSuNombreYLosBotonesSeApaganEnLosExtremos()
    {
        AbrirSeleccion();
        GameObject grupo1 = Escenas.objetos["Grupo1"], grupo2 = Escenas.objetos["Grupo2"];
        Button atras = Escenas.Get<Button>("Anterior"), adelante = Escenas.Get<Button>("Siguiente");
        // Grupo2 is active straight after opening. Within 0.5 s only Grupo1 is, the first by name
        // order.
        Assert.True(grupo2.activeSelf);
        Engine.Run(0.5f);
        Assert.True(grupo1.activeSelf);
        Assert.False(grupo2.activeSelf);
        // At the first group Anterior is disabled and its image dimmed to alpha 128/255. Moving to
        // the last group disables Siguiente and restores Anterior to full alpha 1.
        Assert.False(atras.enabled);
        Assert.Equal(128 / 255f, atras.image.color.a, 3);

        Escenas.Click("Siguiente");
        Assert.True(grupo2.activeSelf);
        Assert.False(grupo1.activeSelf);
        Assert.False(adelante.enabled);
        Assert.True(atras.enabled);
        Assert.Equal(1, atras.image.color.a);

        Escenas.Click("Anterior");
        Assert.True(grupo1.activeSelf);
        Assert.False(atras.enabled);
        Assert.True(adelante.enabled);
    }
}

public class TiendaTests : Prueba
{
    private static void AbrirTienda(string desde)
    {
        // desde is saved as the scene the shop came from. null leaves the key unset, as on a fresh
        // install.
        if (desde != null) PlayerPrefs.SetString(CadenaMensajes.clave_nivel_a_cargar, desde);
        Escenas.Cargar("BuyCar");
        Engine.Frame();
    }

    [Fact]
    public void UnAnuncioVistoSuma1000DeOroYJugarLlevaALaSeleccion()
    {
        AbrirTienda(CadenaMensajes.menu_principal);
        Assert.Equal("0", Escenas.Get<Text>("TotalMoney").text);
        // Watching an ad adds 1000 gold: the label shows it after one frame and clave_GOLD holds
        // it. JugarTienda then records BuyCar as the origin for LevelSelect.
        Escenas.Click("VerAnuncio");
        Engine.Frame();
        Assert.Equal("1000", Escenas.Get<Text>("TotalMoney").text);
        Assert.Equal(1000, PlayerPrefs.GetInt(CadenaMensajes.clave_GOLD));

        Escenas.Click("JugarTienda");
        Engine.Run(0.7f);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Assert.Equal("BuyCar", PlayerPrefs.GetString(CadenaMensajes.clave_nivel_a_cargar));
    }

    [Fact]
    public void UnAnuncioSoloPagaALaTiendaAbiertaAunqueSeHayaAbiertoAntes()
    {
        PlayerPrefs.SetInt(CadenaMensajes.clave_GOLD, 500);
        Escenas.Cargar("MenuPrincipal");
        // Goes shop, back to the menu, shop again through real scene loads, checking each scene
        // that loaded.
        string[] cargadas = new[] { "Tienda", "Atras", "Tienda" }.Select(boton =>
        {
            Engine.Frame();
            Escenas.Click(boton);
            return Escenas.CorrerHastaCarga(2);
        }).ToArray();
        Assert.Equal(new[] { "BuyCar", "MenuPrincipal", "BuyCar" }, cargadas);
        Engine.Frame();
        Escenas.Click("VerAnuncio");
        // The test expects each ad to pay only the shop now open: 500 becomes 1500, then 2500,
        // never more per ad.
        Assert.Equal(1500, PlayerPrefs.GetInt(CadenaMensajes.clave_GOLD));
        Escenas.Click("VerAnuncio");
        Assert.Equal(2500, PlayerPrefs.GetInt(CadenaMensajes.clave_GOLD));
    }

    [Theory]
    [InlineData(null, "Escena_Ciudad_01_build")]
    [InlineData("Escena_Ciudad_03_build", "Escena_Ciudad_03_build")]
    public void JugarSinVenirDelMenuCargaElNivelGuardadoOElPrimero(string guardado, string esperado)
    {
        AbrirTienda(guardado);
        Escenas.Click("JugarTienda");
        Engine.Run(0.7f);
        Assert.Equal(esperado, Application.loadedLevelName);
    }

    [Fact]
    public void EscapeVuelveAlMenuUnaSolaVez()
    {
        AbrirTienda(CadenaMensajes.menu_principal);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        // Escape pressed twice a frame apart must still load MenuPrincipal once, counted from the
        // log by Cargas.
        Engine.KeyDown(KeyCode.Escape);
        Engine.Run(0.7f);
        Assert.Equal(1, Cargas("MenuPrincipal"));
    }

    [Fact]
    public void AtrasVuelveALaEscenaDeAnunciosSiSeVinoDeAlli()
    {
        // With the ad scene as origin, Atras returns to Escena_AD, not to the main menu.
        AbrirTienda(CadenaMensajes.nivel_AD);
        Escenas.Click("Atras");
        Engine.Run(0.7f);
        Assert.Equal("Escena_AD", Application.loadedLevelName);
    }

    [Fact]
    public void ElTaxiEntraSaleYGiraLasRuedas()
    {
        AbrirTienda(null);
        GameObject taxi = Escenas.objetos["Taxi"];
        Animator cuerpo = taxi.GetComponent<Animator>(), rueda = Escenas.Get<Animator>("RuedaTrasera");
        // The animation events are driven by SendMessage. Wheels spin on entry until
        // DejarDeGirarRuedasEntrada. ActivarSalida moves the body to the exit state and spins them
        // again, ActivarEntrada moves it back, and TerminoSalidaAuto deactivates the taxi.
        Assert.True(rueda.GetBool("girar"));
        taxi.SendMessage("DejarDeGirarRuedasEntrada"); // an animation event
        Assert.False(rueda.GetBool("girar"));
        taxi.GetComponent<ControlAnimacionTaxiBuyCar>().ActivarSalida();
        Assert.Equal(Animator.StringToHash("AnimacionTaxisBuyCarSalida"), cuerpo.currentState);
        Assert.True(rueda.GetBool("girar"));
        taxi.GetComponent<ControlAnimacionTaxiBuyCar>().ActivarEntrada();
        Assert.Equal(Animator.StringToHash("AnimacionTaxisBuyCar"), cuerpo.currentState);
        taxi.SendMessage("DejarDeGirarRuedasSalida");
        taxi.SendMessage("TerminoSalidaAuto");
        Assert.False(taxi.activeSelf);
    }
}

public class PantallaDeAnunciosTests : Prueba
{
    private static void AbrirAnuncios()
    {
        PlayerPrefs.SetFloat(CadenaMensajes.clave_volumen, 0.3f);
        Escenas.Cargar("Escena_AD");
        Engine.Frame();
    }

    [Fact]
    public void EscapeSaleAlMenuUnaSolaVezTrasElFade()
    {
        AbrirAnuncios();
        // The volume saved as 0.3 is applied to AudioListener as the ad scene opens.
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.True(Escenas.Get<AudioSource>("ManagerAD").isPlaying);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Engine.KeyDown(KeyCode.Escape);
        // Two Escapes give one menu load, and only after the fade: nothing is requested at 1.9 s,
        // the menu has loaded by 2.1 s.
        Engine.Run(1.9f);
        Assert.Null(Engine.levelRequested);
        Engine.Run(0.2f);
        Assert.Equal(1, Cargas("MenuPrincipal"));
    }

    [Fact]
    public void MasJuegosMuestraLaPaginaDeLaRedDeAnunciosTrasElFade()
    {
        AbrirAnuncios();
        Escenas.Click("MasJuegos");
        // MasJuegos locks the panel at once. After the roughly 2 s fade the more-apps page is
        // logged and the scene's audio has stopped.
        Assert.False(Escenas.Get<CanvasGroup>("PanelAD").interactable);
        Engine.Run(2.1f);
        Assert.True(Registro("more apps page shown"));
        Assert.False(Escenas.Get<AudioSource>("ManagerAD").isPlaying);
    }
}

public class FadesTests : Prueba
{
    /// <summary>
    /// Builds a panel with an Image and a child Button whose disabled color is opaque red, all
    /// inside one scene-load callback. T is added last so the caller can set its fields in that
    /// same callback.
    /// </summary>
    private static GameObject Panel<T>(System.Action<T> configurar) where T : Component
    {
        GameObject panel = null;
        Engine.LoadScene("Prueba", () =>
        {
            panel = new GameObject("Panel");
            panel.AddComponent<Image>();
            GameObject boton = new GameObject("Boton");
            boton.transform.parent = panel.transform;
            boton.AddComponent<Button>().colors = new ColorBlock { disabledColor = new Color(1, 0, 0, 1) };
            configurar(panel.AddComponent<T>());
        });
        return panel;
    }

    [Fact]
    public void AnimacionFadeGUIBloqueaAlDesaparecerYDesbloqueaAlAparecer()
    {
        GameObject panel = Panel<AnimacionFadeGUI>(f => f.iniciarDesactivado = true);
        Image imagen = panel.GetComponent<Image>();
        Button boton = panel.GetComponentInChildren<Button>();
        // Started hidden: the image is off, the CanvasGroup blocks input and child buttons lose
        // their tint transition.
        Assert.False(imagen.enabled);
        Assert.False(panel.GetComponent<CanvasGroup>().interactable);
        Assert.Equal(Selectable.Transition.None, boton.transition);

        // Reset restores interaction and tint at once, while the image comes back on the next
        // frame at alpha 1.
        panel.GetComponent<AnimacionFadeGUI>().Reset();
        Assert.True(panel.GetComponent<CanvasGroup>().interactable);
        Assert.Equal(Selectable.Transition.ColorTint, boton.transition);
        Engine.Frame();
        Assert.True(imagen.enabled);
        Assert.Equal(1, imagen.alpha);

        // ResetReversa makes buttons non-interactable at once, and the image goes to alpha 0 on
        // the next frame.
        panel.GetComponent<AnimacionFadeGUI>().ResetReversa();
        Assert.False(boton.interactable);
        Engine.Frame();
        Assert.Equal(0, imagen.alpha);
    }

    [Fact]
    public void FadeAlphaTweenUIHaceSuFadeInicialYSeEliminaSiSeLoPide()
    {
        // The fade to 0.5 lands within one frame. With eliminarControlDespDePrimerInicio the whole
        // panel object is gone within a second.
        GameObject panel = Panel<FadeAlphaTweenUI>(f => { f.toTargetAlfa = 0.5f; f.eliminarControlDespDePrimerInicio = true; });
        Image imagen = panel.GetComponent<Image>();
        Assert.Equal(1, imagen.alpha);
        Engine.Frame();
        Assert.Equal(0.5f, imagen.alpha);
        Engine.Run(1);
        Assert.True(panel == null);
    }

    [Fact]
    public void FadeAlphaTweenUIDeCeroACeroQuitaSoloElComponente()
    {
        // A fade from 0 to 0 removes only the FadeAlphaTweenUI component. The panel and its image
        // stay, at alpha 0.
        GameObject panel = Panel<FadeAlphaTweenUI>(f => f.fromAlfa = 0);
        Engine.Run(1.1f);
        Assert.Null(panel.GetComponent<FadeAlphaTweenUI>());
        Assert.Equal(0, panel.GetComponent<Image>().alpha);
    }

    [Fact]
    public void DesactivarInteractividadUIBloqueaYDesbloqueaALosSegundosDados()
    {
        GameObject panel = Panel<DesactivarInteractividadUI>(d => { d.iniciarDesactivado = true; d.tiempoParaActivarDelayed = 2; });
        Button boton = panel.GetComponentInChildren<Button>();
        Assert.False(panel.GetComponent<CanvasGroup>().interactable);
        // While blocked, the child button's disabled color is made fully transparent. After
        // tiempoParaActivarDelayed of 2 s input returns and the alpha is back to 1.
        Assert.Equal(0, boton.colors.disabledColor.a);
        Engine.Run(2);
        Assert.True(panel.GetComponent<CanvasGroup>().interactable);
        Assert.Equal(1, boton.colors.disabledColor.a);
    }
}

public class BotonesTests : Prueba
{
    [Fact]
    public void UnClickAnimaElBotonYSuenaElClick()
    {
        Escenas.Cargar("MenuPrincipal");
        Engine.Frame();
        Escenas.Click("Opciones");
        // Clicking a menu button plays ScaleButton on that button's own Animation and the click
        // clip on SonidoClick.
        Animation animacion = Escenas.objetos["Opciones"].animation;
        Assert.True(animacion.isPlaying);
        Assert.Equal("ScaleButton", animacion.clip.name);
        AudioSource sonido = Escenas.Get<AudioSource>("SonidoClick");
        Assert.True(sonido.isPlaying);
        Assert.Equal("BUTTON Clean Tap (mono)", sonido.clip.name);
    }
}

public class EnElNivelTests : Prueba
{
    /// <summary>
    /// Keeps the sender of the OnReiniciandoAmbulancia message, so the test can see who raised the
    /// restart.
    /// </summary>
    private class Oyente : MonoBehaviour
    {
        public Component emisor;
        void OnReiniciandoAmbulancia(Component sender) { emisor = sender; }
    }

    [Fact]
    public void LaCamaraSigueAlJugadorYLasParticulasVanASuCapa()
    {
        Escenas.Cargar("Escena_Ciudad_01_build");
        Engine.Frame();
        // After one frame the camera follows the player's CentroDeMasa transform and the smoke
        // renders on the Foreground sorting layer.
        Assert.Same(Escenas.objetos["CentroDeMasa"].transform, Escenas.Get<CamSmoothFollow>("Camara").target);
        Assert.Equal("Foreground", Escenas.Get<Renderer>("Humo").sortingLayerName);
    }

    [Fact]
    public void SoloElJugadorQueCaeAlAguaAvisaDelReinicio()
    {
        Escenas.Cargar("Escena_Ciudad_01_build");
        Oyente oyente = new GameObject("Ambulancia").AddComponent<Oyente>();
        GameObject agua = Escenas.objetos["Agua"];
        // A collider not from the player (Roca) makes the water send nothing. Only the Jugador
        // collider triggers the message, with the water's CatchAllAgua as sender. No frame is run,
        // so only the trigger message drives this.
        agua.SendMessage("OnTriggerEnter", new GameObject("Roca").AddComponent<Collider>());
        Assert.Null(oyente.emisor);
        agua.SendMessage("OnTriggerEnter", Escenas.Get<Collider>("Jugador"));
        Assert.Same(agua.GetComponent<CatchAllAgua>(), oyente.emisor);
    }
}

public class OroTests : Prueba
{
    [Fact]
    public void ElOroSeCargaSeSumaDelNivelYSeGuarda()
    {
        PlayerPrefs.SetInt(CadenaMensajes.clave_GOLD, 500);
        Score score = Singleton<ScoreManager>.Instance.score;
        // totalGold reads the 500 stored just before the instance is reached.
        Assert.Equal(500, score.totalGold);
        score.levelGold = 300;
        // fixStatus folds level gold into the total (500 + 300 = 800) and zeroes levelGold without
        // saving. Only saveStatus writes the 800 to PlayerPrefs.
        score.fixStatus();
        Assert.Equal(800, score.totalGold);
        Assert.Equal(0, score.levelGold);
        Assert.Equal(500, PlayerPrefs.GetInt(CadenaMensajes.clave_GOLD));
        score.saveStatus();
        Assert.Equal(800, PlayerPrefs.GetInt(CadenaMensajes.clave_GOLD));
    }
}
