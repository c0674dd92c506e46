/*
 * Holds arrays of sprite renderers and sprites assigned in the Inspector; Start and Update are
 * empty, so no code here assigns any sprite.
 */
using UnityEngine;

public class MivolorSprtieChange : MonoBehaviour
{
    public SpriteRenderer[] HeroMivolor;
    public Sprite[] Mivolor2;
    public SpriteRenderer[] GoodRun;
    public Sprite[] Run_0;
    public Sprite[] Run_1;
    public Sprite[] Run_2;
    public SpriteRenderer[] GoodSlash;
    public Sprite[] Slash_0;
    public Sprite[] Slash_1;
    public Sprite[] Slash_2;
    public Sprite[] Slash_3;

    void Start()
    {
    }

    void Update()
    {
    }
}
