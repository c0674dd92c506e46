using UnityEngine;

/// <summary>
/// An enemy of the timed stage (Play). Each one the hero's slash zone opens over adds one to
/// Hero.IlSumCount; the golden one also sets Hero.IsGold. Needs an Animator and an
/// EnemySpriteChange on the same object.
/// </summary>
public class Enemy : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == Hero.Instance.IlSumCheck)
        {
            Hero.Instance.IlSumCount += 1;
            if (GetComponent<EnemySpriteChange>().IsGolding)
            {
                Hero.Instance.IsGold = true;
            }
        }
    }

    /// <summary>
    /// Plays the death for the slash effect _no and takes the enemy off the map at once.
    /// </summary>
    public void IlSumDie(int _no)
    {
        GetComponent<Animator>().SetTrigger("Die_" + _no);
        gameObject.SetActive(false);
    }

    public void LookAni()
    {
        GetComponent<Animator>().SetTrigger("Look");
    }
}
