using UnityEngine;

/// <summary>
/// Plain or gold look of an enemy. IsGolding is set by JocjaPattern when the gold enemy's area
/// starts, and read by Enemy.
/// </summary>
public class EnemySpriteChange : MonoBehaviour
{
    //0 : plain
    //1 : gold
    public Sprite[] EnemySprite;

    public bool IsGolding;

    public void EnemySpriteChanging(int _no)
    {
        GetComponent<SpriteRenderer>().sprite = EnemySprite[_no];
    }
}
