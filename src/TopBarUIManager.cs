using UnityEngine;

public class TopBarUIManager : MonoBehaviour
{

    public TextMesh Cash;
    public TextMesh Gold;
    public TextMesh Level;
    public GameObject EnergyBar;
    public TextMesh Energy;
    public GameObject LevelBar;

    // Use this for initialization
    void Start()
    {
        SetEnergyBar(FuelManager.FuelPercentage);
        SetLevel(PlayerPreferenceManager.GetCurrentLevel(), PlayerPreferenceManager.GetPercentageLevelUpBar());
        SetCash(PlayerPreferenceManager.GetCash());
        SetGold(PlayerPreferenceManager.GetGold());
    }

    // Update is called once per frame
    void Update()
    {
        // Starts new tweens every frame from the current values, so each frame's tween replaces
        // the last one's target.
        SetEnergyBar(FuelManager.FuelPercentage);
        SetLevel(PlayerPreferenceManager.GetCurrentLevel(), PlayerPreferenceManager.GetPercentageLevelUpBar());
        SetCash(PlayerPreferenceManager.GetCash());
        SetGold(PlayerPreferenceManager.GetGold());
    }

    public void SetCash(int cash)
    {
        Cash.text = cash.ToString();
    }

    public void SetGold(int gold)
    {
        Gold.text = gold.ToString();
    }

    public void SetLevel(int level, float percent)
    {
        Level.text = level.ToString();
        // Caps the bar at full; values above 1 would otherwise stretch it past 21 units.
        if (percent >= 1f)
        {
            percent = 1f;
        }

        // Every completed tween, not only a full bar, resets XP and adds one level. Since Update
        // calls this each frame, the level can go up repeatedly.
        LeanTween.scaleX(LevelBar, percent * 21f, 0.5f).setOnComplete(SetOnLevelUpBarCompletion);

    }

    public void SetOnLevelUpBarCompletion()
    {
        PlayerPreferenceManager.ResetCurrentXP();
        PlayerPreferenceManager.IncrementCurrentLevel(1);
        //upon completion reset the level up bar and increment the level
    }

    public void SetEnergyBar(float percent)
    {
        // The target is relative to the current scale, so repeated calls shrink the bar toward
        // zero whenever percent is below 1.
        LeanTween.scaleX(EnergyBar, percent * EnergyBar.transform.localScale.x, 0.5f);
    }
}
