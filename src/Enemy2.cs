using UnityEngine;

/// <summary>
/// An enemy of a mission run (Play2), tagged "Enemy". Each one the hero's slash zone opens over
/// adds one to Hero2.IlSumCount and PerfectCount; each death adds one to
/// MivolorDataCheck.CurrentKill. Needs an Animator on the same object.
/// </summary>
public class Enemy2 : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == Hero2.Instance.IlSumCheck)
        {
            Hero2.Instance.IlSumCount += 1;
            Hero2.Instance.PerfectCount += 1;
        }
    }

    /// <summary>
    /// Plays the death for the slash effect _no and takes the enemy off the map at once;
    /// JocJaPattern2.MapPosDefault brings it back when its section is reset.
    /// </summary>
    public void IlSumDie(int _no)
    {
        MivolorDataCheck.Instance.CurrentKill += 1;
        GetComponent<Animator>().SetTrigger("Die_" + _no);
        gameObject.SetActive(false);
    }

    public void LookAni()
    {
        GetComponent<Animator>().SetTrigger("Look");
    }

    public void EnemyIdle()
    {
        GetComponent<Animator>().SetTrigger("Idle");
    }
}
