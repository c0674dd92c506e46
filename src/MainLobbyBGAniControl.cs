/*
 * Each public method fires one named trigger on the hero Animator, sets the global Time.timeScale,
 * or forwards GotoBoss to the MainLobby component on the referenced object. Because the time scale
 * is global, a call to TimeSlow that is not followed by TimeReset also stretches the half-second
 * WaitForSeconds in MainLobby.GotoBoss to five real seconds.
 */
using UnityEngine;

public class MainLobbyBGAniControl : MonoBehaviour { // 메인 Background 관련 Script

    public GameObject MainLobby;
    public Animator Hero;
    public GameObject EventChooseGUI;

    public void HeroJump() 
    {
        Hero.GetComponent<Animator>().SetTrigger("Jump");
    }

    public void HeroLanding()
    {
        Hero.GetComponent<Animator>().SetTrigger("Landing");
    }

    public void GotoBoss() // MainLobby를 통해 보스전 Scene으로 전환
    {
        MainLobby.GetComponent<MainLobby>().GotoBoss();
    }

    public void HeroIAttack()
    {
        Hero.GetComponent<Animator>().SetTrigger("Attack");
    }

    /// <summary>
    /// At 0.1, scaled time runs at a tenth of real time; TimeReset restores 1.
    /// </summary>
    public void TimeSlow()
    {
        Time.timeScale = 0.1f;
    }

    public void TimeReset()
    {
        Time.timeScale = 1f;
    }

    public void HeroRun() 
    {
        Hero.GetComponent<Animator>().SetTrigger("Run");
    }

    public void HeroIldle()
    {
        Hero.GetComponent<Animator>().SetTrigger("Idle");
    }

    public void HeroIlsum()
    {
        Hero.GetComponent<Animator>().SetTrigger("Ilsum");
    }

    public void HeroDie()
    {
        Hero.GetComponent<Animator>().SetTrigger("Death");
    }
}
