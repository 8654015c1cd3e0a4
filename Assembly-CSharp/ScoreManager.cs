/*
 * On Awake, ScoreManager attaches a Score to the singleton's object and loads totalGold from
 * PlayerPrefs. Score holds the total and per-level gold: fixStatus moves the level gold into the
 * total and zeroes it, and saveStatus writes the total back.
 */
using UnityEngine;

public class ScoreManager : Singleton<ScoreManager> {
	public Score score;
	
	protected ScoreManager() {}
	
	void Awake() {
		score = Singleton<ScoreManager>.Instance.GetOrAddComponent<Score>();
	
		score.setUp();
	}
}

public class Score : Singleton<Score> {
	public int totalGold;
	public int levelGold;
	
	public readonly int win = 2500;
		
	public readonly string GOLD = CadenaMensajes.clave_GOLD;
	
	protected Score() {}
	
	static Score Instance {
		get {
			return null;
		}
	}

	public void setUp() {
		totalGold = PlayerPrefs.GetInt(GOLD);
	}
	
	public void saveStatus() {
		PlayerPrefs.SetInt(GOLD, totalGold);
	}
	
	public void fixStatus() {
		totalGold += levelGold;
		levelGold = 0;
	}
}
