using UnityEngine;

/// <summary>
/// Turns a swipe into GM2's slash. A press starts the drag; lifting the finger after it moved at
/// least MinDragDistance pixels slashes once, only in play: GM2 is Available, not DragCancel, the
/// run has started and not ended (IsGameStart), and the pause popup is closed (TimePause). Slash
/// clears Available, so the next slash waits for the next area.
/// </summary>
public class DragMoving : MonoBehaviour
{
    public float MinDragDistance = 50f;
    private Vector3 _startPos;
    private bool _isDrag;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _startPos = Input.mousePosition;
            _isDrag = true;
        }

        if (Input.GetMouseButtonUp(0) && _isDrag)
        {
            _isDrag = false;
            if (Vector3.Distance(_startPos, Input.mousePosition) >= MinDragDistance && GM2.Instance.Available && !GM2.Instance.DragCancel
                && GM2.Instance.IsGameStart && !MivolorDataCheck.Instance.TimePause)
            {
                GM2.Instance.Slash();
            }
        }
    }

    /// <summary>
    /// Drops a drag begun during the area change, so it cannot slash in the new area.
    /// </summary>
    public void Initialization()
    {
        _isDrag = false;
    }
}
