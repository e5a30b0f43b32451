/*
 * Runs a level where the car may hit "Finish" colliders three times before it fails.
 * OnCollisionEnter counts the hits and updates the label, and Update turns the third hit into the
 * fail panel. Staying in a "Win" trigger fills a slider to 500, then ends the level as complete
 * and saves progress. Pause, the end panels and Menu also make AdsManager calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class GamePlay : MonoBehaviour
{

	public GameObject WinWhite;
	public GameObject WinGreen;
	public GameObject Arrow;
	public GameObject FailPanel, CompletePanel,GameCompletePanel, PausePanel;
	public GameObject PauseButton;
	public Text Collision;
	public Slider Myslider,WinningSlider;

	/// <summary>
	/// Counts hits on "Finish" colliders. It is reset to 0 in Start and again when the fail panel
	/// opens.
	/// </summary>
	int count;
    // Use this for initialization
    void Start()
    {
		AdsManager.Instance.HideBanner ();
		count = 0;

		RCCCarControllerV2.SteeringDraw = false;

		Time.timeScale = 1;

		WinningSlider.maxValue = 500;
		WinningSlider.minValue= 0;
		WinningSlider.value = WinningSlider.minValue;

		AudioListener.volume = 1;


		AdsManager.Instance.DestroyNativeLargeTopLeft();
    }

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKey (KeyCode.Escape) && PauseButton.activeSelf) {
			Pause ();
		}

		// The fail needs exactly three hits. Setting count back to 0 stops this branch from
		// running again on later frames while time is frozen.
		if (count == 3) {
			
				FailPanel.SetActive (true);
			AdsManager.Instance.ShownativeaddLargeTopLeft ();
			PauseButton.SetActive (false);
				count = 0;
				WinningSlider.gameObject.SetActive (false);

				AudioListener.volume = 0;
				RCCCarControllerV2.SteeringDraw = true;
				Time.timeScale = 0;
			}

	}
    void OnTriggerStay(Collider other)
    {
		if (other.gameObject.CompareTag("Win"))
		{
			print("Wining Collision Detect");
				Arrow.SetActive (false);
				WinningSlider.gameObject.SetActive (true);
				// There is no WinGreen check here, so every OnTriggerStay call in a "Win" trigger
				// adds 10, and 50 calls take it from 0 to 500.
				WinningSlider.value = WinningSlider.value + 10;

				if (WinningSlider.value == WinningSlider.maxValue)
				{
					WinningSlider.gameObject.SetActive (false);
					if(MainMenu.levelno!=20)
					{

						CompletePanel.SetActive (true);
						PauseButton.SetActive (false);
						AudioListener.volume = 0;
					RCCCarControllerV2.SteeringDraw = true;
					// Saved progress moves up by one only when this level number is higher: stored
					// 4 on level 5 becomes 5.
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

						// Level 20 shows the game-complete panel instead.
						GameCompletePanel.SetActive (true);
						AdsManager.Instance.ShownativeaddLargeTopLeft ();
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

				// "Lose" shows the slider again without resetting its value.
				if (other.gameObject.CompareTag("Lose"))
				{


					WinningSlider.gameObject.SetActive (true);
					Arrow.SetActive (false);
				}

				// OnTriggerExit undoes these changes when the car leaves the "LoseF" trigger.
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
				count = count + 1;
				print ("Count Value: " + count);
				// After the second hit, for example, the label reads "Collisions 2 / 3".
				Collision.text = "Collisions " + count + " / 3";
		}
	}

	public void Pause()
	{
		PauseButton.SetActive (false);
		PausePanel.SetActive (true);
		AudioListener.volume = 0;
		RCCCarControllerV2.SteeringDraw = true;
		Time.timeScale = 0;
			AdsManager.Instance.ShowUnityAdd ();
		AdsManager.Instance.ShownativeaddLargeTopLeft ();
	}

	public void Menu()
	{
		Application.LoadLevel(0);
			AdsManager.Instance.ShowUnityAdd ();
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
        MainMenu.levelno = MainMenu.levelno + 1;
        // The static level number goes up before the same scene index reloads.
        Application.LoadLevel(Application.loadedLevel);
    }

	public void Restart()
	{
        Application.LoadLevel(Application.loadedLevel);
    }


}
