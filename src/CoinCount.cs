/*
 * Keeps a money label in step with user data and drives coin animations through static state that
 * all instances share. The static add methods change money at once and set aniType. Each Update
 * sees that money differs from nowCount, counts the label up over aniDuration and, by aniType,
 * either flies the add item from the recorded transform or shows the recovery popup.
 * addCoinRecovery, run from Update, pays recoverCoinCount each time the play time passes the next
 * threshold.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using eeGames.Widget;

public class CoinCount : MonoBehaviour {
    //动画持续时间
    public float aniDuration = 1f;
    //恢复好时的动画名称
    public string recoverUiTweenName = "recoverUiTween";
	int oldCount;
	int nowCount;
	public Text moneyTex;
	public AddMoneyAniItem addMoneyItem;
	public AddMoneyAniItem addMonetItemRecovery;
	static int addNum;
	static Transform startTransform;
	public enum AddAniType
	{
		SingleText,
		TranslateFromTo,
        RecoverAni
	}
	static AddAniType aniType;

	static float recoveryIntervalTime=60;
	static float recoveryIntervalTimeSet=60;
	static float recoveryCountTime=0;

	float playTime=0;
    public static bool isEditorType=false;
    //动画数值
    static int recoveryAniNum = 0;
	/// <summary>
	/// Money is added at once; only the animation waits for Update, which reads startTransform and
	/// addNum.
	/// </summary>
	public static void AddCoinWithTarget(Transform target,int num)
	{
		aniType=AddAniType.TranslateFromTo;
		MainData.Sington().GetUserData().money+=num;
		startTransform=target;
		addNum=num;
	}
	public static void addCoinSingle(int num)
	{
		aniType=AddAniType.SingleText;
		MainData.Sington().GetUserData().money+=num;
    }
    void Start()
    {
    	nowCount=MainData.Sington().GetUserData().money;
		if(addMoneyItem)
            addMoneyItem.transform.localScale = Vector3.zero;
		if(addMonetItemRecovery)
            addMonetItemRecovery.transform.localScale = Vector3.zero;
		if(moneyTex!=null)
    		moneyTex.text=nowCount.ToString();
		// With 130 s already counted and a 60 s duration, the next payout comes at 130 - 10 + 60 =
		// 180 s.
		recoveryIntervalTimeSet=MainData.Sington().GetUserData().recoverCoinDuration;
		// recoveryCountTime is static and keeps the whole play time, so the next threshold is the next
		// whole interval after it, and a scene change does not pay the same time again.
		recoveryIntervalTime=recoveryCountTime-recoveryCountTime%recoveryIntervalTimeSet+recoveryIntervalTimeSet;
    }
	void Update ()
    {
    	addCoinRecovery();
    	// A change from any source triggers the count-up; aniType only picks the extra effect.
    	if(nowCount!=MainData.Sington().GetUserData().money)
    	{
    		oldCount=nowCount;
    		nowCount=MainData.Sington().GetUserData().money;
    		if(moneyTex!=null)
	    	{
                // Stopping the old count means a new change restarts from the previous target, not
                // from the value shown on screen.
                StopAllCoroutines();
				StartCoroutine(addAni(aniDuration));
				if(aniType==AddAniType.TranslateFromTo)
				{
					aniType=AddAniType.SingleText;
                    if (addMoneyItem != null && startTransform)
                    {
                        addMoneyItem.aniNum = addNum;
                        addMoneyItem.setText();
                        addMoneyItem.transform.position = new Vector3(startTransform.position.x, startTransform.position.y, transform.position.z);
                        addMoneyItem.transform.localScale = Vector3.one;
                        
                        addMoneyItem.transform.DOMove(transform.position, aniDuration);
                        DOVirtual.DelayedCall(aniDuration, () =>
                        {
                            addMoneyItem.transform.localScale = Vector3.zero;
                        });
                    }
				}
                else if (aniType == AddAniType.RecoverAni)
                {
                    aniType = AddAniType.SingleText;
                    if (addMonetItemRecovery != null)
                    {
                        UITween.SetTweenShow(recoverUiTweenName);
                        addMonetItemRecovery.transform.localScale = Vector3.one;
                        addMonetItemRecovery.aniNum = recoveryAniNum;
                        addMonetItemRecovery.setText();
                        // recoveryAniNum sums every payout since the last popup, so two payouts
                        // before one change show as one total, and the sum then restarts at zero.
                        recoveryAniNum = 0;
                        UITween.ShowTween(recoverUiTweenName);
                        DOVirtual.DelayedCall(aniDuration, () =>
                       {
                           addMonetItemRecovery.transform.localScale = Vector3.zero;
                           MasterAudio.PlaySound("CoinSound");
                       });
                    }
                    
                }

	    	}
    	}
	}
	IEnumerator addAni(float _duration)
	{
		float timer = 0;
		// Mathf.Lerp clamps t, so the last pass shows nowCount; going from 100 to 150, the label
		// shows 125 at half time. Unscaled time keeps the count running when timeScale is 0.
		while (timer <= _duration)
		{
			timer += Time.unscaledDeltaTime;
			int showMoney=(int)Mathf.Lerp(oldCount, nowCount, timer / _duration);
			moneyTex.text=showMoney.ToString();
			yield return null;
		}
		moneyTex.text=nowCount.ToString();
		yield return null;
	}

	void FixedUpdate ()
	{
	   
	}


	public static void addCoinRecovery()
	{
		recoveryCountTime+=Time.deltaTime;
        //倒计时完成
        if (recoveryCountTime > recoveryIntervalTime)
        {
            aniType = AddAniType.RecoverAni;
            //如果是测试模式，下次恢复间隔为5秒
            if (isEditorType)
                recoveryIntervalTime += 5;
            else
                recoveryIntervalTime += recoveryIntervalTimeSet;
            MainData.Sington().GetUserData().money += MainData.Sington().GetUserData().recoverCoinCount;
            recoveryAniNum += MainData.Sington().GetUserData().recoverCoinCount;

        }
	}


}
