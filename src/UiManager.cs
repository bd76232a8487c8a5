using UnityEngine;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;

    // Shown when a gate leaves the cash at 0 or less.
    public GameObject failScreen;

    // Shown at the end of the finish sequence.
    public GameObject levelCompleteScreen;

    private void Awake()
    {
        UiManager.instance = this;
    }

    public void playerfail()
    {
        this.failScreen.SetActive(true);
    }

    public void LevelComplete()
    {
        this.levelCompleteScreen.SetActive(true);
    }
}
