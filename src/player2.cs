/*
 * Keeps a level-select object alive across scene loads and, when it starts, unlocks level buttons
 * according to the level saved in PlayerPrefs under the key level. Buttons 2 to 10 are disabled
 * first, and then each one whose number is not above the saved value is enabled again.
 * level1_button is never changed here.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Advertisements;

public class player2 : MonoBehaviour
{
    public Transform level1_button;
    public Transform level2_button;

    public Transform level3_button;
    public Transform level4_button;
    public Transform level5_button;
    public Transform level6_button;
    public Transform level7_button;
    public Transform level8_button;

    public Transform level9_button;
    public Transform level10_button;
    public bool sounds_enabled;
    public int s;
    public int setlevel;

    public int mylevel;

    void Awake()
    {
        // The object and its fields survive new scene loads; Start runs once in its lifetime, so
        // the button states are not worked out again on later loads.
        DontDestroyOnLoad (gameObject);
    }

    void Start()
    {
        
        level2_button.GetComponent<Button> ().interactable = false;
        level3_button.GetComponent<Button> ().interactable = false;
        level4_button.GetComponent<Button> ().interactable = false;
        level5_button.GetComponent<Button> ().interactable = false;
        level6_button.GetComponent<Button> ().interactable = false;
        level7_button.GetComponent<Button> ().interactable = false;
        level8_button.GetComponent<Button> ().interactable = false;
        level9_button.GetComponent<Button> ().interactable = false;
        level10_button.GetComponent<Button> ().interactable = false;
        if (PlayerPrefs.HasKey ("level")) {
            mylevel = PlayerPrefs.GetInt ("level");
        } else {
          
            // On a first run this stores 1, so the read below gives 1 and only level1 stays
            // usable.
            PlayerPrefs.SetInt ("level", 1);
        }

     mylevel= PlayerPrefs.GetInt ("level");
        // Button n+1 unlocks when mylevel is above n: a saved 4 enables buttons 2, 3 and 4 and
        // leaves 5 to 10 disabled, and any value of 10 or more enables all of them.
        if (mylevel > 1) {
            level2_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 2) {
            level3_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 3) {
            level4_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 4) {
            level5_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 5) {
            level6_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 6) {
            level7_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 7) {
            level8_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 8) {
            level9_button.GetComponent<Button> ().interactable = true;
        }
        if (mylevel > 9) {
            level10_button.GetComponent<Button> ().interactable = true;
        }

    }

}
