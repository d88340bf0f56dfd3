/*
 * Shows the level grid. On start it makes sure an unlock mark exists, sizes the textures, pops the
 * level buttons in and hides every level past the unlock mark. A press on a visible level stores
 * its number as Level and loads the Loading scene, which picks one of two play scenes by odd or
 * even level. The back button returns to CrocSelection after a short delay.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public GUITexture NextButton;
	public GUITexture PrevButton;
	public GUITexture Continue;

	int CurrentIndex;
	public Transform CamPos;
	public Transform[] L = new Transform[15];

	/// <summary>
	/// The loops below index this array from 1 to 15, so it needs at least 16 entries; entry 0 is
	/// never touched.
	/// </summary>
	public GUITexture[] levels;	
	public GUITexture LevelBg;

	public  GameObject[] levelButtons;

	public  GUITexture level2lock, backGui;

	public static string levelname;	
		
	public Texture lockTexture;

	private float buildTexPageWidth 			= 	1280f;
	private float buildTexPageHeight			= 	800f;

	void Start()
	{

		// On a first run only level 1 is open.
		if(!PlayerPrefs.HasKey("LevelUnlock"))			{
			PlayerPrefs.SetInt("LevelUnlock", 1);
		}	

		GuiTextureSizer (LevelBg, 1280f, 800f);
		GuiTextureSizer (backGui, 84f, 84f);
		for(int a = 1; a <= 15; a++)	{
			GuiTextureSizer (levels [a], 126f, 119f);
		}	
		for (int i = 0; i < levelButtons.Length; i++)	
		{
			// Grows each button from zero scale to its set size over half a second.
			iTween.ScaleFrom(levelButtons[i], iTween.Hash("x",0, "y",0,"time", 0.5f, "delay",0.1, "easetype", "linear"));
		}

		Invoke("LevelSelectionAd", 1f);
		CheckLock ();
	}

	void LevelSelectionAd(){

	 	print(" add in Level complete");	
	 	if(AdManager.instance)	{
		 	print("call add in level "+PlayerPrefs.GetInt("SelectedLevel"));			
			AdManager.instance.RunActions(AdManager.PageType.LvlSelection, PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("totalscore", 0));			
		}
	
	}


	void CheckLock(){

		// Hides levels from 15 down to one past LevelUnlock. With LevelUnlock 4, levels 5 to 15
		// are turned off; with 15 or more nothing is hidden.
		for(int i = 15; i > PlayerPrefs.GetInt("LevelUnlock"); i--)		{
			Debug.Log(PlayerPrefs.GetInt("LevelUnlock"));
			Debug.Log(i);
		   	levels[i].gameObject.SetActive(false);
		}

	}

	void OnBackBtn(){
		Application.LoadLevel("CrocSelection");
	}

	void Update ()
	{
		this.InputActions ();
		if(backGui.GetScreenRect().Contains(Input.mousePosition))	
		{			
			if (Input.GetMouseButtonDown (0))
			{
				// OnBackBtn loads CrocSelection 0.3 seconds after the press.
				Invoke("OnBackBtn", 0.3f);
			}
		}
	}
	
	 void InputActions()
	 {
		if (Input.GetMouseButtonDown (0))
		{
			for(int i =1 ; i <= 15 ; i ++)
			{
				if(levels[i].GetScreenRect().Contains(Input.mousePosition))	
				{	
				// A hidden level still has a screen rect, so this check keeps locked levels from
				// starting.
				if (levels[i].gameObject.activeInHierarchy)
					{


						AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 

						PlayerPrefs.SetInt("Level",i);
						LoadLevel();
					}
				}
		  	}
		  }
	 }
	void LoadLevel(){

		// Odd levels map to scene level1 and even levels to level2; both go through Loading, which
		// reads Level again.
		if(PlayerPrefs.GetInt("Level")==1||PlayerPrefs.GetInt("Level")==3||PlayerPrefs.GetInt("Level")==5||PlayerPrefs.GetInt("Level")==7||PlayerPrefs.GetInt("Level")==9||PlayerPrefs.GetInt("Level")==11||PlayerPrefs.GetInt("Level")==13||PlayerPrefs.GetInt("Level")==15){
			  Loading.LevelToGo = "level1";
			  Application.LoadLevel("Loading");
		  }
		  if(PlayerPrefs.GetInt("Level")==2||PlayerPrefs.GetInt("Level")==4||PlayerPrefs.GetInt("Level")==6||PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==10||PlayerPrefs.GetInt("Level")==12||PlayerPrefs.GetInt("Level")==14){
			  Loading.LevelToGo = "level2";

			  Application.LoadLevel("Loading");
		}
	}

	public void unlockAllLevels()
	{
		AdManager.instance.BuyItem(2,true,null);
	}

	 void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)	
	 {
		guitextureName.pixelInset = new Rect (0f, 0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	 }	
}
