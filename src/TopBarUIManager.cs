using UnityEngine;

public class TopBarUIManager : MonoBehaviour
{

    public TextMesh Cash;
    public TextMesh Gold;
    public TextMesh Level;
    public GameObject EnergyBar;
    public TextMesh Energy;
    public GameObject LevelBar;
    private float energyBarScale;
    private float levelBarPercent = -1f;

    // Use this for initialization
    void Start()
    {
        energyBarScale = EnergyBar.transform.localScale.x;
        SetEnergyBar(FuelManager.FuelPercentage);
        SetLevel(PlayerPreferenceManager.GetCurrentLevel(), PlayerPreferenceManager.GetPercentageLevelUpBar());
        SetCash(PlayerPreferenceManager.GetCash());
        SetGold(PlayerPreferenceManager.GetGold());
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the values every frame; only a new level bar value starts its tween.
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

        if (percent == levelBarPercent)
        {
            return;
        }
        levelBarPercent = percent;
        // Only a full bar's tween, once done, resets XP and adds one level; a new value drops the
        // tween before it.
        LeanTween.cancel(LevelBar);
        LTDescr tween = LeanTween.scaleX(LevelBar, percent * 21f, 0.5f);
        if (percent >= 1f)
        {
            tween.setOnComplete(SetOnLevelUpBarCompletion);
        }

    }

    public void SetOnLevelUpBarCompletion()
    {
        PlayerPreferenceManager.ResetCurrentXP();
        PlayerPreferenceManager.IncrementCurrentLevel(1);
        //upon completion reset the level up bar and increment the level
    }

    public void SetEnergyBar(float percent)
    {
        // The target is a share of the bar's full scale at start; a new target replaces the last.
        LeanTween.cancel(EnergyBar);
        LeanTween.scaleX(EnergyBar, percent * energyBarScale, 0.5f);
    }
}
