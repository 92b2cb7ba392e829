/*
 * Opens the offer wall through a CalneniaTapjoy component found by object name, a tenth of a
 * second after each click.
 */
using UnityEngine;
using System.Collections;

public class UITapjoyWall : MonoBehaviour
{
    private CalneniaTapjoy tapjoy;

    void Start()
    {
        GameObject tapjoyObj = GameObject.Find("calneniaTapjoy");
        if (tapjoyObj != null) {
            tapjoy = tapjoyObj.GetComponent<CalneniaTapjoy>();
        }
    }

    void OnClick() {
        StartCoroutine(OpenWall());
    }

    private IEnumerator OpenWall()
    {
        yield return new WaitForSeconds(0.1f);

        // The component is looked up only at Start, so a missing object leaves clicks without
        // effect.
        if (tapjoy != null) {
            tapjoy.CalneniaShowOffers ();
        }
    }
}
