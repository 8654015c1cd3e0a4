// Stand-in for the game's "Config" component, which the main menu adds by name. No file of the
// program says what it does or calls a member of it, so it is empty.
using UnityEngine;

public class Config : MonoBehaviour { }
