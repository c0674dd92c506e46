/*
 * Loads scenes after freeing memory. Before loading, it removes the banner when SceneNo is 2 and
 * rhkdrhwprj is not 1, forces a garbage collection and asks Unity to unload unused assets. It then
 * waits half a second before the load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneMove : MonoBehaviour {

	public void Goto(string SceneName)
    {

        // WaitForSeconds uses scaled time, so if timeScale stayed at 0 the load delay would never
        // end.
        Time.timeScale = 1;

        StartCoroutine(GotoDelay(SceneName));
    
    }

    IEnumerator GotoDelay(string SceneName) 
    {
        if (MivolorDataCheck.Instance.SceneNo == 2)
        {
            if (MivolorDataCheck.Instance.rhkdrhwprj != 1)
            {
                GM2.Instance.Admob.GetComponent<AdmobManager>().DestroyBanner();
            }
        }
        
        GCClear();
        yield return new WaitForSeconds(0.5f);



        SceneManager.LoadScene(SceneName);



        yield return null;
    }


    public void GCClear()
    {
        System.GC.Collect();
        // UnloadUnusedAssets runs asynchronously, and its operation is not awaited here.
        Resources.UnloadUnusedAssets();
    }

    public void Restart()
    {
        Time.timeScale = 1;

     

        StartCoroutine(RestartDelay());

    }

    IEnumerator RestartDelay()
    {
        yield return new WaitForSeconds(0.1f);

        if (MivolorDataCheck.Instance.SceneNo == 2)
        {
            if (MivolorDataCheck.Instance.rhkdrhwprj != 1)
            {
                GM2.Instance.Admob.GetComponent<AdmobManager>().DestroyBanner();
            }
        }

        GCClear();
        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("Play2");


        yield return null;
    }

    public void BossRestart()
    {
        GCClear();
        // Unlike the others, this loads at once, with no banner check or timeScale reset.
        SceneManager.LoadScene("Boss");
    }
}
