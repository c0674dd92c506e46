/*
 * On each enable, shows a number of coin objects picked by Hero2.Instance.JudgeNo, then hides them
 * and puts them back at their stored positions after three seconds.
 */
using UnityEngine;

public class CoinAction : MonoBehaviour
{
    public GameObject[] Coin;
    private int _coinCount;
    public float DefaultSpeed;
    private float _speed;
    public Vector3[] CoinPosition;

    private void Start()
    {
    }

    private void OnEnable()
    {
        // Speed is reset here, so the per-coin decrease below starts over on every enable.
        _speed = DefaultSpeed;

        MoveDefault();

        DefaultPosition();

        // JudgeNo 1–4 shows 0, 1, 3 or 5 coins. Any other value keeps the previous count, and Coin
        // needs at least five entries.
        if (Hero2.Instance.JudgeNo == 1)
        {
            _coinCount = 0;
        }
        else if (Hero2.Instance.JudgeNo == 2)
        {
            _coinCount = 1;
        }
        else if (Hero2.Instance.JudgeNo == 3)
        {
            _coinCount = 3;
        }
        else if (Hero2.Instance.JudgeNo == 4)
        {
            _coinCount = 5;
        }

        for (var i = 0; i < _coinCount; i++)
            Coin[i].SetActive(true);

        StartCoroutine(DoneDelay());
    }

    /// <summary>
    /// Runs after MoveDefault, so it records the positions just restored. Each coin gets a speed
    /// 0.3 lower than the one before it: DefaultSpeed 5 gives 4.7, 4.4, 4.1 and so on.
    /// </summary>
    private void DefaultPosition()
    {
        for (var i = 0; i < Coin.Length; i++)
        {
            CoinPosition[i] = Coin[i].transform.localPosition;

            _speed -= 0.3f;

            Coin[i].GetComponent<CoinMoving>().Speed = _speed;
        }
    }

    private void MoveDefault()
    {
        for (var i = 0; i < Coin.Length; i++)
        {
            Coin[i].SetActive(false);
            Coin[i].transform.localPosition = CoinPosition[i];
        }
    }

    private System.Collections.IEnumerator DoneDelay()
    {
        yield return new WaitForSeconds(3f);
        // Hides every coin and returns it to its recorded local position, so the next enable
        // starts from the same layout.
        MoveDefault();
        yield return null;
    }
}
