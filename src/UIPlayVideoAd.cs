/*
 * Shows a video ad through a CalneniaTapjoy component found by object name, a tenth of a second
 * after each click, and stores the request day.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIPlayVideoAd : MonoBehaviour
{
    private CalneniaTapjoy tapjoy;

    void Start()
    {
        // The lookup runs once at Start, so if the object is absent every later click does
        // nothing.
        GameObject tapjoyObj = GameObject.Find("calneniaTapjoy");
        if (tapjoyObj != null) {
            tapjoy = tapjoyObj.GetComponent<CalneniaTapjoy>();
        }
    }

    void OnClick() {
        StartCoroutine(OpenVideo());
    }

    private IEnumerator OpenVideo()
    {
        yield return new WaitForSeconds(0.1f);
        if (tapjoy != null) {
            // The saved day string is the year followed by the unpadded day of year, so day 5 ends
            // in 5.
            tapjoy.CalneniaShowVideo ();
                // save date of play video
                PlayerPrefs.SetString("videoToday", System.DateTime.Today.Year.ToString()+System.DateTime.Today.DayOfYear.ToString());
        }
    }
}
