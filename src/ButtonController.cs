/*
 * Flips a shared static gear flag on each press and shows the matching sprite on the button's
 * second child image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonController : MonoBehaviour {



    public Sprite[] gearButtons;

    public static bool gear;

    void Awake()
    {
    }

    void Start()
    {

        // Static fields outlive scene reloads, so Start puts the flag back to off.
        gear = false;

    }

    void Update()
    {
    }

    /// <summary>
    /// gearButtons needs at least two entries: index 1 shows gear on, index 0 off.
    /// </summary>
    public void BreakButton()
    {
        gear = !gear;

        if (gear == true)
        {


            transform.GetChild(1).GetComponent<Image>().sprite = gearButtons[1];



        }

        if (gear == false)
        {


            transform.GetChild(1).GetComponent<Image>().sprite = gearButtons[0];



        }

    }











}
