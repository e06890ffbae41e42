/*
 * Every child of this object must carry a LevelButtonController. Start and Refresh both read the
 * stored level from PreferenceManager and pass it to each child's init, so Refresh can update the
 * buttons after Start.
 */
using UnityEngine;

public class LevelButtonsInitializer : MonoBehaviour {
    private int selectedLevel;
    // Use this for initialization
    void Start () {
        selectedLevel = PreferenceManager.GetLevel();
        int childCount = transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            transform.GetChild(i).GetComponent<LevelButtonController>().init(selectedLevel, this);
        }
    }

    public void Refresh()
    {

        selectedLevel = PreferenceManager.GetLevel();
        int childCount = transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            transform.GetChild(i).GetComponent<LevelButtonController>().init(selectedLevel, this);
        }
    }
}
