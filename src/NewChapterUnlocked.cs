/*
 * Handles a chapter-unlocked popup. Both buttons log an analytics event and record a Kiip moment.
 * Later sets time back to normal speed and removes the popup, while ViewNow loads the
 * ChapterSelect scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewChapterUnlocked : MonoBehaviour
{
    private void Start()
    {
        GAHelper.LogEvent("Chapter Unlock Popup - Shown", "Tapped");
    }

    private void Update()
    {
    }

    public void Later()
    {
        GAHelper.LogEvent("Chapter Unlock Popup - Later", "Tapped");
        Time.timeScale = 1f;
        UnityEngine.Object.Destroy(base.gameObject);
        Kiip.saveMoment("parking_frenzy3d_android");
        Kiip.showPoptart();
    }

    public void ViewNow()
    {
        GAHelper.LogEvent("Chapter Unlock Popup - View Now", "Tapped");
        Kiip.saveMoment("parking_frenzy3d_android");
        Kiip.showPoptart();
        SceneManager.LoadScene("ChapterSelect");
    }
}
