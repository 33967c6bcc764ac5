/*
 * Runs a one-touch jumping character and the overlay buttons around it. Each frame, Update applies
 * gravity, the timed score and a material-swapping animation, but only while the shared static
 * paused value is 0. It then raycasts pointer presses and releases against scene objects by name,
 * to start jumps or work the buttons. Menus are shown and hidden by moving their objects along z.
 * Hits on the "object" or "wall" layers call GameOver, which checks the five stored top scores. A
 * qualifying score brings up a name button in OnGUI, and SaveScores then inserts the name and
 * score into that table.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Label of the name-entry button; it is replaced by the keyboard text and written into the
	/// stored score strings.
	/// </summary>
	public string hs1Text = "Enter name";
	private TouchScreenKeyboard keyboard;
	public bool GUIEnabled;
	public TextMesh highScoreText;
	public TextMesh place;
	public TextMesh currentScoreText;
	public bool once;
	/// <summary>
	/// 0 means no jump is held and 1 means rising while the pointer is held. 3 means the ceiling
	/// was hit. Gravity is applied in states 0 and 3.
	/// </summary>
	public int springstate;
	public Material ren1;
	public Material ren2;
	public Material ren3;
	public Material ren4;
	public Material ren5;
	public Material ren6;
	public Material ren7;
	public Material ren8;
	public Material ren9;
	public Material restart1;
	public Material restart2;
	public Material resume1;
	public Material resume2;
	public Material quit1;
	public Material quit2;
	public Material muziek1;
	public Material muziek2;
	public Material fx1;
	public Material fx2;
	public Material skip1;
	public Material skip2;
	public Material go1;
	public Material go2;
	public TextMesh scoreText;
	public GameObject restart;
	public GameObject quit;
	public GameObject resume;
	public GameObject muziek;
	public GameObject fx;
	public GameObject bord;
	public GameObject skip;
	public GameObject go;
	public GameObject infobord;
	public GameObject i1;
	public GameObject i2;
	public GameObject i3;
	public GameObject i4;
	public bool restartPressed;
	public bool quitPressed;
	public bool resumePressed;
	public bool skipPressed;
	public bool goPressed;
	/// <summary>
	/// Holds 1 or 2 to match the stored "muziekaan" value; 0 exists only briefly inside the toggle
	/// code in Update. fxon below works the same way for "geluidaan".
	/// </summary>
	public int musicon;
	public int fxon;
	/// <summary>
	/// Jumps since the last landing; a new jump starts only while this is below 1.
	/// </summary>
	public int spring;
	/// <summary>
	/// 0 loops ren1 to ren9, and 1 plays the jump sequence. 2 is set when that sequence ends and
	/// matches no branch, so the frame holds until a landing sets 0 again.
	/// </summary>
	public int animatie;
	/// <summary>
	/// Index of the current animation frame, advanced by Update when animatietimer drops below
	/// zero.
	/// </summary>
	public int renstate;
	public float animatietimer;
	/// <summary>
	/// Counts down; each time it goes below zero the score rises by one and it restarts at 0.1
	/// seconds.
	/// </summary>
	public float scoreTimer;
	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static int paused;
	/// <summary>
	/// True after a landing; the first jump press then resets the animation and vertical speed.
	/// </summary>
	public bool first = true;

	public virtual void Start()
	{
		score = 0;
		scoreText.text = "Score " + System.Convert.ToString(score);
		Time.timeScale = 1;
		paused = 0;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts in the state
		// where sounds and music are flagged as on (0).
		if (PlayerPrefs.GetInt("muziekaan") == 0)
		{
			muziek.renderer.material = muziek1;
			musicon = 2;
		}
		if (PlayerPrefs.GetInt("muziekaan") == 1)
		{
			muziek.renderer.material = muziek2;
			musicon = 1;
		}
		if (PlayerPrefs.GetInt("geluidaan") == 0)
		{
			fx.renderer.material = fx1;
			fxon = 2;
		}
		if (PlayerPrefs.GetInt("geluidaan") == 1)
		{
			fx.renderer.material = fx2;
			fxon = 1;
		}
		// First run. paused 15 matches none of the gameplay, sink or pause checks in Update, and
		// timeScale 0 freezes time. The info board and its parts are pulled forward to z -5, -6
		// and -8 until InfoGo is released.
		if (PlayerPrefs.GetInt("first") == 0)
		{
			paused = 15;
			Time.timeScale = 0;
			Vector3 goPos = this.go.transform.position;
			goPos.z = -8;
			this.go.transform.position = goPos;
			Vector3 infobordPos = this.infobord.transform.position;
			infobordPos.z = -5;
			this.infobord.transform.position = infobordPos;
			Vector3 i1Pos = this.i1.transform.position;
			i1Pos.z = -6;
			this.i1.transform.position = i1Pos;
			Vector3 i2Pos = this.i2.transform.position;
			i2Pos.z = -6;
			this.i2.transform.position = i2Pos;
			Vector3 i3Pos = this.i3.transform.position;
			i3Pos.z = -6;
			this.i3.transform.position = i3Pos;
			Vector3 i4Pos = this.i4.transform.position;
			i4Pos.z = -6;
			this.i4.transform.position = i4Pos;
		}
	}

	public virtual void Update()
	{
		// Game-over sinking. The 0.5 is taken off once per frame, not scaled by deltaTime, so the
		// fall speed depends on frame rate. Below y -8 it sets Plons.hit.
		if (Player.paused == 3)
		{
			Vector3 fallVelocity = this.rigidbody.velocity;
			fallVelocity.y -= 0.5f;
			this.rigidbody.velocity = fallVelocity;
			Vector3 sinkPos = this.transform.position;
			sinkPos.z = -2;
			this.transform.position = sinkPos;
			if (!(this.transform.position.y >= -8))
			{
				Plons.hit = true;
			}
		}
		if (Player.paused == 0)
		{
			// deltaTime is scaled by Time.timeScale, so these timers stop while the game is
			// paused.
			this.animatietimer -= Time.deltaTime;
			this.scoreTimer -= Time.deltaTime;
			// Extra downward speed of 0.5 per frame, on top of the rigidbody's own physics.
			if (this.springstate == 0 || this.springstate == 3)
			{
				Vector3 gravityVelocity = this.rigidbody.velocity;
				gravityVelocity.y -= 0.5f;
				this.rigidbody.velocity = gravityVelocity;
			}
			// The timer is reset to 0.1 instead of adding 0.1, so overshoot is lost. At 60 fps it
			// takes 7 frames to go below zero, which is about 8.6 points per second rather than
			// 10.
			if (!(this.scoreTimer >= 0))
			{
				Player.score++;
				this.scoreText.text = "Score " + System.Convert.ToString(Player.score);
				this.scoreTimer = 0.1f;
			}
			// While the press is held, the body moves up 22 units per second by setting its
			// position directly.
			if (this.springstate == 1)
			{
				Vector3 risePos = this.transform.position;
				risePos.y += 22 * Time.deltaTime;
				this.transform.position = risePos;
			}
			// GameOver sets paused to 3, so from the next frame this branch stops and the sinking
			// branch takes over.
			if (!(this.transform.position.y >= -10))
			{
				this.GameOver();
			}
			// Ceiling at y 9.5. State 3 ends the rise and turns gravity back on, and vertical
			// speed is cleared so the fall starts from rest.
			if (!(this.transform.position.y <= 9.5f))
			{
				Vector3 clampPos = this.transform.position;
				clampPos.y = 9.5f;
				this.transform.position = clampPos;
				this.springstate = 3;
				Vector3 stopVelocity = this.rigidbody.velocity;
				stopVelocity.y = 0;
				this.rigidbody.velocity = stopVelocity;
			}
			// After a ceiling hit, falling below y -2 restarts the looping animation at its first
			// frame.
			if (!(this.transform.position.y >= -2))
			{
				if (this.springstate == 3)
				{
					this.renstate = 0;
				}
			}
			// The checks run from 9 down to 0 so each tick advances exactly one step. Each branch
			// sets the next value, which only an earlier check could match. In ascending order,
			// one tick would run through every frame. Example: renstate 3 shows ren4, becomes 4,
			// and the checks for 2, 1 and 0 no longer match.
			if (this.animatie == 0)
			{
				if (!(this.animatietimer >= 0))
				{
					if (this.renstate == 9)
					{
						this.renderer.material = this.ren1;
						this.renstate = 0;
					}
					if (this.renstate == 8)
					{
						this.renderer.material = this.ren9;
						this.renstate = 9;
					}
					if (this.renstate == 7)
					{
						this.renderer.material = this.ren8;
						this.renstate = 8;
					}
					if (this.renstate == 6)
					{
						this.renderer.material = this.ren7;
						this.renstate = 7;
					}
					if (this.renstate == 5)
					{
						this.renderer.material = this.ren6;
						this.renstate = 6;
					}
					if (this.renstate == 4)
					{
						this.renderer.material = this.ren5;
						this.renstate = 5;
					}
					if (this.renstate == 3)
					{
						this.renderer.material = this.ren4;
						this.renstate = 4;
					}
					if (this.renstate == 2)
					{
						this.renderer.material = this.ren3;
						this.renstate = 3;
					}
					if (this.renstate == 1)
					{
						this.renderer.material = this.ren2;
						this.renstate = 2;
					}
					if (this.renstate == 0)
					{
						this.renderer.material = this.ren1;
						this.renstate = 1;
					}
					this.animatietimer = 0.05f;
				}
			}
			// Jump sequence at 0.02 s per frame. Starting from 0 it shows ren3 through ren8. At 6
			// it shows ren8 and sets animatie to 2, which freezes that frame.
			if (this.animatie == 1)
			{
				if (!(this.animatietimer >= 0))
				{
					if (this.renstate == 7)
					{
						this.renderer.material = this.ren4;
						this.renstate = 0;
					}
					if (this.renstate == 6)
					{
						this.renderer.material = this.ren8;
						this.animatie = 2;
						this.renstate = 7;
					}
					if (this.renstate == 5)
					{
						this.renderer.material = this.ren8;
						this.renstate = 6;
					}
					if (this.renstate == 4)
					{
						this.renderer.material = this.ren7;
						this.renstate = 5;
					}
					if (this.renstate == 3)
					{
						this.renderer.material = this.ren6;
						this.renstate = 4;
					}
					if (this.renstate == 2)
					{
						this.renderer.material = this.ren5;
						this.renstate = 3;
					}
					if (this.renstate == 1)
					{
						this.renderer.material = this.ren4;
						this.renstate = 2;
					}
					if (this.renstate == 0)
					{
						this.renderer.material = this.ren3;
						this.renstate = 1;
					}
					this.animatietimer = 0.02f;
				}
			}
		}
		// The ray goes from the main camera through the pointer, and the name of the first
		// collider hit picks the action.
		if (Input.GetMouseButtonDown(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.hit))
			{
				if (this.hit.transform.name == "Plane")
				{
					if (Player.paused == 0)
					{
						if (this.spring < 1)
						{
							this.springstate = 1;
							this.spring++;
							this.animatie = 1;
							if (PlayerPrefs.GetInt("geluidaan") == 0)
							{
								this.audio.Play();
							}
							// Only the first jump after a landing resets the animation and cancels
							// the current vertical speed.
							if (this.first)
							{
								this.animatietimer = 0.1f;
								this.renderer.material = this.ren4;
								this.renstate = 0;
								Vector3 jumpVelocity = this.rigidbody.velocity;
								jumpVelocity.y = 0;
								this.rigidbody.velocity = jumpVelocity;
								this.first = false;
							}
						}
					}
				}
				// Buttons only change to their pressed material here; Restart and Quit act on
				// release only if this flag was set by a press on them.
				if (this.hit.transform.name == "Restart")
				{
					this.restartPressed = true;
					this.restart.renderer.material = this.restart2;
					if (PlayerPrefs.GetInt("geluidaan") == 0)
					{
						Sound1.hit = true;
					}
				}
				if (this.hit.transform.name == "Resume")
				{
					this.resumePressed = true;
					this.resume.renderer.material = this.resume2;
					if (PlayerPrefs.GetInt("geluidaan") == 0)
					{
						Sound1.hit = true;
					}
				}
				if (this.hit.transform.name == "Quit")
				{
					this.quitPressed = true;
					this.quit.renderer.material = this.quit2;
					if (PlayerPrefs.GetInt("geluidaan") == 0)
					{
						Sound1.hit = true;
					}
				}
				if (this.hit.transform.name == "Skip")
				{
					this.skipPressed = true;
					this.skip.renderer.material = this.skip2;
					if (PlayerPrefs.GetInt("geluidaan") == 0)
					{
						Sound1.hit = true;
					}
				}
				// Storing "first" as 1 stops Start from showing the info screen again.
				if (this.hit.transform.name == "InfoGo")
				{
					this.goPressed = true;
					this.go.renderer.material = this.go2;
					PlayerPrefs.SetInt("first", 1);
					Time.timeScale = 0;
					if (PlayerPrefs.GetInt("geluidaan") == 0)
					{
						Sound1.hit = true;
					}
				}
				if (this.hit.transform.name == "FX")
				{
					// Order matters. A 2 becomes 0 first, so the next two checks flip the state
					// exactly once. From 1: stored 0, becomes 2, and the 0 check fails. From 2:
					// becomes 0, the 1 check fails, then stored 1 and becomes 1.
					if (this.fxon == 2)
					{
						this.fxon = 0;
					}
					if (this.fxon == 1)
					{
						this.fx.renderer.material = this.fx1;
						PlayerPrefs.SetInt("geluidaan", 0);
						this.fxon = 2;
					}
					if (this.fxon == 0)
					{
						this.fx.renderer.material = this.fx2;
						PlayerPrefs.SetInt("geluidaan", 1);
						this.fxon = 1;
					}
					// Set whatever the new setting is, unlike the other buttons, which check
					// "geluidaan" first.
					Sound1.hit = true;
				}
				if (this.hit.transform.name == "Muziek")
				{
					// Same three-step toggle as FX, for the music setting.
					if (this.musicon == 2)
					{
						this.musicon = 0;
					}
					if (this.musicon == 1)
					{
						this.muziek.renderer.material = this.muziek1;
						PlayerPrefs.SetInt("muziekaan", 0);
						this.musicon = 2;
						Muziek.once = true;
						if (PlayerPrefs.GetInt("geluidaan") == 0)
						{
							Sound1.hit = true;
						}
					}
					if (this.musicon == 0)
					{
						this.muziek.renderer.material = this.muziek2;
						PlayerPrefs.SetInt("muziekaan", 1);
						this.musicon = 1;
						Muziek.once = true;
						if (PlayerPrefs.GetInt("geluidaan") == 0)
						{
							Sound1.hit = true;
						}
					}
				}
				// Same ordering trick. From 0 the menu opens and paused becomes 2, which the later
				// check for 1 ignores. From 2 it becomes 1 and the last block closes the menu,
				// ending at 0. Game over (3) and the info screen (15) ignore this button.
				if (this.hit.transform.name == "Pause")
				{
					if (Player.paused == 2)
					{
						Player.paused = 1;
					}
					if (Player.paused == 0)
					{
						Time.timeScale = 0;
						// Buttons are shown by moving them to z -8 and hidden by moving them back
						// to z 30.
						Vector3 quitPos = this.quit.transform.position;
						quitPos.z = -8;
						this.quit.transform.position = quitPos;
						Vector3 resumePos = this.resume.transform.position;
						resumePos.z = -8;
						this.resume.transform.position = resumePos;
						Vector3 muziekPos = this.muziek.transform.position;
						muziekPos.z = -8;
						this.muziek.transform.position = muziekPos;
						Vector3 fxPos = this.fx.transform.position;
						fxPos.z = -8;
						this.fx.transform.position = fxPos;
						Player.paused = 2;
					}
					if (Player.paused == 1)
					{
						Time.timeScale = 1;
						Vector3 quitPos = this.quit.transform.position;
						quitPos.z = 30;
						this.quit.transform.position = quitPos;
						Vector3 resumePos = this.resume.transform.position;
						resumePos.z = 30;
						this.resume.transform.position = resumePos;
						Vector3 muziekPos = this.muziek.transform.position;
						muziekPos.z = 30;
						this.muziek.transform.position = muziekPos;
						Vector3 fxPos = this.fx.transform.position;
						fxPos.z = 30;
						this.fx.transform.position = fxPos;
						Player.paused = 0;
					}
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.hit))
			{
				if (this.hit.transform.name == "Restart")
				{
					if (this.restartPressed)
					{
						Application.LoadLevel("Level1");
					}
				}
				if (this.hit.transform.name == "Quit")
				{
					if (this.quitPressed)
					{
						Application.LoadLevel("Menu");
					}
				}
				// Resume does not check resumePressed, so a release over it resumes even if the
				// press began elsewhere.
				if (this.hit.transform.name == "Resume")
				{
					Time.timeScale = 1;
					Vector3 quitPos = this.quit.transform.position;
					quitPos.z = 30;
					this.quit.transform.position = quitPos;
					Vector3 resumePos = this.resume.transform.position;
					resumePos.z = 30;
					this.resume.transform.position = resumePos;
					Vector3 muziekPos = this.muziek.transform.position;
					muziekPos.z = 30;
					this.muziek.transform.position = muziekPos;
					Vector3 fxPos = this.fx.transform.position;
					fxPos.z = 30;
					this.fx.transform.position = fxPos;
					Player.paused = 0;
				}
				// Skipping name entry hides the name button and shows Restart and Quit. The Skip
				// object is pushed back to z 35.
				if (this.hit.transform.name == "Skip")
				{
					this.GUIEnabled = false;
					Vector3 restartPos = this.restart.transform.position;
					restartPos.z = -8;
					this.restart.transform.position = restartPos;
					Vector3 quitPos = this.quit.transform.position;
					quitPos.z = -8;
					this.quit.transform.position = quitPos;
					Vector3 skipPos = this.skip.transform.position;
					skipPos.z = 35;
					this.skip.transform.position = skipPos;
				}
				// Ends the first-run info screen; the press set timeScale to 0, and this restores
				// it to 1 and paused to 0.
				if (this.hit.transform.name == "InfoGo")
				{
					Time.timeScale = 1;
					Player.paused = 0;
					Vector3 goPos = this.go.transform.position;
					goPos.z = 40;
					this.go.transform.position = goPos;
					Vector3 infobordPos = this.infobord.transform.position;
					infobordPos.z = 40;
					this.infobord.transform.position = infobordPos;
					Vector3 i1Pos = this.i1.transform.position;
					i1Pos.z = 40;
					this.i1.transform.position = i1Pos;
					Vector3 i2Pos = this.i2.transform.position;
					i2Pos.z = 40;
					this.i2.transform.position = i2Pos;
					Vector3 i3Pos = this.i3.transform.position;
					i3Pos.z = 40;
					this.i3.transform.position = i3Pos;
					Vector3 i4Pos = this.i4.transform.position;
					i4Pos.z = 40;
					this.i4.transform.position = i4Pos;
				}
			}
			// Letting go while rising clears vertical speed, so the jump ends with no leftover
			// upward motion. springstate is set to 0 below, which turns gravity back on.
			if (this.springstate == 1)
			{
				if (Player.paused == 0)
				{
					Vector3 releaseVelocity = this.rigidbody.velocity;
					releaseVelocity.y = 0;
					this.rigidbody.velocity = releaseVelocity;
				}
			}
			// Every release clears all pressed flags and button materials, whatever was hit. This
			// applies even if the ray hit nothing.
			this.quitPressed = false;
			this.quit.renderer.material = this.quit1;
			this.restartPressed = false;
			this.restart.renderer.material = this.restart1;
			this.resumePressed = false;
			this.resume.renderer.material = this.resume1;
			this.skipPressed = false;
			this.skip.renderer.material = this.skip1;
			this.springstate = 0;
			this.goPressed = false;
			this.go.renderer.material = this.go1;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Layer names are looked up on every collision. "object" also raises the crash sound flag
		// when sound is on.
		if (collision.collider.gameObject.layer == LayerMask.NameToLayer("object"))
		{
			this.GameOver();
			if (PlayerPrefs.GetInt("geluidaan") == 0)
			{
				Sound3.hit = true;
			}
		}
		if (collision.collider.gameObject.layer == LayerMask.NameToLayer("wall"))
		{
			this.GameOver();
		}
		// A touch counts as a landing only at or below y -4.19. "dak" also snaps y to -4.8, while
		// "cyl" leaves the position as is; both allow a new jump.
		if (!(this.transform.position.y > -4.19f))
		{
			if (collision.collider.gameObject.layer == LayerMask.NameToLayer("dak"))
			{
				this.spring = 0;
				this.first = true;
				this.animatie = 0;
				Vector3 roofPos = this.transform.position;
				roofPos.y = -4.8f;
				this.transform.position = roofPos;
			}
			if (collision.collider.gameObject.layer == LayerMask.NameToLayer("cyl"))
			{
				this.spring = 0;
				this.first = true;
				this.animatie = 0;
			}
		}
	}

	public virtual void GameOver()
	{
		// Disabling the collider stops further collisions, so OnCollisionEnter cannot run GameOver
		// again.
		Player.paused = 3;
		this.collider.enabled = false;
		// A score at or below the fifth stored score, or zero, cannot enter the table, so Restart
		// and Quit appear at once. Missing keys read as 0, so with an empty table any positive
		// score qualifies.
		if (Player.score <= PlayerPrefs.GetInt("Score5I") || (Player.score == 0))
		{
			Vector3 restartPos = this.restart.transform.position;
			restartPos.z = -8;
			this.restart.transform.position = restartPos;
			Vector3 quitPos = this.quit.transform.position;
			quitPos.z = -8;
			this.quit.transform.position = quitPos;
		}
		this.currentScoreText.text = "Score " + System.Convert.ToString(Player.score);
		this.currentScoreText.renderer.enabled = true;
		this.highScoreText.text = "Best " + System.Convert.ToString(PlayerPrefs.GetInt("Score1I"));
		this.highScoreText.renderer.enabled = true;
		this.bord.renderer.enabled = true;
		// The rank checks only give one match if the five stored scores are in descending order.
		// Example: 500, 300, 200, 100, 50 with score 350 gives only "2nd".
		if ((Player.score > PlayerPrefs.GetInt("Score5I")) && (Player.score <= PlayerPrefs.GetInt("Score4I")))
		{
			this.place.text = "5th";
			this.place.renderer.enabled = true;
		}
		if ((Player.score > PlayerPrefs.GetInt("Score4I")) && (Player.score <= PlayerPrefs.GetInt("Score3I")))
		{
			this.place.text = "4th";
			this.place.renderer.enabled = true;
		}
		if ((Player.score > PlayerPrefs.GetInt("Score3I")) && (Player.score <= PlayerPrefs.GetInt("Score2I")))
		{
			this.place.text = "3rd";
			this.place.renderer.enabled = true;
		}
		if ((Player.score > PlayerPrefs.GetInt("Score2I")) && (Player.score <= PlayerPrefs.GetInt("Score1I")))
		{
			this.place.text = "2nd";
			this.place.renderer.enabled = true;
		}
		if (Player.score > PlayerPrefs.GetInt("Score1I"))
		{
			this.place.text = "1st";
			this.place.renderer.enabled = true;
			this.highScoreText.text = "Best " + System.Convert.ToString(Player.score);
		}
		// A qualifying score brings up the name button in OnGUI and the Skip button; the table
		// itself is only written by SaveScores.
		if (Player.score > PlayerPrefs.GetInt("Score5I"))
		{
			PlayerPrefs.SetInt("HighScore", Player.score);
			this.GUIEnabled = true;
			Vector3 skipPos = this.skip.transform.position;
			skipPos.z = -8;
			this.skip.transform.position = skipPos;
		}
	}

	public virtual void OnGUI()
	{
		// The button sits at one third of the screen width and half the height, one third wide and
		// one ninth tall. Tapping it opens the on-screen keyboard, and its text is copied in on
		// every OnGUI call.
		if (this.GUIEnabled)
		{
			if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 2, Screen.width / 3, Screen.height / 9), this.hs1Text))
			{
				this.keyboard = TouchScreenKeyboard.Open(this.hs1Text, TouchScreenKeyboardType.Default);
			}
			if (this.keyboard != null)
			{
				this.hs1Text = this.keyboard.text;
			}
			// SaveScores sets GUIEnabled to false, so this block, and the save, run only once even
			// though keyboard stays set.
			if (this.keyboard != null && this.keyboard.done)
			{
				this.SaveScores();
			}
		}
	}

	public virtual void SaveScores()
	{
		// The table is five pairs: "ScoreN" holds the display string and "ScoreNI" the number.
		// Each branch copies entries down starting from the bottom, so each is read before it is
		// overwritten, and the old fifth entry is dropped. Example: 500, 300, 200, 100, 50 with
		// score 250 becomes 500, 300, 250, 200, 100.
		if ((Player.score > PlayerPrefs.GetInt("Score5I")) && (Player.score <= PlayerPrefs.GetInt("Score4I")))
		{
			PlayerPrefs.SetString("Score5", this.hs1Text + "   " + System.Convert.ToString(Player.score));
			PlayerPrefs.SetInt("Score5I", Player.score);
			this.place.text = "5th";
			this.place.renderer.enabled = true;
		}
		// Each branch leaves the slot above unchanged and still at least the score. So the later
		// checks, which read the updated values, cannot also match.
		if ((Player.score > PlayerPrefs.GetInt("Score4I")) && (Player.score <= PlayerPrefs.GetInt("Score3I")))
		{
			PlayerPrefs.SetString("Score5", PlayerPrefs.GetString("Score4"));
			PlayerPrefs.SetString("Score4", this.hs1Text + "   " + System.Convert.ToString(Player.score));
			PlayerPrefs.SetInt("Score5I", PlayerPrefs.GetInt("Score4I"));
			PlayerPrefs.SetInt("Score4I", Player.score);
			this.place.text = "4th";
			this.place.renderer.enabled = true;
		}
		if ((Player.score > PlayerPrefs.GetInt("Score3I")) && (Player.score <= PlayerPrefs.GetInt("Score2I")))
		{
			PlayerPrefs.SetString("Score5", PlayerPrefs.GetString("Score4"));
			PlayerPrefs.SetString("Score4", PlayerPrefs.GetString("Score3"));
			PlayerPrefs.SetString("Score3", this.hs1Text + "   " + System.Convert.ToString(Player.score));
			PlayerPrefs.SetInt("Score5I", PlayerPrefs.GetInt("Score4I"));
			PlayerPrefs.SetInt("Score4I", PlayerPrefs.GetInt("Score3I"));
			PlayerPrefs.SetInt("Score3I", Player.score);
			this.place.text = "3rd";
			this.place.renderer.enabled = true;
		}
		if ((Player.score > PlayerPrefs.GetInt("Score2I")) && (Player.score <= PlayerPrefs.GetInt("Score1I")))
		{
			PlayerPrefs.SetString("Score5", PlayerPrefs.GetString("Score4"));
			PlayerPrefs.SetString("Score4", PlayerPrefs.GetString("Score3"));
			PlayerPrefs.SetString("Score3", PlayerPrefs.GetString("Score2"));
			PlayerPrefs.SetString("Score2", this.hs1Text + "   " + System.Convert.ToString(Player.score));
			PlayerPrefs.SetInt("Score5I", PlayerPrefs.GetInt("Score4I"));
			PlayerPrefs.SetInt("Score4I", PlayerPrefs.GetInt("Score3I"));
			PlayerPrefs.SetInt("Score3I", PlayerPrefs.GetInt("Score2I"));
			PlayerPrefs.SetInt("Score2I", Player.score);
			this.place.text = "2nd";
			this.place.renderer.enabled = true;
		}
		if (Player.score > PlayerPrefs.GetInt("Score1I"))
		{
			PlayerPrefs.SetString("Score5", PlayerPrefs.GetString("Score4"));
			PlayerPrefs.SetString("Score4", PlayerPrefs.GetString("Score3"));
			PlayerPrefs.SetString("Score3", PlayerPrefs.GetString("Score2"));
			PlayerPrefs.SetString("Score2", PlayerPrefs.GetString("Score1"));
			PlayerPrefs.SetString("Score1", this.hs1Text + "   " + System.Convert.ToString(Player.score));
			PlayerPrefs.SetInt("Score5I", PlayerPrefs.GetInt("Score4I"));
			PlayerPrefs.SetInt("Score4I", PlayerPrefs.GetInt("Score3I"));
			PlayerPrefs.SetInt("Score3I", PlayerPrefs.GetInt("Score2I"));
			PlayerPrefs.SetInt("Score2I", PlayerPrefs.GetInt("Score1I"));
			PlayerPrefs.SetInt("Score1I", Player.score);
			this.place.text = "1st";
			this.place.renderer.enabled = true;
			this.highScoreText.text = "Best " + System.Convert.ToString(Player.score);
		}
		// Once saved, the name button and Skip go away and Restart and Quit are shown, the same
		// result as releasing Skip.
		this.GUIEnabled = false;
		Vector3 restartPos = this.restart.transform.position;
		restartPos.z = -8;
		this.restart.transform.position = restartPos;
		Vector3 quitPos = this.quit.transform.position;
		quitPos.z = -8;
		this.quit.transform.position = quitPos;
		Vector3 skipPos = this.skip.transform.position;
		skipPos.z = 35;
		this.skip.transform.position = skipPos;
	}
}
