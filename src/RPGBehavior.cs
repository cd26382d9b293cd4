/*
 * Runs a turn-based battle between two sides of four slots each: slots 0 to 3 on the left and 4 to
 * 7 on the right, where an empty name marks an unused slot. Each fixed step adds every fighter's
 * speed to a counter until one reaches 1000, then that fighter acts. Slot 0 waits for arrow-key
 * menu input, while the other slots pick an action and target at random. actionText builds the
 * message and applies any damage, then a scrolling text box holds the turn until Up dismisses it.
 * OnGUI only draws the state that FixedUpdate leaves behind.
 */
using UnityEngine;

public class RPGBehavior : MonoBehaviour
{
	public bool RPGOn;
	private string currentAction = string.Empty;
	private bool action;
	private int selectedButton;
	private bool chooseMenu;
	private int secondaryMenu;
	private int selectedTarget;
	public Texture2D pointingLeftTriangle;
	public Texture2D pointingRightTriangle;
	private int target;
	/// <summary>
	/// Number of named slots on the side being targeted, which bounds both the random target and
	/// the menu cursor.
	/// </summary>
	private int targetCount;
	public GUISkin defaultSkin;
	/// <summary>
	/// Slot whose turn is running, or -1 when nobody is acting; speed counters only advance while
	/// this is -1.
	/// </summary>
	private int activeCharacter = -1;
	private bool textUp;
	private string textString;
	private string showString;
	/// <summary>
	/// Count of characters revealed so far, advanced 0.2 per fixed step, so each character takes
	/// five steps to appear.
	/// </summary>
	private float textScroll;
	public Texture2D textBackground;
	private bool targetting;
	//Key presses caught in Update, read once by the next fixed step
	private bool upPressed;
	private bool downPressed;
	private bool leftPressed;
	private bool rightPressed;

	/// <summary>
	/// All per-character arrays share one indexing: 0 is the main character, 1 to 3 are partners on
	/// the same side, and 4 to 7 are opponents.
	/// </summary>
	public string[] charAbility1 = new string[8];
	public string[] charAbility2 = new string[8];
	public string[] charAbility3 = new string[8];
	public string[] charName = new string[8];
	public Texture2D[] charImage = new Texture2D[8];
	private int[] charHealth = new int[8];
	private int[] charAttack = new int[8];
	private int[] charMagic = new int[8];
	private int[] charDefense = new int[8];
	private int[] charSpeed = new int[8];
	private int[] charDodge = new int[8];
	private int[] charLuck = new int[8];
	private int[] charMaxHealth = new int[8];
	private int[] charSpeedCounter = new int[8];

	private string[] playerItems = new string[3];
	
	/// <summary>
	/// Gives each named slot fixed stats. Slot 0 gets speed 5, attack 10 and defense 5; slot 7 gets
	/// speed 12, attack 3 and defense 12.
	/// </summary>
	void Start()
	{
		
		for(int i = 0; i < 8; i++)
		{
			if(charName[i] != string.Empty)
			{
				charSpeed[i] = 5 + i;
				charMaxHealth[i] = 40;
				charHealth[i] = 40;
				charAttack[i] = 10 - i;
				charDefense[i] = 5 + i;
			}
		}
	}

	void FixedUpdate()
	{
		if(RPGOn)
		{
			if(!textUp)
			{
				if(!action)
				{
					for(int i = 0; i < 8; i++)
					{
						// Only the first slot found at 1000 or more takes the turn, because
						// activeCharacter is no longer -1 after that. With the Start stats, slot 7
						// is first ready after 84 steps (84 × 12 = 1008), and slot 0 after 200.
						if(charSpeedCounter[i] >= 1000 && activeCharacter == -1)
						{
							charSpeedCounter[i] = 0;
							action = true;
							activeCharacter = i;
							//0 is the main character
							if(i == 0)
							{
								currentAction = "Choose";
								chooseMenu = true;
								targetCount = 0;
								for(int j = 4; j < 8; j++)
								{
									if(charName[j] != string.Empty)
									{
										targetCount++;
									}
								}
							}
							//1, 2, and 3 are the main character's partners
							else
							{
								//1, 2, and 3 all use Attack, Ability1, Ability2, and Ability 3 just for example
								if(i >= 4)
								{
									// Slots 4 to 7 choose between Attack and each non-empty
									// ability, and target slots 0 to 3.
									int abilitiesNumber = 1;
									if(charAbility1[i] != string.Empty)
									{
										abilitiesNumber++;
									}
									if(charAbility2[i] != string.Empty)
									{
										abilitiesNumber++;
									}
									if(charAbility3[i] != string.Empty)
									{
										abilitiesNumber++;
									}
									// The integer Random.Range excludes its upper bound, so with
									// two abilities set this gives 0, 1 or 2.
									int actionNumber = Random.Range(0, abilitiesNumber);
									targetCount = 0;
									for(int j = 0; j < 4; j++)
									{
										if(charName[j] != string.Empty)
										{
											targetCount++;
										}
									}
									target = Random.Range(0, targetCount);
									switch(actionNumber)
									{
									case 0:
										currentAction = "Attack";
										break;
									case 1:
										currentAction = charAbility1[i];
										break;
									case 2:
										currentAction = charAbility2[i];
										break;
									case 3:
										currentAction = charAbility3[i];
										break;
									}
									textUp = true;
									textScroll = 0;
									// Turns the random rank into a slot index by counting only
									// named slots. With slots 0 and 2 named, rank 1 maps to slot
									// 2.
									int targetSlot = -1;
									int rank = 0;
									for(int j = 0; j < 4; j++)
									{
										if(charName[j] != string.Empty)
										{
											if(rank == target)
											{
												targetSlot = j;
											}
											rank++;
										}
									}
									textString = actionText(activeCharacter, targetSlot, currentAction);
								}
								else
								{
									int abilitiesNumber = 1;
									if(charAbility1[i] != string.Empty)
									{
										abilitiesNumber++;
									}
									if(charAbility2[i] != string.Empty)
									{
										abilitiesNumber++;
									}
									if(charAbility3[i] != string.Empty)
									{
										abilitiesNumber++;
									}
									int actionNumber = Random.Range(0, abilitiesNumber);
									targetCount = 0;
									for(int j = 4; j < 8; j++)
									{
										if(charName[j] != string.Empty)
										{
											targetCount++;
										}
									}
									target = Random.Range(0, targetCount);
									switch(actionNumber)
									{
									case 0:
										currentAction = "Attack";
										break;
									case 1:
										currentAction = charAbility1[i];
										break;
									case 2:
										currentAction = charAbility2[i];
										break;
									case 3:
										currentAction = charAbility3[i];
										break;
									}
									textUp = true;
									textScroll = 0;
									int targetSlot = -1;
									int rank = 0;
									for(int j = 4; j < 8; j++)
									{
										if(charName[j] != string.Empty)
										{
											if(rank == target)
											{
												targetSlot = j;
											}
											rank++;
										}
									}
									textString = actionText(activeCharacter, targetSlot, currentAction);
								}
							}
						}
					}
					// Counters stay frozen for the whole turn, including while the text box is up.
					if(activeCharacter == -1)
					{
						for(int i = 0; i < 8; i++)
						{
							charSpeedCounter[i] += charSpeed[i];
						}
					}
				}
				if(chooseMenu)
				{
					if(!targetting)
					{
						//Change button
						if(rightPressed)
						{
							// The three ability buttons are indexed 0 to 2, and the cursor stops
							// at the ends instead of wrapping.
							if(selectedButton < 2)
							{
								selectedButton++;
							}
						}
						if(leftPressed)
						{
							if(selectedButton > 0)
							{
								selectedButton--;
							}
						}
						//Press button
						if(upPressed)
						{
							//Ability1
							targetting = true;
							// Up only moves into target selection here. The turn resolves on a
							// second Up press while targetting.
							if(selectedButton == 0)
							{
								currentAction = charAbility1[0];
							}
							//Ability2
							if(selectedButton == 1)
							{
								currentAction = charAbility2[0];
							}
							if(selectedButton == 2)
							{
								currentAction = charAbility3[0];
							}
						}
					}
					else
					{
						//Change target
						if(rightPressed)
						{
							// The cursor moves over ranks among the named opponents, not over raw
							// slot numbers.
							if(selectedTarget < targetCount - 1)
							{
								selectedTarget++;
							}
						}
						if(leftPressed)
						{
							if(selectedTarget > 0)
							{
								selectedTarget--;
							}
						}
						//Select target
						if(upPressed)
						{
							int targetSlot = -1;
							int rank = 0;
							for(int i = 4; i < 8; i++)
							{
								if(charName[i] != string.Empty)
								{
									if(rank == selectedTarget)
									{
										targetSlot = i;
									}
									rank++;
								}
							}
							textUp = true;
							textScroll = 0;
							textString = actionText(activeCharacter, targetSlot, currentAction);
							targetting = false;
							// This press is spent on the choice, so the message scrolls from its start.
							upPressed = false;
						}
						// Down cancels targeting and returns to the button row, keeping the chosen
						// ability until another button is pressed.
						if(downPressed)
						{
							targetting = false;
						}
					}
				}
			}
			if(textUp)
			{
				// Scrolling stops once one more step would pass the end of the message.
				if(textScroll + 0.2 < textString.Length)
				{
					textScroll += 0.2f;
				}
				// Shows the first floor(textScroll) + 1 characters. For example, textScroll 2.4
				// shows three characters.
				if(Mathf.FloorToInt(textScroll) + 1 > textString.Length)
				{
					showString = textString;
				}
				else
				{
					showString = textString.Substring(0, Mathf.FloorToInt(textScroll) + 1);
				}
				// The first Up press while text is still scrolling jumps to the full message. A
				// press after that ends the turn.
				if(upPressed)
				{
					if(textScroll >= textString.Length - 1)
					{
						// Resetting activeCharacter to -1 lets the speed counters run again on the
						// next step.
						textUp = false;
						textScroll = 0;
						currentAction = string.Empty;
						action = false;
						selectedButton = 0;
						secondaryMenu = 0;
						activeCharacter = -1;
						chooseMenu = false;
					}
					else
					{
						textScroll = textString.Length - 1;
					}
				}
			}
		}
		// Presses are cleared even while RPGOn is false, so keys pressed beforehand do not fire
		// when the battle turns on.
		upPressed = false;
		downPressed = false;
		leftPressed = false;
		rightPressed = false;
	}

	void Update()
	{
		// The OR keeps a press made in an earlier rendered frame if a later frame runs before the
		// fixed step reads it.
		upPressed |= Input.GetKeyDown(KeyCode.UpArrow);
		downPressed |= Input.GetKeyDown(KeyCode.DownArrow);
		leftPressed |= Input.GetKeyDown(KeyCode.LeftArrow);
		rightPressed |= Input.GetKeyDown(KeyCode.RightArrow);
	}

	/// <summary>
	/// Each side is drawn as rows 100 pixels apart, starting at y = 25.
	/// </summary>
	void OnGUI()
	{
		if(RPGOn)
		{
			GUI.skin = defaultSkin;
			//Text box
			if(textUp)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, 100), textBackground);
				GUI.Label(new Rect(0, 0, Screen.width, 100), showString);
			}
			//People
			for(int i = 0; i < 8; i++)
			{
				if(charName[i] != string.Empty)
				{
					if(i <= 3)
					{
						GUI.DrawTexture(new Rect(100, 25 + i * 100, 100, 100), charImage[i]);
						// The speed bar grows to 100 pixels as the counter reaches 1000. The
						// health bar below scales current health over maximum health to the same
						// 100 pixels.
						GUI.DrawTexture (new Rect(80, 25 + i * 100, 20, charSpeedCounter[i] / 1000f * 100f), pointingRightTriangle);
						GUI.DrawTexture (new Rect(60, 25 + i * 100, 20, ((float)charHealth[i] / charMaxHealth[i]) * 100f), pointingLeftTriangle);
					}
					else
					{
						GUI.DrawTexture(new Rect(600, 25 + (i - 4) * 100, 100, 100), charImage[i]);
						GUI.DrawTexture (new Rect(720, 25 + (i - 4) * 100, 20, charSpeedCounter[i] / 1000f * 100f), pointingLeftTriangle);
						GUI.DrawTexture (new Rect(740, 25 + (i - 4) * 100, 20, ((float)charHealth[i] / charMaxHealth[i]) * 100f), pointingRightTriangle);
					}
				}
			}
			if(chooseMenu)
			{
				if(targetting)
				{
					int targetSlot = -1;
					int rank = 0;
					for(int i = 4; i < 8; i++)
					{
						if(charName[i] != string.Empty)
						{
							if(rank == selectedTarget)
							{
								targetSlot = i;
							}
							rank++;
						}
					}
					// The marker is placed just left of the opponent's portrait on the row found
					// from the selectedTarget rank.
					GUI.DrawTexture (new Rect(550, 25 + (targetSlot - 4) * 100, 100, 100), pointingRightTriangle);
				}
				else
				{
					// Splits the width minus 40 into three buttons with 10-pixel margins using
					// integer division. At width 800, each is 253 wide, at x = 10, 273 and 536.
					GUI.DrawTexture(new Rect(10, Screen.height - 60, (Screen.width - 40) / 3, 50), textBackground);
					GUI.Label(new Rect(10, Screen.height - 60, (Screen.width - 40) / 3, 50), charAbility1[0]);
					GUI.DrawTexture(new Rect(20 + (Screen.width - 40) / 3, Screen.height - 60, (Screen.width - 40) / 3, 50), textBackground);
					GUI.Label(new Rect(20 + (Screen.width - 40) / 3, Screen.height - 60, (Screen.width - 40) / 3, 50), charAbility2[0]);
					GUI.DrawTexture(new Rect(30 + 2 * ((Screen.width - 40) / 3), Screen.height - 60, (Screen.width - 40) / 3, 50), textBackground);
					GUI.Label(new Rect(30 + 2 * ((Screen.width - 40) / 3), Screen.height - 60, (Screen.width - 40) / 3, 50), charAbility3[0]);
				}
			}
		}
	}
	
	/// <summary>
	/// Builds the turn's message and, for Attack only, also lowers the target's health. Other
	/// actions only produce text.
	/// </summary>
	string actionText(int actChar, int target, string cAction)
	{
		string message = string.Empty;
		message += charName[actChar];
		message += " used ";
		message += cAction;
		message += " on ";
		message += charName[target];
		message += "! ";
		if(cAction == "Attack")
		{
			// Damage is attack minus defense when positive. With the Start stats, slot 0 hitting
			// slot 4 deals 10 − 9 = 1, and slot 7 hitting slot 0 (3 − 5) has no effect.
			if(charAttack[actChar] - charDefense[target] > 0)
			{
				charHealth[target] -= (charAttack[actChar] - charDefense[target]);
				message += "It dealt ";
				message += (charAttack[actChar] - charDefense[target]);
				message += " damage!";
			}
			else
			{
				message += "But it had no effect!";
			}
		}
		return message;
	}
}
