/*
 * Moves the camera toward the player every frame while GM2.Instance.IsCameraMove is set. Once the
 * camera has gone LimitMove past its last stop, it snaps to a fixed x for the current round and
 * clears that flag, which stops tracking. PerfectMivolorCamera zooms in briefly with the camera
 * and MivolorEffect pushed apart, and a coroutine undoes this half a second later.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// Dead zone on each axis: the player must be farther than this from the camera before the
    /// camera follows.
    /// </summary>
    public float xMargin = 1f;
    public float yMargin = 1f;
    public float xSmooth = 8f;
    public float ySmooth = 8f;
    public Vector2 maxXAndY;
    public Vector2 minXAndY;
    public GameObject MivolorEffect;
    public float LimitMove;
    /// <summary>
    /// X of the last stop. It starts at the camera's x in Awake and is reset on each snap.
    /// </summary>
    public float _lastPosx;
    private Vector3 _myPosition;
    public Transform player;
    public float Distance;
    public float Speed;

    private void Awake()
    {
        _myPosition = transform.position;
        _lastPosx = transform.position.x;
    }

    private bool CheckXMargin()
    {
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }

    private bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }

    private void LateUpdate()
    {
        // LateUpdate runs after this frame's Update calls, so the camera follows where the player
        // has already moved.
        if (GM2.Instance.IsCameraMove)
        {
            TrackPlayer();
            if (transform.position.x >= _lastPosx + LimitMove)
            {
                // With CurrentGameRoundNo 3 this gives 6.61 × 2 = 13.22, so the camera jumps to
                // (13.22, 0, -10).
                _lastPosx = 6.61f * (MivolorDataCheck.Instance.CurrentGameRoundNo - 1);
                transform.position = new Vector3(_lastPosx, 0, -10);
                GM2.Instance.IsCameraMove = false;
            }
        }
    }

    public void PerfectMivolorCamera()
    {
        GetComponent<Camera>().orthographicSize = 1.5f;
        MivolorEffect.transform.position = new Vector3(MivolorEffect.transform.position.x + Distance,
            MivolorEffect.transform.position.y,
            MivolorEffect.transform.position.z);
        // The camera moves opposite to the effect by the same Distance.
        transform.position = new Vector3(transform.position.x - Distance, transform.position.y, transform.position.z);
        StartCoroutine(CameraZoomOut());
    }

    private System.Collections.IEnumerator CameraZoomOut()
    {
        yield return new WaitForSeconds(0.5f);
        MivolorEffect.transform.position = new Vector3(MivolorEffect.transform.position.x - Distance,
            MivolorEffect.transform.position.y,
            MivolorEffect.transform.position.z);
        transform.position = new Vector3(transform.position.x + Distance, transform.position.y, transform.position.z);
        // The size is set to 2.1 whatever it was before the zoom-in.
        GetComponent<Camera>().orthographicSize = 2.1f;
        yield return null;
    }

    private void TrackPlayer()
    {
        var targetX = transform.position.x;
        var targetY = transform.position.y;

        // Any x at or below -20 is raised to -20, but the clamp below still has the final say.
        if (targetX <= -20) targetX = -20;

        if (CheckXMargin())
            targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime * Speed);

        if (CheckYMargin())
            targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime * Speed);

        targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
        targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);

        transform.position = new Vector3(targetX, targetY, transform.position.z);
    }
}
