/*
 * Runs a main menu whose Start, High Score, Quit and Back buttons are scene objects picked by
 * mouse raycasts, and shows a five-line high score board read from PlayerPrefs. Start seeds
 * default score strings when needed, fills the five text meshes and shifts the layout for narrower
 * screens. Update arms a button when the mouse press hits an object with that exact name, and acts
 * only if the release ray hits the same name while its flag is still set. High Score and Back swap
 * between the button view and the score board by toggling renderers and moving objects along y.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour {
    /// <summary>
    /// Reused on every press and release to cast from the mouse position into the scene.
    /// </summary>
    private Ray ray;
    private RaycastHit hit;

    /// <summary>
    /// Each button has a normal material, a pressed material (the one ending in 2), a flag set on
    /// press, and the object whose material is swapped.
    /// </summary>
    public Material quit;
    public Material quit2;
    public bool quitPressed;
    public GameObject quitButton;

    public Material start;
    public Material start2;
    public bool startPressed;
    public GameObject startButton;

    public Material highScore;
    public Material highScore2;
    public bool hsPressed;
    public GameObject hsButton;

    public Material back;
    public Material back2;
    public bool backPressed;
    public GameObject backButton;

    /// <summary>
    /// Five rank lines for the score board, with text set once in Start.
    /// </summary>
    public TextMesh name1;
    public TextMesh name2;
    public TextMesh name3;
    public TextMesh name4;
    public TextMesh name5;
    /// <summary>
    /// Raised to y 5 when the board is shown and moved to y 50 when it is hidden.
    /// </summary>
    public GameObject bord;

    public GameObject plane;

    public void Start() {
        // Sets the time scale back to 1, since a scene entered with time slowed or stopped would
        // otherwise stay that way.
        Time.timeScale = 1;

        // GetInt returns 0 for a missing key, so a first run also resets all five score strings to
        // the same default entry.
        if (PlayerPrefs.GetInt("Score1I") <= 0) {
            PlayerPrefs.SetString("Score5", "AAA   0");
            PlayerPrefs.SetString("Score4", "AAA   0");
            PlayerPrefs.SetString("Score3", "AAA   0");
            PlayerPrefs.SetString("Score2", "AAA   0");
            PlayerPrefs.SetString("Score1", "AAA   0");
        }

        name1.text = "1. " + PlayerPrefs.GetString("Score1");
        name2.text = "2. " + PlayerPrefs.GetString("Score2");
        name3.text = "3. " + PlayerPrefs.GetString("Score3");
        name4.text = "4. " + PlayerPrefs.GetString("Score4");
        name5.text = "5. " + PlayerPrefs.GetString("Score5");

        // Example: 1024x768 gives 768 * 1.5 = 1152, which is not below 1024, so the buttons shift
        // left and the plane narrows. 1920x1080 gives 1620, so the layout stays unchanged.
        if (!(Screen.width > Screen.height * 1.5f)) {
            Vector3 startPos = startButton.transform.position;
            startPos.x = -10.5f;
            startButton.transform.position = startPos;
            Vector3 hsPos = hsButton.transform.position;
            hsPos.x = -7.4f;
            hsButton.transform.position = hsPos;
            Vector3 quitPos = quitButton.transform.position;
            quitPos.x = -11.6f;
            quitButton.transform.position = quitPos;

            Vector3 planeScale = plane.transform.localScale;
            planeScale.x = 3.2f;
            plane.transform.localScale = planeScale;
        }
    }

    public void Update() {
        if (Input.GetMouseButtonDown(0)) { //First click of mouse (CLICK)
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit)) {
                // Checks compare the exact transform name, so renaming a button object breaks both
                // press and release handling.
                if (hit.transform.name == "Start") {
                    startPressed = true;
                    startButton.renderer.material = start2;
                    // The click sound plays when geluidaan is 0, which includes the key never
                    // having been stored.
                    if (PlayerPrefs.GetInt("geluidaan") == 0)
                        audio.Play();
                }
                if (hit.transform.name == "Quit") {
                    quitPressed = true;
                    quitButton.renderer.material = quit2;
                    if (PlayerPrefs.GetInt("geluidaan") == 0)
                        audio.Play();
                }
                if (hit.transform.name == "HighScore") {
                    hsPressed = true;
                    hsButton.renderer.material = highScore2;
                    if (PlayerPrefs.GetInt("geluidaan") == 0)
                        audio.Play();
                }
                if (hit.transform.name == "Back") {
                    backPressed = true;
                    backButton.renderer.material = back2;
                    if (PlayerPrefs.GetInt("geluidaan") == 0)
                        audio.Play();
                }
            }
        }    
        if (Input.GetMouseButtonUp(0)) {//second click of mouse (RELEASE)
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit)) {
                // Needs the flag set on press. A press on Start followed by a release on Quit does
                // nothing, because quitPressed stays false.
                if (hit.transform.name == "Start" && startPressed) {
                    Application.LoadLevel("Level1");
                }
                if (hit.transform.name == "Quit" && quitPressed) {
                    // Stores first as 0 before quitting.
                    PlayerPrefs.SetInt("first", 0);
                    Application.Quit();
                }
                if (hit.transform.name == "HighScore" && hsPressed) {
                    // Hides the three menu buttons and moves them up to y 30, 35 and 40, because a
                    // hidden renderer alone does not stop its collider from taking raycasts.
                    startButton.renderer.enabled = false;
                    Vector3 startPos = startButton.transform.position;
                    startPos.y = 30;
                    startButton.transform.position = startPos;

                    hsButton.renderer.enabled = false;
                    Vector3 hsPos = hsButton.transform.position;
                    hsPos.y = 35;
                    hsButton.transform.position = hsPos;

                    quitButton.renderer.enabled = false;
                    Vector3 quitPos = quitButton.transform.position;
                    quitPos.y = 40;
                    quitButton.transform.position = quitPos;

                    // Shows Back at y -1.7, raises the board and turns on all five score lines.
                    backButton.renderer.enabled = true;
                    Vector3 backPos = backButton.transform.position;
                    backPos.y = -1.7f;
                    backButton.transform.position = backPos;
                    Vector3 bordPos = bord.transform.position;
                    bordPos.y = 5;
                    bord.transform.position = bordPos;

                    name1.renderer.enabled = true;
                    name2.renderer.enabled = true;
                    name3.renderer.enabled = true;
                    name4.renderer.enabled = true;
                    name5.renderer.enabled = true;                    
                }
                if (hit.transform.name == "Back" && backPressed) {
                    // Reverses the High Score view: the buttons go back to y 2, -1 and -4, while
                    // Back, the board and the score lines are hidden or moved away.
                    startButton.renderer.enabled = true; 
                    Vector3 startPos = startButton.transform.position;
                    startPos.y = 2;
                    startButton.transform.position = startPos;

                    hsButton.renderer.enabled = true;
                    Vector3 hsPos = hsButton.transform.position;
                    hsPos.y = -1;
                    hsButton.transform.position = hsPos;

                    quitButton.renderer.enabled = true;
                    Vector3 quitPos = quitButton.transform.position;
                    quitPos.y = -4;
                    quitButton.transform.position = quitPos;

                    backButton.renderer.enabled = false;
                    Vector3 backPos = backButton.transform.position;
                    backPos.y = 30;
                    backButton.transform.position = backPos;
                    Vector3 bordPos = bord.transform.position;
                    bordPos.y = 50;
                    bord.transform.position = bordPos;

                    name1.renderer.enabled = false;
                    name2.renderer.enabled = false;
                    name3.renderer.enabled = false;
                    name4.renderer.enabled = false;
                    name5.renderer.enabled = false;

                }
            }
            // Runs on every release, even when the ray hits nothing, so dragging off a button
            // cancels it and restores all normal materials.
            startButton.renderer.material = start;
            startPressed = false;

            hsButton.renderer.material = highScore;
            hsPressed = false;

            backButton.renderer.material = back;
            backPressed = false;

            quitButton.renderer.material = quit;
            quitPressed = false;
        }
        // GetKey is true on every frame the key is held, so Escape quits at once without the press
        // and release pairing the buttons use.
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
    }
}
