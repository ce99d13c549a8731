/*
 * Runs a controller-driven menu with three screens: a main list (start, set time, exit), a weapon
 * grid of nine slots with back and start buttons, and a five-button clock setter. Each frame,
 * Update reads the two movement axes and maps the direction to a new focus index for the current
 * screen. IncrementIndex or DecrementIndex then wrap that index and call UpdateVisuals, which
 * swaps focused and unfocused sprites. The Jump button calls ConfirmSelection. The fields level
 * and index are shared by every method, and purchases, the clock and the highlighted weapon are
 * written into the GameMaster singleton.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


/// <summary>
/// Expects the inspector arrays to be filled in the order the index switches below use: element
/// positions, not names, decide which button a number refers to.
/// </summary>
public class MenuManager : MonoBehaviour 
{
    /// <summary>
    /// Shows GameMaster.savedScore prefixed with "$"; it is written in Start and again after every
    /// successful purchase in SelectWeapon.
    /// </summary>
    public Text money;

    /// <summary>
    /// Set whenever focus lands on weapon slots 0–8 and copied straight into
    /// GameMaster.selectedWeapon, so moving focus alone changes that field before anything is
    /// bought. Entering the weapon screen does not set it, because UpdateMenuLevel draws the
    /// sprites itself instead of calling UpdateVisuals.
    /// </summary>
    private Weapons desiredWeapon;

    /// <summary>
    /// Indexed by level (0 main, 1 weapon select, 2 time set); UpdateMenuLevel reads
    /// menuLevels[level], so it needs at least three entries.
    /// </summary>
    public Canvas[] menuLevels;

    /// <summary>
    /// Three buttons: 0 start, 1 set time, 2 exit. Its Length sets the wrap point in IncrementIndex
    /// and DecrementIndex, while UpdateVisuals addresses elements 0–2 directly.
    /// </summary>
    public Image[] mainLevelOptions;
    /// <summary>
    /// Five buttons: 0 hours up, 1 minutes up, 2 hours down, 3 minutes down, 4 back. The navigation
    /// tables in Update treat the arrows as a two-by-two block (up arrows on top) with back
    /// beneath.
    /// </summary>
    public Image[] setTimeOptions;
    /// <summary>
    /// Eleven buttons: slots 0–8 form a three-by-three grid read row by row, with 9 back under slot
    /// 6 and 10 start under slot 8. UpdateMenuLevel and UpdateVisuals write up to element 10, so a
    /// shorter array throws.
    /// </summary>
    public Image[] weaponSelectOptions;
    public Image[] weaponSelectImage;

    /// <summary>
    /// Both labels show their value padded to two digits with the "00" format, so 7 shows as "07".
    /// </summary>
    public Text hoursDisplay;
    public Text minutesDisplay;

    /// <summary>
    /// Every button has an unfocused and a focused sprite. The four arrows also have a depressed
    /// sprite, which shows for 0.1 s after the arrow is confirmed.
    /// </summary>
    public Sprite startUnfocused;
    public Sprite startFocused;
    public Sprite setTimeUnfocused;
    public Sprite setTimeFocused;
    public Sprite exitUnfocused;
    public Sprite exitFocused;
    public Sprite backUnfocused;
    public Sprite backFocused;
    public Sprite arrowUpUnfocused;
    public Sprite arrowUpFocused;
    public Sprite arrowUpDepressed;
    public Sprite arrowDownUnfocused;
    public Sprite arrowDownFocused;
    public Sprite arrowDownDepressed;
    public Sprite weaponSelectionUnfocused;
    public Sprite weaponSelectionFocused;

    /// <summary>
    /// Focused button on the current screen. Its meaning depends on level, and it is reset to 0
    /// whenever the screen changes.
    /// </summary>
    int index;
    /// <summary>
    /// Active screen: 0 main, 1 weapon select, 2 time set. It also picks which canvas in menuLevels
    /// is shown.
    /// </summary>
    int level;
    /// <summary>
    /// Clock values edited on the time screen; UpdateTime keeps hours in 0–24 and minutes in 0–59.
    /// </summary>
    int hours;
    int minutes;

    /// <summary>
    /// Edge latch for directional input. Any move clears it, and it is set again only when both
    /// axes read exactly 0, so holding a direction moves focus one step rather than one step per
    /// frame.
    /// </summary>
    bool canScroll = true;
    /// <summary>
    /// Cleared while a depressed arrow sprite is showing and restored by ResetDepressedArrow 0.1 s
    /// later. While it is false no navigation happens, so focus cannot leave the arrow before its
    /// sprite is restored.
    /// </summary>
    bool canScroll2 = true;

    /// <summary>
    /// Seeds the clock from the device's local time, so 7:05 shows as "07" and "05". It then builds
    /// the main screen and hands that time to GameMaster before the player edits anything.
    /// </summary>
    void Start()
    {
        //cacluate time
        hours = DateTime.Now.Hour;
        minutes = DateTime.Now.Minute;

        //display
        hoursDisplay.text = hours.ToString("00");
        minutesDisplay.text = minutes.ToString("00");

        // Shows only the main canvas, with start focused and index and level at 0, before the
        // first Update reads them.
        ResetMenu();
        // Receives the unedited local time; the start button in ConfirmSelection calls SetTime
        // again with whatever the time screen left.
        GameMaster.Instance.SetTime(hours, minutes);

        money.text = "$" + GameMaster.Instance.savedScore;
    }
	
	/// <summary>
	/// Runs once per frame: it re-arms canScroll, applies at most one direction for the current
	/// screen, then checks confirm. Directions compare the axis to exactly -1 or 1, so only a fully
	/// pushed stick or d-pad moves focus. On levels 1 and 2, each case sets index one step before
	/// the target and calls IncrementIndex, or one step after and calls DecrementIndex. That call
	/// adds or subtracts one, wraps and redraws.
	/// </summary>
	void Update() 
    {
        //if input is 0, we can scroll again
        if (Input.GetAxis("MovementVertical") == 0 && Input.GetAxis("MovementHorizontal") == 0)
        {
            canScroll = true;
        }

        //main menu level
        if (level == 0)
        {
            // The main screen is a vertical list: down steps 0→1→2→0 and up steps the other way,
            // relying on the wrap in IncrementIndex and DecrementIndex. Horizontal input is
            // ignored here.
            if (Input.GetAxis("MovementVertical") == -1 && canScroll && canScroll2)
            {
                IncrementIndex();
                // Clearing canScroll here also keeps the up test below from firing in the same
                // frame, so only one step is taken.
                canScroll = false;
            }
            if (Input.GetAxis("MovementVertical") == 1 && canScroll && canScroll2)
            {
                DecrementIndex();
                canScroll = false;
            }
        }

        //Weapon/Start Selection
        else if (level == 1)
        {
            //scrolling down
            if (Input.GetAxis("MovementVertical") == -1 && canScroll && canScroll2)
            {
                //dpad or left joystick controls
                switch (index)
                {
                    // Down moves to the slot three below. For example, 0 is set to 2 and
                    // IncrementIndex turns it into 3; slots 1–5 follow the same pattern, giving
                    // 1→4 through 5→8.
                    case 0:
                        index = 2;
                        IncrementIndex();
                        break;

                    case 1:
                        index = 3;
                        IncrementIndex();
                        break;

                    case 2:
                        index = 4;
                        IncrementIndex();
                        break;

                    case 3:
                        index = 5;
                        IncrementIndex();
                        break;

                    case 4:
                        index = 6;
                        IncrementIndex();
                        break;

                    case 5:
                        index = 7;
                        IncrementIndex();
                        break;

                    // Slot 6 goes down to back (8+1 = 9) and slot 8 goes down to start (9+1 = 10).
                    // Slot 7 has no button below it and goes to top-row slot 1 (0+1).
                    case 6:
                        index = 8;
                        IncrementIndex();
                        break;

                    case 7:
                        index = 0;
                        IncrementIndex();
                        break;

                    case 8:
                        index = 9;
                        IncrementIndex();
                        break;

                    //back
                    case 9:
                        // Back goes down to slot 0: 10+1 = 11 is past the last element, and
                        // IncrementIndex wraps it to 0.
                        index = 10;
                        IncrementIndex();
                        break;

                    //start
                    case 10:
                        // Start goes down to slot 2: 1+1.
                        index = 1;
                        IncrementIndex();
                        break;

                    default:
                        break;
                }
                // Cleared even when index matched no case, so an out-of-range index still uses up
                // the push.
                canScroll = false;
            }

            //scrolling up
            if (Input.GetAxis("MovementVertical") == 1 && canScroll && canScroll2)
            {
                //dpad or left joystick controls
                switch (index)
                {
                    // Up from the top row goes to the bottom row: 0 is set to 10 and
                    // DecrementIndex makes it 9 (back), while slot 1 becomes 7 via 8.
                    case 0:
                        index = 10;
                        DecrementIndex();
                        break;

                    case 1:
                        index = 8;
                        DecrementIndex();
                        break;

                    // Slot 2 goes up to start: 0-1 = -1, which DecrementIndex turns into the last
                    // index, 10.
                    case 2:
                        index = 0;
                        DecrementIndex();
                        break;

                    // Middle and bottom rows move up three; for example, 5 is set to 3 and becomes
                    // 2.
                    case 3:
                        index = 1;
                        DecrementIndex();
                        break;

                    case 4:
                        index = 2;
                        DecrementIndex();
                        break;

                    case 5:
                        index = 3;
                        DecrementIndex();
                        break;

                    case 6:
                        index = 4;
                        DecrementIndex();
                        break;

                    case 7:
                        index = 5;
                        DecrementIndex();
                        break;

                    case 8:
                        index = 6;
                        DecrementIndex();
                        break;

                    //back
                    case 9:
                        // Back goes up to slot 6 (7-1) and start goes up to slot 8 (9-1), the
                        // slots directly above them.
                        index = 7;
                        DecrementIndex();
                        break;

                    //start
                    case 10:
                        index = 9;
                        DecrementIndex();
                        break;

                    default:
                        break;
                }
                canScroll = false;
            }

            //scrolling left
            if (Input.GetAxis("MovementHorizontal") == -1 && canScroll && canScroll2)
            {
                //dpad or left joystick controls
                switch (index)
                {
                    // Left wraps within a row: 0 becomes 2 via 3, 3 becomes 5 via 6 and 6 becomes
                    // 8 via 9. The other slots simply step one left.
                    case 0:
                        index = 3;
                        DecrementIndex();
                        break;

                    case 1:
                        DecrementIndex();
                        break;

                    case 2:
                        DecrementIndex();
                        break;

                    case 3:
                        index = 6;
                        DecrementIndex();
                        break;

                    case 4:
                        DecrementIndex();
                        break;

                    case 5:
                        DecrementIndex();
                        break;

                    case 6:
                        index = 9;
                        DecrementIndex();
                        break;

                    case 7:
                        DecrementIndex();
                        break;

                    case 8:
                        DecrementIndex();
                        break;

                    //back
                    case 9:
                        // Back wraps left to start: 0-1 = -1, which DecrementIndex turns into 10.
                        index = 0;
                        DecrementIndex();
                        break;

                    //start
                    case 10:
                        DecrementIndex();
                        break;

                    default:
                        break;
                }
                canScroll = false;
            }

            //scrolling right
            if (Input.GetAxis("MovementHorizontal") == 1 && canScroll && canScroll2) 
            {
                //dpad or left joystick controls
                switch (index)
                {
                    // Right steps one along the row; the last slot of each row wraps to the first
                    // of that row.
                    case 0:
                        IncrementIndex();
                        break;

                    case 1:
                        IncrementIndex();
                        break;

                    case 2:
                        // 10+1 = 11 exceeds the last index, so IncrementIndex wraps it to slot 0.
                        index = 10;
                        IncrementIndex();
                        break;

                    case 3:
                        IncrementIndex();
                        break;

                    case 4:
                        IncrementIndex();
                        break;

                    case 5:
                        // Slot 5 wraps to 3 (2+1), and slot 8 below wraps to 6 (5+1).
                        index = 2;
                        IncrementIndex();
                        break;

                    case 6:
                        IncrementIndex();
                        break;

                    case 7:
                        IncrementIndex();
                        break;

                    case 8:
                        index = 5;
                        IncrementIndex();
                        break;

                    //back
                    case 9:
                        IncrementIndex();
                        break;

                    //start
                    case 10: 
                        // Start wraps right to back: 8+1 = 9, so the two-button bottom row cycles.
                        index = 8;
                        IncrementIndex();
                        break;

                    default:
                        break;
                }
                canScroll = false;
            }
        }

        //Timer Set
        else if (level == 2)
        {
            //scrolling down
            if (Input.GetAxis("MovementVertical") == -1 && canScroll && canScroll2)
            {
                // Down: hours up 0→2 (1+1), minutes up 1→3 (2+1), hours down 2→back (3+1), and
                // minutes down 3→back by a plain increment.
                switch (index)
                {
                    //up hours
                    case 0:
                        index = 1;
                        IncrementIndex();
                        break;

                    //up minutes
                    case 1:
                        index = 2;
                        IncrementIndex();
                        break;

                    //down hours
                    case 2:
                        index = 3;
                        IncrementIndex();
                        break;

                    //down minutes
                    case 3:
                        IncrementIndex();
                        break;

                    //back
                    case 4:
                        // 4+1 = 5 is past the last element of setTimeOptions, so focus wraps to
                        // hours up.
                        IncrementIndex();
                        break;

                    default:
                        break;
                }

                canScroll = false;
            }

            //scrolling up
            if (Input.GetAxis("MovementVertical") == 1 && canScroll && canScroll2)
            {
                // Up: hours up wraps to back (0-1 = -1, which becomes the last index, 4). Each
                // down arrow goes to the arrow above it.
                switch (index)
                {
                    //up hours
                    case 0:
                        DecrementIndex();
                        break;

                    //up minutes
                    case 1:
                        // Minutes up also wraps to back: 0-1 = -1, and DecrementIndex turns that
                        // into 4.
                        index = 0;
                        DecrementIndex();
                        break;

                    //down hours
                    case 2:
                        index = 1;
                        DecrementIndex();
                        break;

                    //down minutes
                    case 3:
                        index = 2;
                        DecrementIndex();
                        break;

                    //back
                    case 4:
                        // Back goes up to hours down: 3-1 = 2.
                        index = 3;
                        DecrementIndex();
                        break;

                    default:
                        break;
                }
                canScroll = false;
            }

            //scrolling left
            if (Input.GetAxis("MovementHorizontal") == -1 && canScroll && canScroll2)
            {
                // Left wraps within each arrow row: hours up goes to minutes up (2-1) and hours
                // down to minutes down (4-1); back steps to minutes down (3).
                switch (index)
                {
                    //up hours
                    case 0:
                        index = 2;
                        DecrementIndex();
                        break;

                    //up minutes
                    case 1:
                        DecrementIndex();
                        break;

                    //down hours
                    case 2:
                        index = 4;
                        DecrementIndex();
                        break;

                    //down minutes
                    case 3:
                        DecrementIndex();
                        break;

                    //back
                    case 4:
                        DecrementIndex();
                        break;

                    default:
                        break;
                }
                canScroll = false;
            }

            //scrolling right
            if (Input.GetAxis("MovementHorizontal") == 1 && canScroll && canScroll2)
            {
                // Right mirrors left: minutes up wraps to hours up (4+1 = 5 wraps to 0), minutes
                // down wraps to hours down (1+1). Back also goes to hours down (1+1).
                switch (index)
                {
                    //up hours
                    case 0:
                        IncrementIndex();
                        break;

                    //up minutes
                    case 1:
                        index = 4;
                        IncrementIndex();
                        break;

                    //down hours
                    case 2:
                        IncrementIndex();
                        break;

                    //down minutes
                    case 3:
                        index = 1;
                        IncrementIndex();
                        break;

                    //back
                    case 4:
                        index = 1;
                        IncrementIndex();
                        break;

                    default:
                        break;
                }
                canScroll = false;
            }
        }

        //confirm input
        if (Input.GetButtonDown("Jump"))
        {
            // Checked every frame regardless of canScroll or canScroll2; GetButtonDown reports
            // only the frame the button goes down, so holding it confirms once.
            ConfirmSelection();
        }
    }

    /// <summary>
    /// Started by ConfirmSelection when an arrow is pressed. After 0.1 s of scaled game time, it
    /// restores the focused arrow sprite on that slot (0–1 up, 2–3 down) and re-enables navigation.
    /// The parameter hides the index field, so the slot stays the one that was pressed.
    /// </summary>
    IEnumerator ResetDepressedArrow(int index)
    {
        yield return new WaitForSeconds(0.1f);
        switch (index)
        {
            case 0:
                setTimeOptions[0].GetComponent<Image>().sprite = arrowUpFocused;
                break;

            case 1:
                setTimeOptions[1].GetComponent<Image>().sprite = arrowUpFocused;
                break;

            case 2:
                setTimeOptions[2].GetComponent<Image>().sprite = arrowDownFocused;
                break;

            case 3:
                setTimeOptions[3].GetComponent<Image>().sprite = arrowDownFocused;
                break;
        }
        // Runs for any slot, including one that matched no case, so navigation is always unlocked
        // when the wait ends.
        canScroll2 = true;
    }

    /// <summary>
    /// Switches screens: it resets focus to 0, hides every canvas, shows menuLevels[level] and
    /// draws that screen with its first button focused. Callers set level first. Because it writes
    /// sprites directly rather than through UpdateVisuals, GameMaster.selectedWeapon is not changed
    /// on entry to the weapon screen.
    /// </summary>
    void UpdateMenuLevel()
    {
        index = 0;

        foreach (Canvas menu in menuLevels)
        {
            // Hiding every canvas first leaves only the new screen's canvas active, whichever
            // screen was shown before.
            menu.transform.gameObject.SetActive(false);
        }
        menuLevels[level].transform.gameObject.SetActive(true);

        switch (level)
        {
            //Main Menu
            case 0:
                mainLevelOptions[0].GetComponent<Image>().sprite = startFocused;
                mainLevelOptions[1].GetComponent<Image>().sprite = setTimeUnfocused;
                mainLevelOptions[2].GetComponent<Image>().sprite = exitUnfocused;
                break;

            //Weapon Select
            case 1:
                weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionFocused;
                weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                break;

            //Set Timer
            case 2:
                setTimeOptions[0].GetComponent<Image>().sprite = arrowUpFocused;
                setTimeOptions[1].GetComponent<Image>().sprite = arrowUpUnfocused;
                setTimeOptions[2].GetComponent<Image>().sprite = arrowDownUnfocused;
                setTimeOptions[3].GetComponent<Image>().sprite = arrowDownUnfocused;
                setTimeOptions[4].GetComponent<Image>().sprite = backUnfocused;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Returns to the main screen with start focused and asks GameMaster to refresh its scores;
    /// Start calls it once.
    /// </summary>
    void ResetMenu()
    {
        index = 0;
        level = 0;
        UpdateMenuLevel();

        GameMaster.Instance.UpdateScores();
    }

    /// <summary>
    /// Moves focus one step forward, wraps past the current screen's last button to 0, then
    /// redraws. For example, on the main screen 2+1 = 3 exceeds Length-1 = 2 and becomes 0. Update
    /// relies on this wrap to reach slot 0 by presetting index to the last element.
    /// </summary>
    void IncrementIndex()
    {
        index++;
        //main menu
        if (level == 0)
        {
            if (index > mainLevelOptions.Length - 1)
                index = 0;
        }

        //weapon select
        if (level == 1)
        {
            if (index > weaponSelectOptions.Length - 1)
                index = 0;
        }

        //time set
        else if (level == 2)
        {
            if (index > setTimeOptions.Length - 1)
                index = 0;
        }

        UpdateVisuals();
    }

    /// <summary>
    /// Steps focus back and wraps -1 to the current screen's last button (2, 10 or 4 with the
    /// expected array sizes), then redraws. Only negative values are corrected here; a value above
    /// the range is passed to UpdateVisuals unchanged.
    /// </summary>
    void DecrementIndex()
    {
        index--;

        //index < 0 case
        if (index < 0)
        {
            //main level
            if (level == 0)
                index = mainLevelOptions.Length - 1;

            //weapon select
            else if (level == 1)
                index = weaponSelectOptions.Length - 1;

            //time set
            else if (level == 2)
                index = setTimeOptions.Length - 1;
        }

        UpdateVisuals();
    }

    /// <summary>
    /// Redraws every button on the current screen so that only the one at index shows its focused
    /// sprite. On the weapon screen, landing on slot 0–8 also stores that slot's Weapons value in
    /// GameMaster.selectedWeapon. Back and start leave the selection alone, so it keeps the last
    /// weapon slot that had focus.
    /// </summary>
    void UpdateVisuals()
    {
        //Main Level
        if (level == 0)
        {
            switch (index)
            {
                //start (highlighted)
                case 0:
                    mainLevelOptions[0].GetComponent<Image>().sprite = startFocused;
                    mainLevelOptions[1].GetComponent<Image>().sprite = setTimeUnfocused;
                    mainLevelOptions[2].GetComponent<Image>().sprite = exitUnfocused;
                    break;

                //set time (highlighted)
                case 1:
                    mainLevelOptions[0].GetComponent<Image>().sprite = startUnfocused;
                    mainLevelOptions[1].GetComponent<Image>().sprite = setTimeFocused;
                    mainLevelOptions[2].GetComponent<Image>().sprite = exitUnfocused;
                    break;

                //exit (highlighted)
                case 2:
                    mainLevelOptions[0].GetComponent<Image>().sprite = startUnfocused;
                    mainLevelOptions[1].GetComponent<Image>().sprite = setTimeUnfocused;
                    mainLevelOptions[2].GetComponent<Image>().sprite = exitFocused;
                    break;

                default:
                    // Only an index outside 0–2 gets here; it is logged and the sprites keep
                    // whatever they showed.
                    Debug.LogError("MenuManager.cs/UpdateVisuals()/level==0 : switched reached default condition");
                    break;
            }
        }

        //Weapon Select
        if (level == 1)
        {
            switch (index)
            {
                // Slot numbers 0–8 match the Weapons values assigned in these cases and the prices
                // in SelectWeapon, so reordering one means reordering all three.
                case 0:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    // Focus alone sets the selection; no price is checked or charged here.
                    desiredWeapon = Weapons.brewersBat;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 1:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.steelbBat;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 2:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.goldBat;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 3:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.copperSword;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 4:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.ironBat;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 5:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.ancientAxe;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 6:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.kingHammer;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 7:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.sanguineSword;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                case 8:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionFocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    desiredWeapon = Weapons.excaliber;
                    GameMaster.Instance.selectedWeapon = desiredWeapon;
                    break;

                //back
                case 9:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backFocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startUnfocused;
                    break;

                // Start takes focus but, like back, leaves desiredWeapon and
                // GameMaster.selectedWeapon as they were.
                case 10:
                    weaponSelectOptions[0].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[1].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[2].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[3].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[4].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[5].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[6].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[7].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[8].GetComponent<Image>().sprite = weaponSelectionUnfocused;
                    weaponSelectOptions[9].GetComponent<Image>().sprite = backUnfocused;
                    weaponSelectOptions[10].GetComponent<Image>().sprite = startFocused;
                    break;

                default:
                    break;
            }
        }

        //Timer Set
        else if (level == 2)
        {
            switch (index)
            {
                case 0:
                    setTimeOptions[0].GetComponent<Image>().sprite = arrowUpFocused;
                    setTimeOptions[1].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[2].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[3].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[4].GetComponent<Image>().sprite = backUnfocused;
                    break;

                case 1:
                    setTimeOptions[0].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[1].GetComponent<Image>().sprite = arrowUpFocused;
                    setTimeOptions[2].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[3].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[4].GetComponent<Image>().sprite = backUnfocused;
                    break;

                case 2:
                    setTimeOptions[0].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[1].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[2].GetComponent<Image>().sprite = arrowDownFocused;
                    setTimeOptions[3].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[4].GetComponent<Image>().sprite = backUnfocused;
                    break;

                case 3:
                    setTimeOptions[0].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[1].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[2].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[3].GetComponent<Image>().sprite = arrowDownFocused;
                    setTimeOptions[4].GetComponent<Image>().sprite = backUnfocused;
                    break;

                case 4:
                    setTimeOptions[0].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[1].GetComponent<Image>().sprite = arrowUpUnfocused;
                    setTimeOptions[2].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[3].GetComponent<Image>().sprite = arrowDownUnfocused;
                    setTimeOptions[4].GetComponent<Image>().sprite = backFocused;
                    break;

                default:
                    // Reached only when index falls outside 0–4 on the time screen.
                    Debug.LogError("MenuManager.cs/UpdateVisuals()/level==1 : switched reached default condition");
                    break;

            }
        }
    }

    /// <summary>
    /// Acts on the focused button of the current screen. On the main screen, 0 opens weapon select,
    /// 1 opens time set and 2 quits. On the weapon screen, 9 returns to main, 10 starts the game
    /// and 0–8 try to buy that slot. On the time screen, 0–3 change the clock by one and 4 returns
    /// to main.
    /// </summary>
    void ConfirmSelection()
    {
        switch (level)
        {
            //main level
            case 0:
                switch (index)
                {
                    //weapon select
                    case 0:
                        level = 1;
                        UpdateMenuLevel();
                        break;

                    //set timer
                    case 1:
                        level = 2;
                        UpdateMenuLevel();
                        break;

                    //exit game
                    case 2:
                        // Unity ignores Application.Quit in the editor, so this only ends a built
                        // player.
                        Application.Quit();
                        break;

                    default:
                        break;
                }
                break;

            //weapon select
            case 1:
                switch (index)
                {
                    //back
                    case 9:
                        level = 0;
                        UpdateMenuLevel();
                        break;

                    //start
                    case 10:
                        // These four GameMaster calls run in this order, with the edited clock
                        // sent again just before LoadLevel.
                        GameMaster.Instance.DetermineArena();
                        GameMaster.Instance.DeterminePlayerChar();
                        GameMaster.Instance.SetTime(hours, minutes);
                        GameMaster.Instance.LoadLevel();
                        break;

                    default:
                        // Every index other than 9 and 10, that is, weapon slots 0–8, goes to the
                        // affordability check.
                        SelectWeapon(index);
                        break;
                }
                break;

            //time set
            case 2:
                switch (index)
                {
                    case 0:
                        // Navigation is locked first so that focus stays on this arrow until
                        // ResetDepressedArrow restores its sprite. The Jump check is not locked,
                        // so each further press changes the time again and starts another
                        // coroutine.
                        canScroll2 = false;
                        UpdateTime("hours", 1);
                        // The depressed sprite replaces the focused one for the 0.1 s wait.
                        setTimeOptions[index].GetComponent<Image>().sprite = arrowUpDepressed;
                        StartCoroutine(ResetDepressedArrow(index));
                        break;

                    case 1:
                        canScroll2 = false;
                        UpdateTime("minutes", 1);
                        setTimeOptions[index].GetComponent<Image>().sprite = arrowUpDepressed;
                        StartCoroutine(ResetDepressedArrow(index));
                        break;

                    case 2:
                        canScroll2 = false;
                        UpdateTime("hours", -1);
                        setTimeOptions[index].GetComponent<Image>().sprite = arrowDownDepressed;
                        StartCoroutine(ResetDepressedArrow(index));
                        break;

                    case 3:
                        canScroll2 = false;
                        UpdateTime("minutes", -1);
                        setTimeOptions[index].GetComponent<Image>().sprite = arrowDownDepressed;
                        StartCoroutine(ResetDepressedArrow(index));
                        break;

                    case 4:
                        // Back resets focus to 0 on the main screen; the edited hours and minutes
                        // stay in the fields.
                        level = 0;
                        UpdateMenuLevel();
                        break;

                    default:
                        break;
                }
                break;

            default:
                break;   
        }

    }

    /// <summary>
    /// Charges the slot's price from GameMaster.savedScore when it can be afforded, then calls
    /// SetWeapon with the slot number. Prices rise with the slot: 0 is free, 1–6 cost 5 more each
    /// (5 to 30), 7 costs 50 and 8 costs 100. Any other number costs 0.
    /// </summary>
    void SelectWeapon(int weaponIndex)
    {
        int value = 0;
        switch (weaponIndex)
        {
            case 0:
                value = 0;
                break;

            case 1:
                value = 5;
                break;

            case 2:
                value = 10;
                break;

            case 3:
                value = 15;
                break;

            case 4:
                value = 20;
                break;

            case 5:
                value = 25;
                break;

            case 6:
                value = 30;
                break;

            case 7:
                value = 50;
                break;

            case 8:
                value = 100;
                break;

            default:
                break;
        }
        // A score equal to the price is enough. For example, with savedScore 12, slot 2 (price 10)
        // leaves 2 and shows "$2". Slot 3 (price 15) fails the check, and nothing changes, not
        // even focus.
        if(GameMaster.Instance.savedScore >= value)
        {
            // Nothing here records earlier purchases, so confirming the same slot again charges
            // its price again.
            GameMaster.Instance.savedScore -= value;
            money.text = "$" + GameMaster.Instance.savedScore;
            GameMaster.Instance.UpdateScores();

            GameMaster.Instance.SetWeapon(weaponIndex);

            //go back
            index = 9;
            // IncrementIndex turns 9 into 10, so after a purchase focus lands on start and the
            // sprites redraw without changing the selected weapon.
            IncrementIndex();
        }
    }

    /// <summary>
    /// Adds value (+1 or -1 from ConfirmSelection) to hours when textbox is "hours", and to minutes
    /// for any other string. It then wraps, redraws that label and writes both fields to
    /// GameMaster. Hours run from 0 to 24 inclusive: 24+1 = 25 wraps to 0, and 0-1 = -1 wraps to
    /// 24. Minutes run from 0 to 59 and wrap without carrying into hours, so 59+1 shows "00" while
    /// hours stay the same.
    /// </summary>
    void UpdateTime(string textbox, int value)
    {
        //hours
        if (textbox == "hours")
        {
            hours += value;

            if (hours > 24)
                hours = 0;
            else if (hours < 0)
                hours = 24;

            hoursDisplay.text = hours.ToString("00");
        }

        //minutes
        else
        {
            minutes += value;

            if (minutes > 59)
                minutes = 0;
            else if (minutes < 0)
                minutes = 59;

            minutesDisplay.text = minutes.ToString("00");
        }

        // Both values are written on every change, so GameMaster holds the edited time before
        // start is pressed; the start button passes it again through SetTime.
        GameMaster.Instance.currentHour = hours;
        GameMaster.Instance.currentMinute = minutes;
    }
}
