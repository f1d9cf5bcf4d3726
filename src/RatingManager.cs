/*
 * Decides at scene start whether to show a rating popup, unless a stored opt-out flag is nonzero.
 * A timestamp kept in PlayerPrefs is seeded on first launch and reset whenever the popup is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;


public class RatingManager : MonoBehaviour
{
    void Awake()
    {
    }
    void Start()
    {
        if (PlayerPrefs.GetInt("NeverRate") == 0)
        {
            // On first launch the stored timestamp equals now, so the popup waits at least five
            // minutes.
            if (PlayerPrefs.GetInt("GettingFirstInstance") == 0)
            {
                PlayerPrefs.SetString("oldDateTime",DateTime.Now.ToString());
                PlayerPrefs.SetInt("GettingFirstInstance", 1);
                PlayerPrefs.Save();
            }
            DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString("oldDateTime"));
            DateTime newDate = DateTime.Now;
             
            TimeSpan ts = newDate - oldDate;
           
            if (SceneManager.GetActiveScene().buildIndex == 0 && ts.TotalMinutes >= 5) {
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().showRatingPopup();
                // Resetting the timestamp restarts the wait: shown at 10:00, the next showing
                // needs 10:05 or later.
                PlayerPrefs.SetString("oldDateTime", newDate.ToString());
            }
            
            
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }
   
}
