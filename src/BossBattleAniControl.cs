/*
 * Fires named triggers on the Animators of the hero and boss objects, so other scripts and
 * animation events can drive both characters through one component. Each call looks up the
 * Animator and sets one trigger, and nothing is kept between calls.
 */
using UnityEngine;

public class BossBattleAniControl : MonoBehaviour
{
    public GameObject Hero;
    public GameObject Boss;

    // Use this for initialization
    void Start ()
    {
	
	}
	
    #region HeroAni
	public void HeroRun()
    {
        Hero.GetComponent<Animator>().SetTrigger("Run");
    }

    public void HeroIdle()
    {
        Hero.GetComponent<Animator>().SetTrigger("Idle");
    }

    public void HeroJump()
    {
        Hero.GetComponent<Animator>().SetTrigger("Jump");
    }

    public void HeroLanding()
    {
        Hero.GetComponent<Animator>().SetTrigger("Landing");
    }

    /// <summary>
    /// Played by BossBattle.BossAttackCheck when the player's slash lands.
    /// </summary>
    public void HeroIlsum()
    {
        Hero.GetComponent<Animator>().SetTrigger("Ilsum");
    }

    /// <summary>
    /// Played by BossBattle.Judge when no slash landed in the round.
    /// </summary>
    public void HeroDie()
    {
        Hero.GetComponent<Animator>().SetTrigger("Death");
    }
    #endregion

    #region BossAni

    public void BossRun()
    {
        Boss.GetComponent<Animator>().SetTrigger("Run");
    }

    public void BossIdle()
    {
        Boss.GetComponent<Animator>().SetTrigger("Idle");
    }

    public void BossIlsum()
    {
        Boss.GetComponent<Animator>().SetTrigger("Ilsum");
    }
    public void BossJump()
    {
        Boss.GetComponent<Animator>().SetTrigger("Jump");
    }

    public void BossLanding()
    {
        Boss.GetComponent<Animator>().SetTrigger("Landing");
    }

    public void BossDisapear()
    {
        Boss.GetComponent<Animator>().SetTrigger("Disappear");
    }

    public void HeroDisapear()
    {
        Hero.GetComponent<Animator>().SetTrigger("Disappear");
    }

    public void HeroAttack()
    {
        Hero.GetComponent<Animator>().SetTrigger("Attack");
    }

    public void BossAttack()
    {
        Boss.GetComponent<Animator>().SetTrigger("Attack");
    }

    /// <summary>
    /// Judge uses BossHit while BossLifeCount is above zero and BossDie once it reaches zero or
    /// below.
    /// </summary>
    public void BossHit()
    {
        Boss.GetComponent<Animator>().SetTrigger("Hit");
    }

    public void BossDie()
    {
        Boss.GetComponent<Animator>().SetTrigger("Death");
    }
    #endregion
}
