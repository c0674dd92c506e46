/*
 * Wraps Google Play Games sign-in, leaderboards and achievements behind a static Instance. Awake
 * fills the ID tables, then Init configures the platform with saved games, activates it and starts
 * Login. isLogin turns true only in a successful authentication callback. The leaderboard,
 * achievement-board and score calls start a login and drop the request when the player is signed
 * out.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;

public class GPGSManager : MonoBehaviour
{
  static GPGSManager _instance;
  public static GPGSManager Instance
  {
    get
    {
      if (!_instance) { }
      return _instance;
    }
  }

  public bool isLogin;


  public string eMail
  {
    // The cast holds only after PlayGamesPlatform.Activate has made Play Games the active Social
    // platform.
    get { return ((PlayGamesLocalUser)Social.localUser).Email; }
  }

  /// <summary>
  /// Each table has 99 slots, but only the first three leaderboard IDs and the first achievement ID
  /// are filled, so callers must pass one of those indices.
  /// </summary>
  public string[] GoogleLeaderBoardID = new string[99];
  public string[] AchievementId = new string[99];

  void Awake()
  {

    _instance = this;
    GoogleLeaderBoardID[0] = "YOUR_LEADERBOARD_ID_0";
    GoogleLeaderBoardID[1] = "YOUR_LEADERBOARD_ID_1";
    GoogleLeaderBoardID[2] = "YOUR_LEADERBOARD_ID_2";
    AchievementId[0] = "YOUR_ACHIEVEMENT_ID_0";



    Init();

  }


  public void Init()
  {

    PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
    .EnableSavedGames()
    .Build();
    PlayGamesPlatform.InitializeInstance(config);
    PlayGamesPlatform.Activate();
    Login();

  }

  public void SignOut()
  {
    isLogin = false;
    GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
  }

  public void Login()
  {

    if (!isLogin)
    {
      // Authentication is asynchronous, and a failure leaves isLogin false so the next call tries
      // again.
      Social.localUser.Authenticate((bool result) =>
      {
        if (result)
        {
          isLogin = true;
        }
      });
    }

  }

  public void Logout()
  {
    // Unlike SignOut, this skips the platform call when the player is not signed in.
    if (isLogin)
    {
      isLogin = false;
      GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
    }

  }

  public void OpenLeaderBoard()
  {
    if (!isLogin)
    {
      Login();
      return;
    }
    GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();

  }


  /// <summary>
  /// While signed out, the score is not kept for later; only a login is started.
  /// </summary>
  public void SetLeaderBoardScore(long _value,int _no)
  {

    if (isLogin)
    {
      GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(_value,
          GoogleLeaderBoardID[_no],
      (bool success) =>
      {
      });
    }
    else
    {
      Login();
    }

  }


  public void Achieve(int _no)
  {

    // Reports 100 percent progress without checking isLogin.
    GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(AchievementId[_no], 100.0f, null);

  }

  public void ShowAchievementBoard()
  {
    if (!isLogin)
    {
      Login();
      return;
    }
    GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
  }


  //--------------------------------------------------------

  const string valCloudSaveFileName = "NinjsMivolorSave";
  byte[] m_CloudLoadData;

  public void CloudSave()
  {
    

    if (!isLogin)
    {
      Login();
      return;
    }
  }


  public void KeepCloudSave()
  {
  }


  public void CloudLoad()
  {

    if (!isLogin)
    {
      Login();
      return;
    }
  }


}
