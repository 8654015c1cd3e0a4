/*
 * Holds the game's shared string constants: UI messages, Unity tags, scene names, PlayerPrefs keys
 * and Resources paths. Most keys are prefixed with nombre_juego, so changing that value makes
 * every previously saved PlayerPrefs value unreachable under the new keys.
 */
using UnityEngine;

/// <summary>
/// The class has only static readonly strings and is never instantiated in the code shown.
/// </summary>
public class CadenaMensajes{

    //GAME NAME
    public static readonly string nombre_juego = "LIMO_1";


    /// <summary>
    /// The two unlock strings are built from nombre_juego plus fixed text, with no separator after
    /// the prefix in desbloqueoInicio.
    /// </summary>
    public static readonly string desbloqueoInicio = nombre_juego + "LEVEL ";
    public static readonly string desbloqueoFinal = nombre_juego + " UNLOCKED";
    public static readonly string cargando = "LOADING";

    /// <summary>
    /// These are messages for the level-selection manager. Two of them hold identical text.
    /// </summary>
    public static readonly string managerNiveles_Ya_Desbloqueo = "LEVEL UNLOCKED";
    public static readonly string managerNiveles_Esta_Desbloqueado = "THIS LEVEL IS UNLOCKED";
    public static readonly string managerNiveles_Esta_Bloqueado_Anterior = "YOU NEED THE LAST LEVEL";
    public static readonly string managerNiveles_Falta_Superar_Anterior = "YOU NEED THE LAST LEVEL";
    public static readonly string managerNiveles_Falta_Dinero = "NO MONEY, GO TO WORK! DON'T BE LAZY";

    public static readonly string buy_car_Falta_Dinero = "NOT ENOUGH MONEY";

    /// <summary>
    /// These are in-game notices. ManagerAvisosJuego.PlayAnimation is the kind of receiver that
    /// shows text like this.
    /// </summary>
    public static readonly string juego_PacienteLlamando = "A PASSENGER IS CALLING";
    public static readonly string juego_PacienteMurio = "YOU DIDN'T GET TO THE PASSENGER";
    public static readonly string juego_NombreEnfermoEnJuego = "ENFERMO";
    public static readonly string juego_Paciente_En_Ambulancia = "HURRY UP, GET TO THE DESTINATION";
    public static readonly string juego_Salvado_El_Paciente = "GREAT WORK! YOU REACH THE DESTINATION";
    /// <summary>
    /// The REACH and NEEDED labels contain padding spaces for aligning counters on screen, so they
    /// should not be trimmed.
    /// </summary>
    public static readonly string juego_Pacientes_Salvados_GUI = "REACH    :    ";
    public static readonly string juego_Pacientes_Salvados_GUI_Separacion = "   /   ";
    public static readonly string juego_Pacientes_Resumen_SAVED = "    REACH   :   ";
    public static readonly string juego_Pacientes_Resumen_NEEDED = "NEEDED   :   ";
    public static readonly string juego_Ganado = "YOU   WIN";
    public static readonly string juego_Perdido = "TRY   AGAIN";

    //TAGS
    public static readonly string tagJugador = "Jugador";
    /// <summary>
    /// Each tag value must match a tag defined in the Unity project, because lookups by an unknown
    /// tag fail at runtime.
    /// </summary>
    public static readonly string tag_buy_car = "moneda_buy_car";
    public static readonly string tag_imagen_resaltado = "imagen_resaltado";
    public static readonly string tag_botones_taxi = "tag_botones_taxi";

    public static readonly string tag_texto_buy = "tag_texto_buy";
    public static readonly string tag_texto_precio = "tag_texto_precio";

    /// <summary>
    /// These tags identify the level-group panel and its back and forward buttons.
    /// </summary>
    public static readonly string tag_panel_grupo_niveles = "PanelGrupoNiveles";
    public static readonly string tag_atras_seleccion_nivel = "BotonAtrasSeleccionNivel";
    public static readonly string tag_adelante_seleccion_nivel = "BotonAdelanteSeleccionNivel";
    //END TAGS

    //NOMBRE ESCENAS
    public static readonly string nivel_Next = "NEXT";
    /// <summary>
    /// Scene names must match scenes in the build. ManagerAD loads menu_principal as a scene, and
    /// GUINivel also uses it as a tag to find ManagerSeleccionNivel.
    /// </summary>
    public static readonly string nivel_AD = "Escena_AD";
    public static readonly string menu_principal = "MenuPrincipal";
    public static readonly string menu_buy_car = "BuyCar";
    public static readonly string menu_level_select = "LevelSelect";

    //FIN  NOMBRE ESCENAS

    //PARAMETROS
    public static readonly string nombre_animacion_girar_rueda = "girar";

    /// <summary>
    /// These are PlayerPrefs keys. Per-level keys get the level number appended by GUINivel; for
    /// example, level 3 reads clave_CantEstrellas + "3".
    /// </summary>
    public static readonly string clave_volumen = nombre_juego + "VOLUMEN";
    public static readonly string clave_NivelSuperado = nombre_juego + "_NIVEL_SUPERADO";
    public static readonly string clave_NivelBloqueadoSiguiente = nombre_juego + "ESTA_BLOQUEADO";
    /// <summary>
    /// GUINivel stores an int star count under this key per level, and that count is used to index
    /// the star images.
    /// </summary>
    public static readonly string clave_CantEstrellas = nombre_juego + "_CANT_ESTRELLAS";
    public static readonly string clave_CantNiveles = nombre_juego + "CANT_NIVELES";
    public static readonly string clave_nivel_a_cargar = nombre_juego + "NIVEL_A_CARGAR";
    public static readonly string clave_taxi_a_cargar = nombre_juego + "TAXI_A_CARGAR";
    public static readonly string nombre_taxi_por_defecto = nombre_juego + "nombrePathJugador";
    public static readonly string nombre_primer_nivel = nombre_juego + "FIRST_LEVEL";
    /// <summary>
    /// This key is a prefix, and callers append a vehicle identifier to it.
    /// </summary>
    public static readonly string clave_taxi_desbloqueado = nombre_juego + "DESBLOQUEADO_VEHICULO_";
    public static readonly string clave_GOLD = nombre_juego + "CartoonRaceGold";
    public static readonly string clave_CarName = nombre_juego + "CarBuyNumer";
    public static readonly string clave_primer_inicio_juego = nombre_juego + "YA_INICIO_JUEGO_CREAR_XML";
    public static readonly string clave_IAS_ADSLOT = nombre_juego + "IAS_ADSlot_";

    //FIN PARAMETROS


    //PATHS
    public static readonly string nombrePathsPrefabs = "Prefabs/Enfermos/";
    /// <summary>
    /// Paths under Resources are relative to a Resources folder and have no file extension, as
    /// Resources.Load requires.
    /// </summary>
    public static readonly string nombrePathXML = "Level_Settings/";
    public static readonly string mainRootXML = "StartingVars";
    public static readonly string nombrePathImagenesCalles = "Calles_Level/";
    public static readonly string nombrePathAudio = "Audio/";
    public static readonly string nombreBaseAudio = "CLIP_";
    public static readonly string nombrePathJugador = "Jugador/";
    /// <summary>
    /// AnimationButton joins this folder with nombreAnimBoton to load its clip.
    /// </summary>
    public static readonly string nombrePathAnimBoton = "Animaciones/";
    //FIN PATHS

    public static readonly string nombreCallesNulas = "CALLE_NULA";
    public static readonly string nombreArchivoConfiguracionComprasAutos = "/ValoresBuyCar.xml";
    public static readonly string nombreArchivoConfiguracionComprasAutosPorDefecto = "ValoresBuyCarPorDefecto";
    public static readonly string nombrePathsAtlases = "GUI/Atlases/";
    public static readonly string nombreAtlasNGUIJuego = "AtlasRadarNGUI";
    public static readonly string nombreNivelBase = "Level_";
    /// <summary>
    /// This name is used both as the Resources file name and as the clip name inside the Animation
    /// component.
    /// </summary>
    public static readonly string nombreAnimBoton = "ScaleButton";

 
}
