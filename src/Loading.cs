/*
 * Shows a background and at once loads the play scene for the stored Level. Odd levels 1 to 15 go
 * to level1 and even levels 2 to 14 go to level2, and LevelToGo records the choice.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	public GUITexture BG;
	public static string LevelToGo = "";
	void Start () 
	{
		this.GuiTextureSizer (BG, 1280f, 800f);
		LoadLevel();
	}

	void LoadLevel()
	{
		// A Level outside 1 to 15, such as 0 or 16, matches neither branch, so no scene is loaded
		// and this screen stays up.
		if(PlayerPrefs.GetInt("Level")==1||PlayerPrefs.GetInt("Level")==3||PlayerPrefs.GetInt("Level")==5||PlayerPrefs.GetInt("Level")==7||PlayerPrefs.GetInt("Level")==9||PlayerPrefs.GetInt("Level")==11||PlayerPrefs.GetInt("Level")==13||PlayerPrefs.GetInt("Level")==15)
		{
			LevelToGo = "level1";
			Application.LoadLevel("level1");
		}

		if(PlayerPrefs.GetInt("Level")==2||PlayerPrefs.GetInt("Level")==4||PlayerPrefs.GetInt("Level")==6||PlayerPrefs.GetInt("Level")==8||PlayerPrefs.GetInt("Level")==10||PlayerPrefs.GetInt("Level")==12||PlayerPrefs.GetInt("Level")==14)
		{
			LevelToGo = "level2";
			Application.LoadLevel("level2");
		}

	}

	void Update()
	{

	}

	private float buildTexPageWidth						= 	1280f;
	private float buildTexPageHeight					= 	800f;
		
		void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)	
		{
			guitextureName.pixelInset = new Rect (0f, 0f, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
		}
}
