/*
 * Swaps the sprites on four hero images between two frame sets, idle and win, picked by one index
 * into parallel sprite arrays; selecting a hero shows its win frames and then fires the Animator's
 * "Select" trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class NinjaShopAnimation : MonoBehaviour {

    public Image[] HeroIdle;

    public Sprite[] HeroIdle0;
    public Sprite[] HeroIdle1;
    public Sprite[] HeroIdle2;
    public Sprite[] HeroIdle3;

    public Sprite[] HeroWin0;
    public Sprite[] HeroWin1;
    public Sprite[] HeroWin2;
    public Sprite[] HeroWin3;

    public void Seleclt(int _no)
    {
        NinjaWinChange(_no);

        GetComponent<Animator>().SetTrigger("Select");
    }

    public void NinjaIdleChange(int _no)
    {
        // Image k reads from array HeroIdlek or HeroWink, so all eight arrays must share one hero
        // order.
        HeroIdle[0].sprite = HeroIdle0[_no];
        HeroIdle[1].sprite = HeroIdle1[_no];
        HeroIdle[2].sprite = HeroIdle2[_no];
        HeroIdle[3].sprite = HeroIdle3[_no];
    }

    public void NinjaWinChange(int _no)
    {
        HeroIdle[0].sprite = HeroWin0[_no];
        HeroIdle[1].sprite = HeroWin1[_no];
        HeroIdle[2].sprite = HeroWin2[_no];
        HeroIdle[3].sprite = HeroWin3[_no];
    }


}
