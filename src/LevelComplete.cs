/*
 * Runs the level-complete screen. On start it adds the stored level score to the running total in
 * PlayerPrefs and fills in the score labels. It then sizes every GUI texture against a 1280x800
 * layout, slides the textures into place with iTween and raises the unlock mark. A delayed call
 * reports the page to the ad manager. Each frame, a mouse press is tested against every button
 * rect: Next, Replay and Home leave the scene, while More Games and Share call shared singletons.
 * On level 15 the win banner replaces the title and the Next button is not moved in.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
	/// <summary>
	/// Level number read from PlayerPrefs at start; the Next button stores this value plus one.
	/// </summary>
	int CurrentLevel;
	int NextLevel;

	public GUITexture NextButton;
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture MGames, Share;

	public GUITexture Home, Replay, ScoreBoard, Header;
	public GUITexture BG;
	
	public GUIText ScoreText, Score, TotalScore, totalscore, scoreGui, totalGui;

	public GUITexture GameWin;
	
	static string subject = "Dinosaur 3D Attack";
	static string body = "https://play.google.com/store/apps/details?id=com.galnovio.dinosaurattack";


	 void Start ()
	 {
		this.GuiTextureSizer(GameWin,360f,163f);

		// LevelComAd runs 0.4 seconds later, so the ad call comes after this setup rather than
		// inside Start.
		Invoke("LevelComAd",0.4f);
		Debug.Log("in level comp"+ PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));

		// This runs each time the scene starts, so every visit adds LevelScore to the total again;
		// the labels below read the updated total.
		PlayerPrefs.SetInt("totalscore",PlayerPrefs.GetInt("totalscore")+PlayerPrefs.GetInt("LevelScore"));

		scoreGui.text				=	"SCORE";
		// Integer division: on a 1280-pixel-wide screen the labels get 1280/35 = 36 and the score
		// figures 1280/32 = 40.
		scoreGui.fontSize			= 	Screen.width/35;	
		totalGui.fontSize 			= 	Screen.width/35;	

		ScoreText.text 				= 	PlayerPrefs.GetInt ("LevelScore").ToString();	
		ScoreText.fontSize 			= 	Screen.width/32;	
		totalGui.text 				= 	"TOTAL SCORE";	
		totalscore.text 			= 	PlayerPrefs.GetInt("totalscore").ToString();	
		totalscore.fontSize 		= 	Screen.width/32;	

		// Restores normal time so the delayed Invoke and the iTween moves advance even if play was
		// paused before this scene.
		Time.timeScale				=	1;	

		CurrentLevel 				= 	PlayerPrefs.GetInt("Level");

		// Level 15 is treated as the last level: the win banner is shown and later moved in place
		// of Title.
		if (PlayerPrefs.GetInt("Level")==15)
		{
			GameWin.gameObject.SetActive(true);
		}
		
		this.GuiTextureSizer (Board, 564f, 564f);
		this.GuiTextureSizer (NextButton, 260f, 72f);
		this.GuiTextureSizer (Header, 1280f, 56f);
		this.GuiTextureSizer (MGames, 260f, 72f);
		this.GuiTextureSizer (Share, 260f, 72f);
		this.GuiTextureSizer (Home, 260f, 72f);
		this.GuiTextureSizer (Replay, 260f, 72f);
		this.GuiTextureSizer (ScoreBoard, 320f, 259f);
		this.GuiTextureSizer (BG, 1280f, 800f);
		
		// Each target is a screen fraction for the GUI texture's position, and each move takes 0.1
		// seconds after its delay.
		iTween.MoveTo(Board.gameObject, iTween.Hash("x",0.285f,"y",0.14f,"time", 0.1, "delay",0.2, "easetype", "linear"));						

		if (PlayerPrefs.GetInt("Level")==15)
		iTween.MoveTo(GameWin.gameObject, iTween.Hash("x",0.36f,"y",0.70f,"time", 0.1, "delay",0.2, "easetype", "linear"));
		else
		iTween.MoveTo(Title.gameObject, iTween.Hash("x",0.36f,"y",0.70f,"time", 0.1, "delay",0.2, "easetype", "linear"));
		
		iTween.MoveTo(MGames.gameObject, iTween.Hash("x",0.75f,"y",0.01f,"time", 0.1, "delay",0.2, "easetype", "linear"));						
		iTween.MoveTo(Replay.gameObject, iTween.Hash("x",0.525f,"y",0.01f,"time", 0.1, "delay",0.4, "easetype", "linear"));						
		iTween.MoveTo(Home.gameObject, iTween.Hash("x",0.08f,"y",0.01f,"time", 0.1, "delay",0.3, "easetype", "linear"));						

		if (PlayerPrefs.GetInt("Level")!=15)	
		iTween.MoveTo(NextButton.gameObject, iTween.Hash("x",0.3f,"y",0.01f,"time", 0.1, "delay",0.2, "easetype", "linear"));						

		iTween.MoveTo(ScoreBoard.gameObject, iTween.Hash("x",0.41f,"y",0.33f,"time", 0.1, "delay",0.2, "easetype", "spring"));					
		iTween.MoveTo(scoreGui.gameObject, iTween.Hash("x",0.32f,"time", 0.1, "delay",0.1, "easetype", "spring"));						
		iTween.MoveTo(totalGui.gameObject, iTween.Hash("x",0.32f,"time", 0.1, "delay",0.1, "easetype", "spring"));	
		
		LevelUnlock();

	}

		 /// <summary>
		 /// Raises LevelUnlock to one past the finished level but never lowers it. Finishing level
		 /// 3 with LevelUnlock 3 stores 4, while replaying level 2 with LevelUnlock 4 leaves it at
		 /// 4.
		 /// </summary>
		 void LevelUnlock(){
			 Debug.Log(PlayerPrefs.GetInt("Level"));
			 if (PlayerPrefs.GetInt("LevelUnlock") <= PlayerPrefs.GetInt("Level"))	{
				PlayerPrefs.SetInt("LevelUnlock", PlayerPrefs.GetInt("Level")+1);
				Debug.Log("Its Unlocking");	
				Debug.Log(PlayerPrefs.GetInt("LevelUnlock"));	
			 }
			 Debug.Log(PlayerPrefs.GetInt("LevelUnlock"));
		 }
	
	void LevelComAd()
	 {
	 	if(AdManager.instance)	{
		 	print("call add in level "+PlayerPrefs.GetInt("SelectedLevel"));			
			 // The total passed here already includes this level's score, because Start saved it
			 // before this delayed call.
			 AdManager.instance.RunActions(AdManager.PageType.LC, PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("totalscore", 0));			
		 }

		if(AdManager.instance){
			// The ad manager's counter is reset every time this screen appears.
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
			// Next is ignored while the rate pop-up is active. Each button is tested separately,
			// so one press is checked against all of them.
			if(NextButton.GetScreenRect().Contains(Input.mousePosition) && !AdManager.instance.RatePopUp.activeInHierarchy)	
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
				// Storing the next level before loading CrocSelection is what advances play;
				// Replay below loads the same scene without touching Level, so the same level is
				// played again.
				PlayerPrefs.SetInt("Level", CurrentLevel+1);
				PlayerPrefs.SetString("ComeFrom","LevelComplete");
				Application.LoadLevel("CrocSelection");
			}
			
			if(Replay.GetScreenRect().Contains(Input.mousePosition))	
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
				Application.LoadLevel("CrocSelection");
			}
			
			if(Home.GetScreenRect().Contains(Input.mousePosition))	
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
				Time.timeScale = 1;	
				Application.LoadLevel("Menu");
			}	
			
			if(MGames.GetScreenRect().Contains(Input.mousePosition))	
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
				print("MoreGames");
				AdManager.instance.ShowMoreGames();	
			}
			
			if(Share.GetScreenRect().Contains(Input.mousePosition))	
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
				print("Share");
				FacebookController.instance.FBShare();
			}
		}
	 }

	private float buildTexPageWidth					= 	1280f;
	private float buildTexPageHeight				= 	800f;

	 /// <summary>
	 /// Sizes a texture as a share of the screen against a 1280x800 layout, with the inset anchored
	 /// at 0,0. A 260x72 button on a 1920x1080 screen gets 1920*260/1280 = 390 by 1080*72/800 =
	 /// 97.2 pixels.
	 /// </summary>
	 void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)	
	 {
		guitextureName.pixelInset = new Rect (0f, 0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
	 }
}
