/*
 * Each time the object is enabled, plays one of two inspector-named clips, chosen by a saved
 * integer preference.
 */
using UnityEngine;

/*
this script control Animation in obj Evolution
*/

public class EvolutionAnimControl : MonoBehaviour
{
	public string normalAnimName;
	public string lastAnimName;

    void OnEnable()
    {
        // An unset preference reads as 0, so the normal clip plays unless 19 was stored.
        if (PlayerPrefs.GetInt("popObj", 0) == 19)
        {
            animation.Play(lastAnimName);
        }
        else
        {
            animation.Play(normalAnimName);
        }

    }
}
