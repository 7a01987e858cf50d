/*
 * Drives the title screen. It shows lock or unlock visuals for free and hard modes, keeps the
 * sound and music toggles in step with SoundSetting, and sends each menu button to a scene load or
 * a panel tween. Free mode is bought through ZallalinSDK, whose BuySucceeded callback stores the
 * unlock in PlayerPrefs and refreshes the visuals. Hard mode is unlocked through
 * hardModeUnlockPanel, whose success callback is registered on every CheckHardModeUnlock, and the
 * notification registered in Start lets other code re-run that check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using Object = UnityEngine.Object;

public class Cover : ZallalinComponent
{
	public Toggle music;

	public Toggle sound;

	public string helpTweenName;

	/// <summary>
	/// Tracks whether the Setting panel is shown so OnSetting can toggle it; OnCloseSetting resets
	/// it so the next OnSetting shows the panel again.
	/// </summary>
	private bool isSettingOpen;

    public string freeModePrice = "$3.99";
    public string freeModeKey = "FreeModeKey_6";
    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;
    public UnlockTypePanel hardModeUnlockPanel;
    public List<GameObject> hardModeUnlockStateItem = new List<GameObject>();
    public List<GameObject> hardModeLockStateItem = new List<GameObject>();

    void Awake() {
        CheckFreeModeIsUnlock();
        CheckHardModeUnlock();
    }

    public void CheckFreeModeIsUnlock() {
        if (!ModeInfo.GetSington().UnlockFreeMode()) {
            LockFreemodeImage.SetActive(true);
            nomalFreemodeImage.SetActive(false);
        } else {
            LockFreemodeImage.SetActive(false);
            nomalFreemodeImage.SetActive(true);
        }
    }

    private void Start()
	{
		Main.Sington();
		UITween.ShowTween ("Cover");
		if (sound != null) {
            // A toggle that is on means not muted, matching OnSound and OnMusic, which store the
            // inverse.
            sound.isOn = !SoundSetting.MixerMuted;
		}
        if (music != null)
        {
            music.isOn = !SoundSetting.MusicMuted;
        }
		NotificationCenter.DefaultCenter.AddObserver(this, "CheckHardModeUnlock");
    }

    public void OnSound(bool ison) {
        SoundSetting.MixerMuted = !ison;
    }

    public void OnMusic(bool ison)
    {
        SoundSetting.MusicMuted = !ison;
    }

    public void OnSetting()
	{
		if (!isSettingOpen) {
			isSettingOpen = true;
			UITween.ShowTween ("Setting");
		} else {
			isSettingOpen = false;
			UITween.HideTween ("Setting");
		}
	}

    public void OnCloseSetting(){
        isSettingOpen = false;
        UITween.HideTween ("Setting");
    }

	public void OnHelp()
	{
		ChangeScene.StartChange ("Help", 2);
	}

	public void OnPlayer()
	{
		Main.Sington ().GetUserData ().inHardMode = false;
		PlayerPrefs.SetInt (ModeInfo.GetSington().IsFreeMode, 0);
		// Only the very first play goes straight to ingameDay at mode level 1; later plays start
		// in the Garage.
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {
			Main.Sington ().nowModeLevel = 1;
			Loading.LoadScene ("ingameDay", "Loading");
			PlayerPrefs.SetInt ("FristTime", 1);
		} else {
			Loading.LoadScene ("Garage", "Loading");
		}
	}

	public void OnFreeMode()
	{
        Main.Sington().GetUserData().inHardMode = false;
        // Both unlocked branches load the Garage and set the free-mode flags, and only the first
        // entry marks isFirstFree. When free mode is locked, the purchase panel is shown instead.
        if (ModeInfo.GetSington().UnlockFreeMode()) {
            if (PlayerPrefs.GetInt("FirstFree", 0) == 0)
            {
                PlayerPrefs.SetInt("FirstFree", 1);
                Main.Sington().isFirstFree = true;
                Loading.LoadScene("Garage", "Loading");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
                PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
                return;
            }
            else {
                Main.Sington().isFirstFree = false;
                Loading.LoadScene("Garage", "Loading");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
                PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
                return;
            }
        }
        else {
            UITween.ShowTween("FreeModePanel");
        }
        
	}
    public void OnHardMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        Main.Sington().GetUserData().inHardMode = true;
        Loading.LoadScene("Garage", "Loading");
    }

	public void HideFreePanel()
	{
		UITween.HideTween ("FreeModePanel");
	}

    public void FreshStarNumber() {
        
    }

	public void OnRealMoneyBuy()
	{
		ZallalinSDK.Instance ().BillItem (this, GetFreeModePurchaseKey ());
	}

	public string GetFreeModePurchaseKey()
	{
		return this.freeModeKey;
	}

	public override void BuySucceeded()
	{
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
		this.HideFreePanel ();
        CheckFreeModeIsUnlock();
	}
    [ContextMenu("CheckHardModeUnlock")]
    public void CheckHardModeUnlock() {
        UnlockTypePanel.ToggleOjectActive(this.hardModeUnlockStateItem, Main.Sington().GetUserData().hardModeUnlock);
        UnlockTypePanel.ToggleOjectActive(this.hardModeLockStateItem, !Main.Sington().GetUserData().hardModeUnlock);
        // The callback is registered again each time the check runs, so the panel always calls
        // back into this instance.
        this.hardModeUnlockPanel.SetUnlockSuccessCallback(UnlockHardModeSuccess);
    }
    public void UnlockHardModeSuccess() {
        // The flag is set before the refresh so the unlock-state items are shown, and then hard
        // mode is entered at once.
        Main.Sington().GetUserData().hardModeUnlock = true;
        CheckHardModeUnlock();
        OnHardMode();
    }
}
