/*
 * On Unity's Start, configures a DirectTap Starter's icon position and full-screen orientation,
 * then starts it.
 */
using UnityEngine;
using DirectTapPluginAndroid;

public class DirectAdStart : MonoBehaviour
{
    void Start()
    {
        new Starter("YOUR_DIRECTTAP_APP_ID")
                .SetIconPosition("'bottom'")
                .SetFullScreenOrientation(2)
                .Start();
    }
}
