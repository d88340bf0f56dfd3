/*
 * Shows the level-failed screen. It adds the level score to the stored total, sizes its textures
 * against a 1280x800 layout, slides them in with iTween and reports the page to the ad manager
 * after 0.6 seconds. Each frame a mouse press is tested against the Retry, More Games and Home
 * rects.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour 
{
	int CurrentLevel;
	int NextLevel;
	
	public GUITexture Title;	
	public GUITexture Board;
	public GUITexture RetryButton;
	public GUITexture Mgames,Home,BG,Header;

	void Start ()
	{
		// Adds the level score to the total under the same keys LevelComplete uses.
		PlayerPrefs.SetInt("totalscore",PlayerPrefs.GetInt("totalscore")+PlayerPrefs.GetInt("LevelScore"));
		Time.timeScale			=	1;	
		// Level is left unchanged here, so Retry replays the same level through the Loading scene,
		// which picks the play scene from this key.
		CurrentLevel 			= 	PlayerPrefs.GetInt("Level");
		NextLevel 				= 	CurrentLevel+1;

		this.GuiTextureSizer(Board,564f,564f);
		this.GuiTextureSizer(Title, 360f, 163f);
		this.GuiTextureSizer(RetryButton, 260f, 72f);
		this.GuiTextureSizer(Mgames, 260f, 72f);
		this.GuiTextureSizer(Home, 260f, 72f);
		this.GuiTextureSizer(BG, 1280f, 800f);
		this.GuiTextureSizer (Header, 1280f, 56f);

		Invoke("LevelFailAd",0.6f);

		iTween.MoveTo(Board.gameObject, iTween.Hash("x",0.3f,"y",0.1f,"time", 0.1, "delay",0.1, "easetype", "spring"));						
		iTween.MoveTo(Title.gameObject, iTween.Hash("x",0.35f,"y",0.7f,"time", 0.1, "delay",0.2, "easetype", "spring"));		
		iTween.MoveTo(Mgames.gameObject, iTween.Hash("x",0.42,"y",0.29f,"time", 0.1, "delay",0.3, "easetype", "spring"));						
		iTween.MoveTo(RetryButton.gameObject, iTween.Hash("x",0.42f,"y",0.45f,"time", 0.1, "delay",0.4, "easetype", "spring"));						
		iTween.MoveTo(Home.gameObject, iTween.Hash("x",0.42f,"y",0.6f,"time", 0.1, "delay",0.4, "easetype", "spring"));

	}
	
		
	void LevelFailAd()
	 {
	 	print(" add in Level Fail");	
	 	if(AdManager.instance)	{
		 	print("call add ingame jordan "+PlayerPrefs.GetInt("Level"));			
			// Reports the failed page with the level and a fixed score of 0 rather than the total.
			AdManager.instance.RunActions(AdManager.PageType.LF, PlayerPrefs.GetInt ("Level"), 0);			
		}

		if(AdManager.instance){
			// Resets the same ad counter that the level-complete screen resets.
			AdManager.instance.upgradeAdCount = 0;	 	
		}
		
	 }
	
	 void Update ()
	 {
		this.InputActions ();
	 }	
	 void InputActions()
	 {
		if (Input.GetMouseButtonDown (0))	
		{	
			if(RetryButton.GetScreenRect().Contains(Input.mousePosition))	
			{
				
				Application.LoadLevel("Loading");
			}
			
			if(Mgames.GetScreenRect().Contains(Input.mousePosition))	
			{
				AdManager.instance.ShowMoreGames();	
			}
		}
		
		if (Input.GetMouseButtonDown (0))	
		{	
			if(Home.GetScreenRect().Contains(Input.mousePosition))	
			{
				Application.LoadLevel("Menu");
				
			}	
		}
	 }

	private float buildTexPageWidth					= 	1280f;
	private float buildTexPageHeight				= 	800f;
		
		/// <summary>
		/// Width scales by screen width over 1280 and height by screen height over 800, so a
		/// 564x564 board on a 1280x800 screen keeps 564x564.
		/// </summary>
		void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
 		{
			guitextureName.pixelInset = new Rect (0f, 0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
		}
	
}
