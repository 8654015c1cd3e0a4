/*
 * Shows one level button on the level-selection screen. It loads the locked, completed and star
 * state for level nroNivel from PlayerPrefs, shows the matching sprites, and either opens the
 * level or tries to unlock it when clicked. Level 1 is forced unlocked on first load. Every load
 * writes the values back, so all three keys exist after the first run.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUINivel: MonoBehaviour {
    public string nombreNivel = "Escena_Ciudad_01_build";
    public int nroNivel = 1;
    public Sprite spriteTexturaBloqueado;
    public Sprite spriteTexturaDesbloqueado;
    public Sprite spriteEstrellaGanada;
    public Sprite spriteEstrellaVacia;
    private ManagerSeleccionNivel managerMenu;

    private int bloqueado;
    private int cantEstrellas;
    private Image imagen;

    /// <summary>
    /// This field is static, so it is shared by every GUINivel, and each instance's Start reassigns
    /// it.
    /// </summary>
    private static ManagerNiveles managerNiveles;

    private int fueSuperado;
    private Image[] estrellas;
    private string claveNivelBloqueado = CadenaMensajes.clave_NivelBloqueadoSiguiente;
    private string claveCantEstrellas = CadenaMensajes.clave_CantEstrellas;
    private string claveNivelSuperado = CadenaMensajes.clave_NivelSuperado;

	void Start () {
        // The keys become per-level by appending the number; for example, nroNivel 2 gives
        // clave_CantEstrellas + "2".
        claveCantEstrellas = claveCantEstrellas + this.nroNivel.ToString();
        claveNivelBloqueado = claveNivelBloqueado + this.nroNivel.ToString();
        claveNivelSuperado = claveNivelSuperado + this.nroNivel.ToString();
        managerNiveles = GameObject.FindGameObjectWithTag("MANAGER_NIVEL").GetComponent<ManagerNiveles>();
        imagen = GetComponent<Image>();
        managerMenu = GameObject.FindGameObjectWithTag(CadenaMensajes.menu_principal).GetComponent<ManagerSeleccionNivel>();
        // The stars are every child Image except the first entry, which the code treats as the
        // button's own Image. At least one Image is required, because a length of 0 would give a
        // negative array size.
        Image[] todas = GetComponentsInChildren<Image>();
        estrellas = new Image[todas.Length - 1];
        for (int i = 0; i < estrellas.Length; i++){
            estrellas[i] = todas[i + 1];
        }
        Cargar();
        // Level 1 is never left locked. It is unlocked, saved, and reloaded so the sprites
        // refresh.
        if (nroNivel == 1 && bloqueado == 1){
            bloqueado = 0;
            CambiarImagen(spriteTexturaDesbloqueado);
            Guardar();
            Cargar();
        }
	}

    public void CargarNivel()
    {
        // A value of 0 means unlocked. A locked level is unlocked only if ManagerNiveles allows
        // it, and the first click only unlocks; a second click loads the level.
        if (bloqueado == 0){
            managerMenu.CargarNivel(nombreNivel);
        }else{
            if(managerNiveles.PuedeDesbloquearNivel(this.nroNivel)){
                Desbloquear();
            }
        }
    }

    public bool Desbloquear()
    {
        managerNiveles.PuedeDesbloquearOtroNivel(false);
        this.bloqueado = 0;
        CambiarImagen(spriteTexturaDesbloqueado);
        // This requires a FadeAlphaTweenUI on the same object; enabling it lets that component
        // animate the newly unlocked button.
        GetComponent<FadeAlphaTweenUI>().enabled = true;
        Guardar();
        return true;
    }

    private void CambiarImagen(Sprite nuevoSprite)
    {
        imagen.sprite = nuevoSprite;
    }

    private void Cargar(){
        // Missing keys default to locked (1), not completed (0) and no stars (0).
        if (PlayerPrefs.HasKey(claveNivelBloqueado))
        {
            this.bloqueado = PlayerPrefs.GetInt(claveNivelBloqueado);
        }else
        {
            this.bloqueado = 1;
        }

        if (PlayerPrefs.HasKey(claveNivelSuperado))
        {
            this.fueSuperado = PlayerPrefs.GetInt(claveNivelSuperado); 
        }else
        {
            this.fueSuperado = 0;
        } 

        if (PlayerPrefs.HasKey(claveCantEstrellas))
        {
            this.cantEstrellas = PlayerPrefs.GetInt(claveCantEstrellas); 
        }else
        {
            this.cantEstrellas = 0;
        } 


        if (this.bloqueado == 1)
        {
            CambiarImagen(spriteTexturaBloqueado);
        }
        else
        {
            CambiarImagen(spriteTexturaDesbloqueado);
        }
        CargarEstrellas();

        Guardar();

    }

    private void CargarEstrellas()
    {
        int i = 0; 
        // For example, with fueSuperado 1, cantEstrellas 2 and three stars, stars 0 and 1 are won
        // and star 2 is empty. If the level is not completed, all stars are empty. cantEstrellas
        // must not exceed the number of stars.
        if (fueSuperado == 1)
        {
            for (i = 0; i < cantEstrellas; i++){
                estrellas[i].sprite = spriteEstrellaGanada;
            }
        }
        for (int j = i; j < estrellas.Length; j++){
            estrellas[j].sprite = spriteEstrellaVacia;
        }

    }

    private void Guardar(){
        PlayerPrefs.SetInt(claveNivelBloqueado, bloqueado);
        PlayerPrefs.SetInt(claveNivelSuperado, fueSuperado);
        PlayerPrefs.SetInt(claveCantEstrellas, cantEstrellas);
        // Save flushes to storage immediately instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
}
