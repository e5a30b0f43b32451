using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// The level being played, numbered from 1; the menu's level buttons set it before loading scene 1.
	public static int levelno;
}
