// Stand-in for the asset-store CRT image effect CameraFilterPack_TV_ARCADE: only switched on and off, draws nothing.
using UnityEngine;

public class CameraFilterPack_TV_ARCADE : MonoBehaviour
{
}
