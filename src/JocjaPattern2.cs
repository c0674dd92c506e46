/*
 * Drives one area's map in the second game mode. It dresses the six map pieces and stairs with
 * matching random sprites and colour, resets positions between rounds, plays animation patterns
 * chosen by the caller and marks some enemies gold. Start waits 0.3 s before styling the map and
 * letting Update run. Update watches the Hero2 and GM2 singletons. It runs the staggered kill
 * chain once the hero has reached the next area, and the look-then-idle sequence after a failed
 * attempt. Pattern number, speed and gold count arrive through public methods rather than from any
 * data read here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JocJaPattern2 : MonoBehaviour
{
    public Text PatternInfoText;
    public Animator JocjaPattrenAni;
    public SpriteRenderer[] MapSprite;
    private float _defaultYPos;
    public GameObject[] Map = new GameObject[6];
    public GameObject[] Frame;
    public GameObject[] Enemy;
    public GameObject[] EnemyPos;
    public GameObject HeroObject;
    /// <summary>
    /// Compared with Hero2's AreaNo: equal for fail handling, one higher for the kill chain.
    /// </summary>
    public int AreaNo;
    public bool isJudge;

    public GameObject[] Stair;
    public Sprite[] StairSprite;

    private bool _isFrame;
    private int _mapNo;

    private float _minSpeed;
    private float _maxMapSpeed;
    private int _goldNo;
    private int _goldNo2;

    /// <summary>
    /// Stays false for the first 0.3 s so Update ignores flags until the map has been styled.
    /// </summary>
    private bool _gamestart;

    void Start()
    {
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.3f);
        _gamestart = true;
        MapChange();
        yield return null;
    }

    public void MapPosDefault()
    {
        // Hero and pieces return to fixed local spots; piece i sits at x = i, so the six pieces
        // are one unit apart from 0 to 5.
        HeroObject.transform.localPosition = new Vector3(0f, 0.44f, 0f);
        for (int i = 0; i < Map.Length; i++)
        {
            Map[i].transform.localPosition = new Vector3(i, 0f, 0f);
            Map[i].transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }

        for (int i = 0; i < Enemy.Length; i++)
        {
            // Enemies switched off during play come back on; EnemyPos must be at least as long as
            // Enemy.
            Enemy[i].SetActive(true);
            EnemyPos[i].SetActive(true);
        }
    }

    public void MapColorChange(int _no)
    {
        // All six pieces get the same colour; _no must be a valid index into MapController's
        // MapColor.
        MapSprite[0].color = MapController.Instance.MapColor[_no];
        MapSprite[1].color = MapController.Instance.MapColor[_no];
        MapSprite[2].color = MapController.Instance.MapColor[_no];
        MapSprite[3].color = MapController.Instance.MapColor[_no];
        MapSprite[4].color = MapController.Instance.MapColor[_no];
        MapSprite[5].color = MapController.Instance.MapColor[_no];
    }

    public void MapChange()
    {
        // One index from 0 to 4 picks from all six sprite arrays, so the pieces come from the same
        // set; each array needs at least five sprites.
        int _no = Random.Range(0, 5);
        MapSprite[0].sprite = MapController.Instance.MapSprite0[_no];
        MapSprite[1].sprite = MapController.Instance.MapSprite1[_no];
        MapSprite[2].sprite = MapController.Instance.MapSprite2[_no];
        MapSprite[3].sprite = MapController.Instance.MapSprite3[_no];
        MapSprite[4].sprite = MapController.Instance.MapSprite4[_no];
        MapSprite[5].sprite = MapController.Instance.MapSprite5[_no];

        int _color = Random.Range(0, MapController.Instance.MapColor.Length);

        MapColorChange(_color);

        int _stairNo = Random.Range(0, StairSprite.Length);

        for (int i = 0; i < Stair.Length; i++)
        {
            // Every stair gets the same randomly chosen sprite.
            Stair[i].GetComponent<SpriteRenderer>().sprite = StairSprite[_stairNo];
        }
    }


    void Update()
    {
        if (_gamestart)
        {
            if (Hero2.Instance.AreaNo == AreaNo + 1 && GM2.Instance.IsIlsumDie)
            {
                GM2.Instance.IsIlsumDie = false;
                // A mivolor kill uses the hero's effect number and clears the hero's flag;
                // otherwise one of effects 0 to 3 is picked at random.
                if (Hero2.Instance.IsNinjaMivolor)
                {
                    IlSumDieCheck(Hero2.Instance.MivolorEffectNo);
                    Hero2.Instance.IsNinjaMivolor = false;
                }
                else
                {
                    int _no = Random.Range(0, 4);
                    IlSumDieCheck(_no);
                }
            }

            // Reacts only after GM2 reports the game started, and clears Hero2's flag so the
            // sequence plays once per failure.
            if (GM2.Instance.IsGameStart && Hero2.Instance.AreaNo == AreaNo && Hero2.Instance.IsMivolorFail)
            {
                FailCheck();
                Hero2.Instance.IsMivolorFail = false;
            }
        }
    }


    public void FrameOff()
    {
        // Disabling the animator freezes the map; FrameOn shows the frames again but leaves the
        // animator off until AnimationStart.
        JocjaPattrenAni.enabled = false;
        for (int i = 0; i < Frame.Length; i++)
        {
            Frame[i].SetActive(false);
        }
    }


    public void FrameOn()
    {
        for (int i = 0; i < Frame.Length; i++)
        {
            Frame[i].SetActive(true);
        }
    }

    public void IlSumDieCheck(int _no)
    {
        StartCoroutine(IlSumDieDelay(_no));
    }


    /// <summary>
    /// Each enemy death is 0.03 seconds after the last, or 0.05 seconds unless MivolorEffectNo is 1.
    /// For example, five enemies take 0.15 or 0.25 seconds.
    /// </summary>
    IEnumerator IlSumDieDelay(int _no)
    {
        for (int i = 0; i < Enemy.Length; i++)
        {
            Enemy[i].GetComponent<Enemy2>().IlSumDie(_no);
            yield return new WaitForSeconds(0.03f);
            if (Hero2.Instance.MivolorEffectNo != 1)
            {
                yield return new WaitForSeconds(0.02f);
            }
        }

        yield return null;
    }


    public void MapPatternChoose2(int _patternNo, float _speed)
    {
        // Sets speed and fires the trigger without enabling the animator, so the pattern plays
        // only if the animator is already on.
        JocjaPattrenAni.speed = _speed;
        JocjaPattrenAni.SetTrigger("Pattern_" + _patternNo);
    }

    public void AnimationStart(int _patternNo, float _speed)
    {
        // Turns back on the animator that FrameOff switched off, then fires Pattern_ plus the
        // number.
        JocjaPattrenAni.enabled = true;
        JocjaPattrenAni.SetTrigger("Pattern_" + _patternNo);
    }

    public void MapDefault()
    {
        MapPosDefault();
        // Loops over EnemyPos but also indexes Enemy, so both arrays need the same length.
        for (int i = 0; i < EnemyPos.Length; i++)
        {
            EnemyPos[i].transform.localPosition = new Vector3(0, -0.42f, 0);
            Enemy[i].transform.localPosition = new Vector3(0, 0, 0);
        }

        for (int i = 0; i < Stair.Length; i++)
        {
            Stair[i].transform.localPosition = new Vector3(0, -0.82f, 0);
        }
    }

    public void FailCheck()
    {
        StartCoroutine(FailCheckDelay());
    }

    IEnumerator FailCheckDelay()
    {
        for (int i = 0; i < Enemy.Length; i++)
        {
            Enemy[i].GetComponent<Enemy2>().LookAni();
            yield return new WaitForSeconds(0.1f);
        }

        // Enemies look one by one 0.1 s apart, hold for 5 s, then return to idle 0.02 s apart;
        // five enemies take about 5.6 s in all.
        yield return new WaitForSeconds(5f);
        for (int i = 0; i < Enemy.Length; i++)
        {
            Enemy[i].GetComponent<Enemy2>().EnemyIdle();
            yield return new WaitForSeconds(0.02f);
        }

        yield return null;
    }


    public void GoldNinjaOn(int _no)
    {
        Debug.Log("골드 넘버" + _no);
        // With five enemies, _no is how many turn gold: 0 resets all to sprite 0, 1 and 2 pick
        // distinct random enemies, 3 and 4 change all but two or one, 5 changes all; other values
        // do nothing.
        switch (_no)
        {
            case 0:
                for (int i = 0; i < Enemy.Length; i++)
                {
                    Enemy[i].GetComponent<EnemySpriteChange>().EnemySpriteChanging(0);
                }

                break;
            case 1:

                _goldNo = Random.Range(0, 5);
                Enemy[_goldNo].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);

                break;
            case 2:

                _goldNo = Random.Range(0, 5);
                Enemy[_goldNo].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);
                // Rerolls until the second index differs from the first; this ends because 0 to 4
                // offers five values.
                do
                {
                    _goldNo2 = Random.Range(0, 5);
                } while (_goldNo == _goldNo2);

                Enemy[_goldNo2].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);

                break;
            case 3:

                _goldNo = Random.Range(0, 5);
                do
                {
                    _goldNo2 = Random.Range(0, 5);
                } while (_goldNo == _goldNo2);

                for (int i = 0; i < Enemy.Length; i++)
                {
                    // Skipping two distinct indexes out of five makes exactly three enemies gold.
                    if (i != _goldNo2 && i != _goldNo)
                    {
                        Enemy[i].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);
                    }
                }

                break;
            case 4:

                _goldNo = Random.Range(0, 5);
                for (int i = 0; i < Enemy.Length; i++)
                {
                    if (i != _goldNo)
                    {
                        Enemy[i].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);
                    }
                }

                break;

            case 5:

                for (int i = 0; i < Enemy.Length; i++)
                {
                    Enemy[i].GetComponent<EnemySpriteChange>().EnemySpriteChanging(1);
                }

                break;
        }
    }
}
