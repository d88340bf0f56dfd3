/*
 * Shows a pause panel when the pause button texture is clicked, freezing game time, and handles
 * the resume, restart and return-to-menu buttons on that panel. Start scales each texture relative
 * to a 1280x800 layout and hides the panel. Update checks the left mouse button every frame. The
 * panel buttons respond only while time is frozen and the home button is active, so panel
 * visibility and Time.timeScale together hold the pause state.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
    public GUITexture PauseHUD;
    public GUITexture Resume;
    public GUITexture Restart;
    public GUITexture HomePause;
    public GUITexture PauseBoard;
    public GameObject Hiding;

    /// <summary>
    /// Reference layout size that the pixel sizes passed to GuiTextureSizer are measured against.
    /// </summary>
    float buildTexPageWidth = 1280;
    float buildTexPageHeight = 800;

    void Start()
    {
        GuiTextureSizer(PauseHUD, 88f, 88f);
        GuiTextureSizer(Resume, 248f, 76f);
        GuiTextureSizer(Restart, 248f, 76f);
        GuiTextureSizer(HomePause, 248f, 76f);
        GuiTextureSizer(PauseBoard, 564f, 564f);
        HidePauseScreen();
    }

    void Update()
    {
        InputActions();
    }

    void InputActions()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Pausing is blocked once the level is completed or while the Controller's pause flag
            // is set.
            if (PauseHUD.GetScreenRect().Contains(Input.mousePosition) && GameManager.LevelCompleted != true && Controller.pausebool != true)
            {
                ShowPauseScreen();
                // A time scale of zero halts physics and time-based movement; the panel checks
                // below rely on it to know the game is paused.
                Time.timeScale = 0;
                Hiding.SetActive(false);
                Debug.Log("pause clicked");
            }

            if (Resume.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 0 && HomePause.gameObject.activeInHierarchy == true)
            {
                HidePauseScreen();
                Time.timeScale = 1;
                Hiding.SetActive(true);
            }

            if (HomePause.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 0 && HomePause.gameObject.activeInHierarchy == true)
            {
                // Time.timeScale persists across scene loads, so it is restored before leaving;
                // otherwise the menu or reloaded level would start frozen.
                Time.timeScale = 1;
                Application.LoadLevel("Menu");
            }

            if (Restart.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 0 && HomePause.gameObject.activeInHierarchy == true)
            {
                Time.timeScale = 1;
                HidePauseScreen();
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }

    void HidePauseScreen()
    {
        Resume.gameObject.SetActive(false);
        Restart.gameObject.SetActive(false);
        HomePause.gameObject.SetActive(false);
        PauseBoard.gameObject.SetActive(false);
    }

    void ShowPauseScreen()
    {
        Resume.gameObject.SetActive(true);
        Restart.gameObject.SetActive(true);
        HomePause.gameObject.SetActive(true);
        PauseBoard.gameObject.SetActive(true);
    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Scales the size by the screen ratio, e.g. a 248 px button on a 1920-wide screen gets
        // 1920 * 248 / 1280 = 372 px. The inset starts at 0,0, so placement comes from the
        // object's transform.
        guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
