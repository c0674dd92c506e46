/*
 * Sets the caution label once at start, choosing the Korean, Japanese or English notice from the
 * device's system language.
 */
using UnityEngine;
using UnityEngine.UI;

public class Caution : MonoBehaviour
{
    public Text CautionText;

    private void Start()
    {
        // Any language other than Japanese or Korean falls through to the English text.
        var currentLanguage = Application.systemLanguage;

        // Only one branch can match, because the language has a single value.
        if (currentLanguage == SystemLanguage.Korean)
            CautionText.text = string.Format("이 게임은 어떠한 데이터도 서버에 저장하지 않습니다.\n" +
                                             "게임 삭제 시 저장된 데이터도 함께 삭제되오니 주의 바랍니다.");

        if (currentLanguage == SystemLanguage.Japanese)
            CautionText.text = string.Format("このゲームは、どんなデータもサーバーに保管しません。\n" +
                                             "削除したときにすべてのデータが消えますから、一生所蔵すればいいです");

        // This condition excludes both Korean and Japanese, so it never overwrites a localized
        // text.
        if (currentLanguage != SystemLanguage.Japanese && currentLanguage != SystemLanguage.Korean)
            CautionText.text = string.Format("This app does not save data to server.\n" +
                                             "When you delete the app, all data will be deleted.\n" +
                                             "We'd recommend you to keep it forever.");
    }

    private void Update()
    {
    }
}
