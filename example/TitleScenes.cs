using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Title: the title screen (its start button calls Title.GameStart) and the data caution text.
    static void Title()
    {
        GameObject title = Obj("Title");
        title.AddComponent<Animator>();
        Title t = Fill(title.AddComponent<Title>());
        t.VernName = "ver 1.0";
        Fill(Obj<Caution>("Caution"));
    }

    // Tutorial: the opening intro; its clip calls SkipButtonOn/SkipButtonOff and, at its end, GotoLobby,
    // which the skip button also calls.
    static void Tutorial()
    {
        GameObject opening = Obj("Opening");
        opening.AddComponent<Animator>();
        Fill(opening.AddComponent<Opening>());
        opening.AddComponent<OpeningAniControl>();
    }
}
