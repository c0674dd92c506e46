/*
 * Toggles the arcade TV filter component on the main camera each time CrtOff is called.
 */
using UnityEngine;

public class Option : MonoBehaviour {


    public GameObject MainCamera;
    int _onOff = 0;
	// Use this for initialization
	void Start () {

    }
    public void CrtOff()
    {
        _onOff++;
        // The parity of the call count decides: the first call (count 1) disables the filter, and
        // the second re-enables it.
        if (_onOff % 2 == 0)
        {
            MainCamera.GetComponent<CameraFilterPack_TV_ARCADE>().enabled = true;
        }
        else
        {
            MainCamera.GetComponent<CameraFilterPack_TV_ARCADE>().enabled = false;
        }
    }

}
