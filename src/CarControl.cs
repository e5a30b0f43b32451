/*
 * Runs a level's win, fail and pause flow from the car's trigger and collision events. Staying in
 * a "Win" trigger fills a slider up to 500, then shows a complete panel and saves progress. A
 * single "Finish" hit shows the fail panel. Pause and every end panel hide the pause button, mute
 * audio, set RCCCarControllerV2.SteeringDraw and freeze time, and Resume undoes these.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class CarControl : MonoBehaviour
{

    public GameObject WinWhite;
    public GameObject WinGreen;
    public GameObject Arrow;
    public GameObject FailPanel, CompletePanel, GameCompletePanel, PausePanel;
    public GameObject PauseButton;
	public Slider WinningSlider;


	// Use this for initialization
	void Start()
    {
		// Time scale and listener volume are global and carry across scene loads, so Start undoes
		// the frozen, muted state left by Pause or an end panel.
		RCCCarControllerV2.SteeringDraw = false;
		Time.timeScale = 1;

		// At 10 per OnTriggerStay call inside the win zone, the slider needs 50 calls to go from 0
		// to 500.
		WinningSlider.maxValue = 500;
		WinningSlider.minValue= 0;
		WinningSlider.value = WinningSlider.minValue;

		AudioListener.volume = 1;
	}

    // Update is called once per frame
    void Update()
    {
		// Escape only pauses while the pause button is showing, so it does nothing once paused or
		// after an end panel.
		if (Input.GetKey (KeyCode.Escape) && PauseButton.activeSelf) {
			Pause ();
		}
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Win"))
        {
            print("Wining Collision Detect");
            WinWhite.SetActive(false);
            WinGreen.SetActive(true);

            if (WinGreen.activeInHierarchy)
            {
				WinningSlider.gameObject.SetActive (true);
				WinningSlider.value = WinningSlider.value + 10;

				// The check is for exact equality, which holds because steps of 10 from 0 land
				// exactly on 500.
				if (WinningSlider.value == WinningSlider.maxValue)
				{
					WinningSlider.gameObject.SetActive (false);
					if(MainMenu.levelno!=20)
					{

						CompletePanel.SetActive (true);
						PauseButton.SetActive (false);
						AudioListener.volume = 0;
                        RCCCarControllerV2.SteeringDraw = true;
                        // The "count" key reads 0 when unset. It rises by one only when the
                        // current level number is higher: level 3 with 2 stored saves 3, while
                        // replaying level 1 keeps 2.
                        int i = PlayerPrefs.GetInt("count");
						print("Var old value: "+ i);
						
						if (MainMenu.levelno > i)
						{
							i = i + 1;
						}
                  
						
						print("Var new value: "+ i);
						PlayerPrefs.SetInt("count", i);
                        Time.timeScale = 0;
					}

					else
					{

						// Level 20 shows the game-complete panel instead, with the same progress
						// save and freeze.
						GameCompletePanel.SetActive (true);
						PauseButton.SetActive (false);
						AudioListener.volume = 0;
                        RCCCarControllerV2.SteeringDraw = true;
                        int i = PlayerPrefs.GetInt ("count");
						print ("Var old value: " + i);

						if (MainMenu.levelno > i)
						{
							i = i + 1;
						}


						print ("Var new value: " + i);
						PlayerPrefs.SetInt ("count", i);
                        Time.timeScale = 0;
                    }



				

					
                }
            }
        }
            
            // "Lose" also hides the arrow. "LoseF" does not, and OnTriggerExit reverses its
            // effect.
            if (other.gameObject.CompareTag("Lose"))
        {
           

			WinWhite.SetActive (true);
			WinGreen.SetActive (false);
			WinningSlider.gameObject.SetActive (false);
			Arrow.SetActive (false);
        }

		if (other.gameObject.CompareTag("LoseF"))
		{
			WinWhite.SetActive (true);
			WinGreen.SetActive (false);
			WinningSlider.gameObject.SetActive (false);
        }

    }

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("LoseF"))
		{
			WinWhite.SetActive (false);
			WinGreen.SetActive (true);

			WinningSlider.gameObject.SetActive (true);
		}
	}


	void OnCollisionEnter(Collision col){
		if(col.gameObject.CompareTag("Finish")){
			// One hit on a "Finish" collider fails the level at once.
			FailPanel.SetActive (true);
			PauseButton.SetActive (false);
			WinningSlider.gameObject.SetActive (false);

			AudioListener.volume = 0;
            RCCCarControllerV2.SteeringDraw = true;
            Time.timeScale = 0;
        }
	}

	public void Pause()
	{
		PauseButton.SetActive (false);
		PausePanel.SetActive (true);
		AudioListener.volume = 0;
        RCCCarControllerV2.SteeringDraw = true;
        Time.timeScale = 0;
		
	}

	public void Menu()
	{
        Application.LoadLevel(0);
    }

	public void Resume()
	{
		PausePanel .SetActive (false);
		PauseButton.SetActive (true);
        AudioListener.volume = 1;
        RCCCarControllerV2.SteeringDraw = false;
        Time.timeScale = 1;
    }

	public void Next()
	{
        // The static level number goes up first, then the current scene index is reloaded.
        MainMenu.levelno = MainMenu.levelno + 1;
        Application.LoadLevel(Application.loadedLevel);
    }

	public void Restart()
	{
        Application.LoadLevel(Application.loadedLevel);
    }


}
