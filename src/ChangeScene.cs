/*
 * Runs a full-screen texture fade. StartChange spawns one persistent "changer" prefab, whose
 * Update raises alpha to 1, loads the target level, then lowers alpha and destroys itself at 0,
 * while OnGUI draws the image over the whole screen at the current alpha.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeScene : MonoBehaviour {
	public Texture image;
    public static string lastSceneName = string.Empty;
	public float addtime=5.0f;	
	public float nowalpha;
	public bool isOut=true;
	public string loadName="";
	
	
	double lastTime;
	// Use this for initialization
	void Start () {
		lastTime=Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Real time drives the fade, so it still runs when timeScale is 0; with addtime 2, each
		// half of the fade takes 0.5 s.
		float deltime=(float)(Time.realtimeSinceStartup-lastTime);
		
		if(isOut)
		{
			nowalpha+=deltime *addtime;
			if(nowalpha>=1)
			{
				nowalpha=1.0f;
				isOut=false;
                lastSceneName = Application.loadedLevelName;
                
                DOTween.Clear();
				Application.LoadLevel(loadName);
				
			}
			
		}else
		{
			nowalpha-=deltime*addtime;
			if(nowalpha<=0)
			{
				Destroy(gameObject);
			}
		}
		
		lastTime=Time.realtimeSinceStartup;
		
		
		
	}
	
	public void	OnGUI()
	{
		GUI.depth=0;
		Color c=GUI.color;
		GUI.color=new Color(1,1,1,nowalpha);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),image);
		GUI.color=c;
	}
	
	
	public static void StartChange(string scenename,float caddtime=2)
	{
		// The name check stops a second call during a fade from spawning another overlay.
		if(!GameObject.Find("changer"))
		{
			GameObject changeObj=(GameObject)Instantiate(Resources.Load("changer"));
			DontDestroyOnLoad(changeObj);
            changeObj.GetComponent<ChangeScene>().addtime = caddtime;
            changeObj.GetComponent<ChangeScene>().loadName = scenename;
            changeObj.name = "changer";
		}
	}
}
