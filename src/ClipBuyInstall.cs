/*
 * Shows or hides the buy control for one of five clip colours, based on the matching unlock flag
 * in user data. Start and each "initButtonState" notification re-read the flag. BuySucceeded sets
 * the flag for colorIndex to 1 and posts that notification, whose name matches the refresh method,
 * so registered instances update their buy button.
 */
using UnityEngine;

public class ClipBuyInstall : ZallalinComponent {
    public bool isColorUnlocked;
    public int colorIndex;
    public GameObject buyObj;
    public GameObject installObj;
    private void initButtonState()
    {
        isColorUnlocked=cololUnlock(colorIndex);
        if (isColorUnlocked)
        {
            buyObj.SetActive(false);
        }
        else
        {
            buyObj.SetActive(true);
        }
    }
    /// <summary>
    /// Indexes 0 to 4 map to clipColor1Unlock through clipColor5Unlock, and a flag counts only when
    /// it equals 1; any other index returns false, which keeps the buy object shown.
    /// </summary>
    bool cololUnlock(int index)
    {
        bool flag = false;
        switch (index)
        {
            case 0:
                flag= MainData.Sington().GetUserData().clipColor1Unlock==1;
                break;
            case 1:
                flag= MainData.Sington().GetUserData().clipColor2Unlock==1;
                break;
            case 2:
                flag= MainData.Sington().GetUserData().clipColor3Unlock == 1;
                break;
            case 3:
                flag= MainData.Sington().GetUserData().clipColor4Unlock == 1;
                break;
            case 4:
                flag= MainData.Sington().GetUserData().clipColor5Unlock == 1;
                break;
        }
        return flag;
    }
    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "initButtonState");
    }
	void Start ()
    {
        initButtonState();
	}

	void Update () {
	
	}
    
	/// <summary>
	/// An index outside 0 to 4 sets no flag, but the notification is still posted.
	/// </summary>
	public override void BuySucceeded () {
		switch (colorIndex)
		{
			case 0:
				MainData.Sington().GetUserData().clipColor1Unlock = 1;
				break;
			case 1:
				MainData.Sington().GetUserData().clipColor2Unlock = 1;
				break;
			case 2:
				MainData.Sington().GetUserData().clipColor3Unlock = 1;
				break;
			case 3:
				MainData.Sington().GetUserData().clipColor4Unlock = 1;
				break;
			case 4:
				MainData.Sington().GetUserData().clipColor5Unlock = 1;
				break;
		}
		NotificationCenter.DefaultCenter.PostNotification(this, "initButtonState");
	}
}
