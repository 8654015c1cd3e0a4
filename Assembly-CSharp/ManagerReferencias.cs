using UnityEngine;

/// <summary>
/// Scene objects that other scripts look up by name. The scene sets referencias, one object per
/// NOMBRES_REFERENCIAS value, in the order of the enum.
/// </summary>
public class ManagerReferencias : Singleton<ManagerReferencias> {

	public GameObject[] referencias = new GameObject[System.Enum.GetValues(typeof(NombresReferencias.NOMBRES_REFERENCIAS)).Length];

	public GameObject ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS nombre) {
		return referencias[(int)nombre];
	}
}

public class NombresReferencias {
	public enum NOMBRES_REFERENCIAS {
		CENTRO_DE_MASA_JUGADOR, PANEL_AD, TOTAL_MONEY
	}
}
