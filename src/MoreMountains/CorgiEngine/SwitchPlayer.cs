/*
 * Drives one on-screen character that stands in for up to four player slots, with a ghost object
 * left at each inactive slot's position. Start reads the slot setup from the LevelRules on the
 * main camera, spreads the slots' starting positions to the left of the character and applies the
 * starting slot's stats, sprites and hearts. SwitchPlayers stores the current slot's health and
 * lives and calls the SwitchPlayerN method for the next active slot; that method swaps the stats,
 * and the following FixedUpdate moves the character onto that slot's stored position. PlayerAction
 * runs the current slot's ability, and FixedUpdate also steps slot 1's melee combo, keeps the
 * ghosts in place and applies the camera zoom setting.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.CorgiEngine 
{

    /// <summary>
    /// Slot state lives in parallel four-entry arrays indexed 0 to 3 (activeplayers,
    /// playerselected, allhealth, alllives, ghostplayer). Every assignment of playerselected in
    /// this class makes exactly one entry true, so the if/else chains that test it pick a single
    /// slot.
    /// </summary>
    public class SwitchPlayer : MonoBehaviour {
        public GameObject trail;
        /// <summary>
        /// Index of the slot whose pos entry the character currently tracks. FixedUpdate compares
        /// it with playerselected; a mismatch means a switch is pending, so it moves the character
        /// to the new slot's pos and updates this value.
        /// </summary>
        public int playerInt = 0;
        /// <summary>
        /// Number of true entries in activeplayers, counted in Start; at 1, SwitchPlayers does
        /// nothing and ButtonB is moved away.
        /// </summary>
        public int  totalPlayers = 0;
        /// <summary>
        /// Copied from LevelRules in Start. Mode 1 turns slot 1's action into the melee combo and
        /// blocks SwitchPlayers, and mode 2 fills playerwin.
        /// </summary>
        private int gametype = 0;
        public bool[] activeplayers = new bool[] { true, false, false, false};
        public bool[] playerselected = new bool[] { true, false, false, false };
        /// <summary>
        /// Entries 0 to 3 hold each slot's world position: the selected slot's entry follows the
        /// character every FixedUpdate, and the others mark where their ghosts stand. Entry 4,
        /// (1000, 1000), is a parking point that nothing here overwrites; GravityZone and the
        /// selected slot's ghost are sent there.
        /// </summary>
        public Vector3[] pos = new Vector3[] 
        {new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1000, 1000, 0) };
        /// <summary>
        /// The objects named player1 to player4, one per slot; FixedUpdate puts each on its slot's
        /// pos, or on the parking point when that slot is selected.
        /// </summary>
        private GameObject[] ghostplayer;
        private GameObject[] playerwin;
        public Sprite spriteidle;
        public Sprite spritejump;
        public Sprite P1, P2, P3, P4, win1, win2, win3, win4, open1, open2, open3, open4;
        private GameObject ButtonB, GravityZone, PlayerSwitchLayer, AvatarBackground, player1, player2, player3, player4, open1gui, open2gui, open3gui, open4gui, life1, life2, heart1, RetroLevelEnd;
        public GameObject RetroLargeBullet;
        private GameObject GameObject1, GameObject2, GameObject3;
        /// <summary>
        /// When teleporting is set, the next SwitchPlayerN call becomes a position swap with that
        /// slot's ghost instead of a character change. upsidedown records slot 3's flipped state
        /// and is kept while other slots are selected.
        /// </summary>
        public bool teleporting, upsidedown;
        /// <summary>
        /// attacking is true while a combo runs. nextattackallowed opens the window in which
        /// PlayerAction may set nextattack, which AttackLoop reads at the end of a round to
        /// continue into the next.
        /// </summary>
        private bool attacking, nextattack, nextattackallowed;
        /// <summary>
        /// attackcount counts FixedUpdate steps since the combo started, and every animation, force
        /// and bullet in AttackLoop is keyed to it; attackround is the combo stage, from 1 to 4.
        /// </summary>
        private int attackcount, attackround, attackpause;
        /// <summary>
        /// Health and lives stored per slot while the slot is not selected. SwitchPlayers writes
        /// the outgoing slot's values, and SwitchPlayerN loads the incoming slot's values back into
        /// Health.
        /// </summary>
        public int[] allhealth = new int[] { 30, 30, 30, 30 };
        public int[] alllives = new int[] { 2, 2, 2, 2 };
        public int wincount;
        public bool canupsidedown = true;
        public bool playerteleported = false;
        int fade = 0;
        /// <summary>
        /// Zoom setting read by FixedUpdate: values 1 to 5 map to 64, 48, 32, 24 and 16 reference
        /// pixels per unit. supersizecount remembers the last applied value, so the camera is
        /// reconfigured only when that changes.
        /// </summary>
        public int supersize = 2;
        public Vector3 ShakeParameters = new Vector3(1.5f, 0.5f, 1.0f);
        public int supersizecount = 48;
        public int currenthealth = 30;
        /// <summary>
        /// While true, SwitchPlayers and PlayerAction return at once; nothing in this class clears
        /// it.
        /// </summary>
        public bool playerlocked = true;
        /// <summary>
        /// One-based starting slot taken from LevelRules. Values outside 1 to 4 leave the field
        /// defaults for playerselected and playerInt.
        /// </summary>
        private int startPlayers = 1;

        private void Start() {
            // With supersize at its default of 2, FixedUpdate reconfigures the camera only when
            // supersizecount differs from 48. Nudging it to 47 forces that first pass to run and
            // apply 48.
            if (supersizecount == 48){
                supersizecount = 47;
            }
            // Scene objects are looked up by name once here, and the other methods use these
            // references, so Start must run before any of them.
            ButtonB = GameObject.Find("ButtonB");
            GravityZone = GameObject.Find("GravityZone");
            PlayerSwitchLayer = GameObject.Find("PlayerSwitchLayer");
            AvatarBackground = GameObject.Find("AvatarBackground");
            player1 = GameObject.Find("player1");
            player2 = GameObject.Find("player2");
            player3 = GameObject.Find("player3");
            player4 = GameObject.Find("player4");
            open1gui = GameObject.Find("open1");
            open2gui = GameObject.Find("open2");
            open3gui = GameObject.Find("open3");
            open4gui = GameObject.Find("open4");
            life1 = GameObject.Find("life1");
            life2 = GameObject.Find("life2");
            heart1 = GameObject.Find("heart1");
            RetroLevelEnd = GameObject.Find("RetroLevelEnd");
            GameObject1 = GameObject.Find("1");
            GameObject2 = GameObject.Find("2");
            GameObject3 = GameObject.Find("3");
            // The mode, the active slots and the starting slot all come from the LevelRules
            // component on the main camera.
            gametype = Camera.main.GetComponent<LevelRules>().gametype;
            activeplayers = Camera.main.GetComponent<LevelRules>().activeplayers;
            startPlayers = Camera.main.GetComponent<LevelRules>().startPlayers;
            // Counts the active slots; for example, {true, false, true, true} gives 3.
            totalPlayers = 0;
            if(activeplayers[0]) { totalPlayers++; }
            if (activeplayers[1]) { totalPlayers++; }
            if (activeplayers[2]) { totalPlayers++; }
            if (activeplayers[3]) { totalPlayers++; }
            // With a single active slot, ButtonB is pushed far below its anchor.
            if (totalPlayers == 1) { ButtonB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -3000, 0.0f); }
            // Selects the starting slot and sets playerInt to match, so the first FixedUpdate sees
            // no pending switch and does not move the character.
            if (startPlayers == 1) { playerselected = new bool[] {true, false, false, false }; playerInt = 0; }
            else if (startPlayers == 2) { playerselected = new bool[] { false, true, false, false }; playerInt = 1; }
            else if (startPlayers == 3) { playerselected = new bool[] { false, false, true, false }; playerInt = 2; }
            else if (startPlayers == 4) { playerselected = new bool[] { false, false, false, true }; playerInt = 3; }
            // GravityZone starts on the parking point, which matches slot 3 not being flipped.
            GravityZone.transform.position = pos[4];
            // Default placement of PlayerSwitchLayer. It sits at y -70 only while slot 4 is
            // selected, as set in the startPlayers 4 branch and in SwitchPlayer4.
            PlayerSwitchLayer.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 300, 0.0f);
            // The order matches the slot indices, so ghostplayer[i] belongs to pos[i].
            ghostplayer = new GameObject[] { player1, player2, player3, player4 };
            if (gametype == 2) {
            // playerwin is filled only in mode 2 and is not read in this class.
            playerwin = new GameObject[] { open1gui, open2gui, open3gui, open4gui };
            }
            Vector3 Right = new Vector3(1, 0, 0);
            // A true entry in positiontaken means that slot still needs a starting position.
            // offset is indexed by loop iteration, not by slot.
            bool[] positiontaken = new bool[] {true, true, true, true};
            int[] offset = new int[] {0, 0, 0, 0};
            // For starting slot n, the first n-1 iterations get one extra unit. The slots placed
            // before the selected one therefore start a step further left, and none of them lands
            // on the character.
            if (startPlayers == 2) {
                offset[0] = 1;
            }
            if (startPlayers == 3) {
                offset[0] = 1;
                offset[1] = 1;
            }
            if (startPlayers == 4) {
                offset[0] = 1;
                offset[1] = 1;
                offset[2] = 1;
            }
            // Each iteration gives the first active, unplaced slot the position i + offset[i]
            // units left of the character. With all four slots active and startPlayers 3, offset
            // is {1, 1, 0, 0}: slot 1 gets x-1, slot 2 x-2, slot 3 x-2 and slot 4 x-3, and slot
            // 3's entry is overwritten by the character's position on the first FixedUpdate.
            // Inactive slots are skipped, so with {true, false, true, true} and startPlayers 1,
            // slots 1, 3 and 4 get x, x-1 and x-2.
            for (int i = 0; i < 4; i++) {
                if (activeplayers[0] && positiontaken[0]) { pos[0] = (transform.position - (Right * (i + offset[i]))); positiontaken[0] = false;}
                else if (activeplayers[1] && positiontaken[1]) { pos[1] = (transform.position - (Right * (i + offset[i]))); positiontaken[1] = false; }
                else if (activeplayers[2] && positiontaken[2]) { pos[2] = (transform.position - (Right * (i + offset[i]))); positiontaken[2] = false;}
                else if (activeplayers[3] && positiontaken[3]) { pos[3] = (transform.position - (Right * (i + offset[i]))); positiontaken[3] = false;}
            }
            // Applies the starting slot's character: the animator Player value, avatar sprite,
            // speeds, jump count, which of dash, wall jump and wall clinging are permitted, and
            // heart sprites. These are the same values the matching SwitchPlayerN method sets.
            if (Camera.main.GetComponent<LevelRules>().startPlayers == 1) {
                GravityZone.transform.position = pos[4];
                playerselected = new bool[] { true, false, false, false };
                // Slot 2 is the only slot with speed 8 and dash; the other slots use 6.5 and none
                // of the three abilities.
                GetComponent<CharacterHorizontalMovement>().MovementSpeed = 6.5f;
                GetComponent<CharacterHorizontalMovement>().WalkSpeed = 6.5f;
                GetComponent<CharacterJump>().NumberOfJumps = 1;
                GetComponent<CharacterDash>().AbilityPermitted = false;
                GetComponent<CharacterWalljump>().AbilityPermitted = false;
                GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                // Each slot has its own heart sprite from heart1's refimage component: slots 1 to
                // 4 use refimage4 to refimage7.
                life1.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage4;
                life2.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage4;
            }

            else if (Camera.main.GetComponent<LevelRules>().startPlayers == 2) {
                GetComponent<Animator>().SetInteger("Player", 2);
                AvatarBackground.GetComponent<Image>().sprite = P2;
                GravityZone.transform.position = pos[4];
                playerselected = new bool[] { false, true, false, false };
                GetComponent<CharacterHorizontalMovement>().MovementSpeed = 8.0f;
                GetComponent<CharacterHorizontalMovement>().WalkSpeed = 8.0f;
                GetComponent<CharacterJump>().NumberOfJumps = 1;
                GetComponent<CharacterDash>().AbilityPermitted = true;
                GetComponent<CharacterWalljump>().AbilityPermitted = false;
                GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                life1.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage5;
                life2.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage5;
            }
            else if (Camera.main.GetComponent<LevelRules>().startPlayers == 3) {
                GetComponent<Animator>().SetInteger("Player", 3);
                AvatarBackground.GetComponent<Image>().sprite = P3;
                playerselected = new bool[] { false, false, true, false };
                GetComponent<CharacterHorizontalMovement>().MovementSpeed = 6.5f;
                GetComponent<CharacterHorizontalMovement>().WalkSpeed = 6.5f;
                GetComponent<CharacterJump>().NumberOfJumps = 1;
                GetComponent<CharacterDash>().AbilityPermitted = false;
                GetComponent<CharacterWalljump>().AbilityPermitted = false;
                GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                life1.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage6;
                life2.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage6;
            }
            else if (Camera.main.GetComponent<LevelRules>().startPlayers == 4) {
                GetComponent<Animator>().SetInteger("Player", 4);
                AvatarBackground.GetComponent<Image>().sprite = P4;
                GravityZone.transform.position = pos[4];
                playerselected = new bool[] { false, false, false, true };
                GetComponent<CharacterHorizontalMovement>().MovementSpeed = 6.5f;
                GetComponent<CharacterHorizontalMovement>().WalkSpeed = 6.5f;
                GetComponent<CharacterJump>().NumberOfJumps = 1;
                GetComponent<CharacterJump>().ResetNumberOfJumps();
                GetComponent<CharacterDash>().AbilityPermitted = false;
                GetComponent<CharacterWalljump>().AbilityPermitted = false;
                GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                // Slot 4 is the only slot that places PlayerSwitchLayer at y -70.
                PlayerSwitchLayer.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0.0f);
                life1.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage7;
                life2.GetComponent<Image>().sprite = heart1.GetComponent<refimage>().refimage7;
            }
            // Moves the UI objects named 1, 2 and 3 to y 300 when slots 1, 2 or 3 are inactive;
            // slot 4 has no matching object here.
            if (activeplayers[0] == false) { GameObject1.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 300, 0.0f); }
            if (activeplayers[1] == false) { GameObject2.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 300, 0.0f); }
            if (activeplayers[2] == false) { GameObject3.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 300, 0.0f); }
            attackpause = 0;
        }

        /// <summary>
        /// Shows the trail with a 0.2 s trail time, then after 0.1 s starts DisableTrail's grounded
        /// check.
        /// </summary>
        public void EnableTrail() {
            trail.SetActive(true);
            trail.GetComponent<TrailRenderer>().time = 0.2f;
            Invoke("DisableTrail", 0.1f);
        }

        /// <summary>
        /// Polls every 0.01 s through Invoke until the CorgiController reports grounded, then hides
        /// the trail, so the trail stays visible for the whole airborne stretch.
        /// </summary>
        public void DisableTrail() {
            if (GetComponent<CorgiController>().State.IsGrounded == true) {
                FadeTrail();
            }
            else {
                Invoke("DisableTrail", 0.01f);
            }
        }

        public void FadeTrail() {
            trail.SetActive(false);
        }

        public void PlayerDied() {

        }

        /// <summary>
        /// Invoked 0.5 s after a switch request to clear playerteleported.
        /// </summary>
        void playerteleport() {
            playerteleported = false;
        }

        public void SwitchPlayers() {
            // Refused entirely in mode 1 or while playerlocked. Otherwise playerteleported is
            // raised for 0.5 s and PlayerSwitchLayer is moved to y 300 before the remaining
            // checks, so both happen even when no switch follows.
            if (gametype == 1 || playerlocked == true) { return; }
            playerteleported = true;
            Invoke("playerteleport", 0.5f);
            PlayerSwitchLayer.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 300, 0.0f);
            if (attacking == false) {
                // No switch happens during a combo or after the level is complete.
                if (RetroLevelEnd.GetComponent<FinishLevel>().levelcomplete == false) {
                    if (totalPlayers != 1) {
                        // Saves the outgoing slot's health and lives from Health before the next
                        // slot's values are loaded.
                        if (playerselected[0]) {
                            allhealth[0] = gameObject.GetComponent<Health>().CurrentHealth;
                            alllives[0] = gameObject.GetComponent<Health>().CurrentLives;
                        }
                        else if (playerselected[1]) {
                            allhealth[1] = gameObject.GetComponent<Health>().CurrentHealth;
                            alllives[1] = gameObject.GetComponent<Health>().CurrentLives;
                        }
                        else if (playerselected[2]) {
                            allhealth[2] = gameObject.GetComponent<Health>().CurrentHealth;
                            alllives[2] = gameObject.GetComponent<Health>().CurrentLives;
                        }
                        else if (playerselected[3]) {
                            allhealth[3] = gameObject.GetComponent<Health>().CurrentHealth;
                            alllives[3] = gameObject.GetComponent<Health>().CurrentLives;
                        }
                        // Picks the next active slot in cyclic order 1, 2, 3, 4, 1. With slots
                        // {true, false, true, false} and slot 3 selected, slot 4 is skipped and
                        // SwitchPlayer1 is called. If the selected slot is itself inactive, none
                        // of the branches runs.
                        if (activeplayers[0] && playerselected[0]) {
                            if (activeplayers[1]) { SwitchPlayer2(); }
                            else if (activeplayers[2]) { SwitchPlayer3(); }
                            else if (activeplayers[3]) { SwitchPlayer4(); }
                        }
                        else if (activeplayers[1] && playerselected[1]) {
                            if (activeplayers[2]) { SwitchPlayer3(); }
                            else if (activeplayers[3]) { SwitchPlayer4(); }
                            else if (activeplayers[0]) { SwitchPlayer1(); }
                        }
                        else if (activeplayers[2] && playerselected[2]) {
                            if (activeplayers[3]) { SwitchPlayer4(); }
                            else if (activeplayers[0]) { SwitchPlayer1(); }
                            else if (activeplayers[1]) { SwitchPlayer2(); }
                        }
                        else if (activeplayers[3] && playerselected[3]) {
                            if (activeplayers[0]) { SwitchPlayer1(); }
                            else if (activeplayers[1]) { SwitchPlayer2(); }
                            else if (activeplayers[2]) { SwitchPlayer3(); }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the character is grounded. With teleporting set, the character and
        /// slot 1's ghost swap places: the character goes to pos[0] and pos[0] takes the old
        /// position, while the selected slot stays the same. Otherwise slot 1 becomes selected and
        /// its health, lives and stats are loaded. The next FixedUpdate then moves the character
        /// onto pos[0], because it sees that playerselected and playerInt differ.
        /// </summary>
        public void SwitchPlayer1() {
            if (GetComponent<CorgiController>().State.IsGrounded == true) {
                if (teleporting == true) {
                    Vector3 MyPos = transform.position;
                    transform.position = pos[0];
                    pos[0] = MyPos;
                    teleporting = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                }
                else {
                    GameObject.Find("CoinNumber").GetComponent<soundclips>().SwitchSound();
                    gameObject.GetComponent<Health>().CurrentHealth = allhealth[0];
                    gameObject.GetComponent<Health>().CurrentLives = alllives[0];
                    GetComponent<Animator>().SetInteger("Player", 1);
                    AvatarBackground.GetComponent<Image>().sprite = P1;
                    GravityZone.transform.position = pos[4];
                    playerselected = new bool[] {true, false, false, false };
                    GetComponent<CharacterHorizontalMovement>().MovementSpeed = 6.5f;
                    GetComponent<CharacterHorizontalMovement>().WalkSpeed = 6.5f;
                    GetComponent<CharacterJump>().NumberOfJumps = 1;
                    GetComponent<CharacterJump>().ResetNumberOfJumps();
                    GetComponent<CharacterDash>().AbilityPermitted = false;
                    GetComponent<CharacterWalljump>().AbilityPermitted = false;
                    GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                    // Called after Health's values are replaced, so it works from slot 1's stored
                    // numbers.
                    gameObject.GetComponent<Health>().UpdateHearts();
                }
            }
        }

        /// <summary>
        /// Same flow as SwitchPlayer1, for slot 2, whose stats are speed 8 with dash permitted. Its
        /// teleport branch also clears upsidedown and player3's vertical flip.
        /// </summary>
        public void SwitchPlayer2() {
            if (GetComponent<CorgiController>().State.IsGrounded == true) {
                if (teleporting == true) {
                    upsidedown = false;
                    player3.GetComponent<SpriteRenderer>().flipY = false;
                    Vector3 MyPos = transform.position;
                    transform.position = pos[1];
                    pos[1] = MyPos;
                    teleporting = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                }
                else {
                    GameObject.Find("CoinNumber").GetComponent<soundclips>().SwitchSound();
                    gameObject.GetComponent<Health>().CurrentHealth = allhealth[1];
                    gameObject.GetComponent<Health>().CurrentLives = alllives[1];
                    GetComponent<Animator>().SetInteger("Player", 2);
                    AvatarBackground.GetComponent<Image>().sprite = P2;
                    GravityZone.transform.position = pos[4];
                    playerselected = new bool[] { false, true, false, false };
                    GetComponent<CharacterHorizontalMovement>().MovementSpeed = 8.0f;
                    GetComponent<CharacterHorizontalMovement>().WalkSpeed = 8.0f;
                    GetComponent<CharacterJump>().NumberOfJumps = 1;
                    GetComponent<CharacterJump>().ResetNumberOfJumps();
                    GetComponent<CharacterDash>().AbilityPermitted = true;
                    GetComponent<CharacterWalljump>().AbilityPermitted = false;
                    GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                    gameObject.GetComponent<Health>().UpdateHearts();
                }
            }
        }

        /// <summary>
        /// Same flow for slot 3. On a teleport, GravityZone returns to the parking point and
        /// player3's flip is cleared, but upsidedown is kept. On a normal switch, the stored
        /// upsidedown state is reapplied: GravityZone goes to pos[2], which still holds slot 3's
        /// ghost position where the character is about to appear, and player3 is flipped.
        /// </summary>
        public void SwitchPlayer3() {
            if (GetComponent<CorgiController>().State.IsGrounded == true) {
                if (teleporting == true) {
                    Vector3 MyPos = transform.position;
                    transform.position = pos[2];
                    pos[2] = MyPos;
                    teleporting = false;
                    GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
                    GravityZone.transform.position = pos[4];
                    player3.GetComponent<SpriteRenderer>().flipY = false;
                }
                else {
                    GameObject.Find("CoinNumber").GetComponent<soundclips>().SwitchSound();
                    gameObject.GetComponent<Health>().CurrentHealth = allhealth[2];
                    gameObject.GetComponent<Health>().CurrentLives = alllives[2];
                    GetComponent<Animator>().SetInteger("Player", 3);
                    AvatarBackground.GetComponent<Image>().sprite = P3;
                    if (upsidedown == true) {
                        GravityZone.transform.position = pos[2];
                        player3.GetComponent<SpriteRenderer>().flipY = true;
                    }
                    else {
                        GravityZone.transform.position = pos[4];
                        player3.GetComponent<SpriteRenderer>().flipY = false;
                    }
                    playerselected = new bool[] { false, false, true, false };
                    GetComponent<CharacterHorizontalMovement>().MovementSpeed = 6.5f;
                    GetComponent<CharacterHorizontalMovement>().WalkSpeed = 6.5f;
                    GetComponent<CharacterJump>().NumberOfJumps = 1;
                    GetComponent<CharacterJump>().ResetNumberOfJumps();
                    GetComponent<CharacterDash>().AbilityPermitted = false;
                    GetComponent<CharacterWalljump>().AbilityPermitted = false;
                    GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                    gameObject.GetComponent<Health>().UpdateHearts();
                }
            }
        }

        /// <summary>
        /// Same flow for slot 4, which also moves PlayerSwitchLayer to y -70. Its teleport branch
        /// only swaps positions.
        /// </summary>
        public void SwitchPlayer4() {
            if (GetComponent<CorgiController>().State.IsGrounded == true) {
                if (teleporting == true) {
                    Vector3 MyPos = transform.position;
                    transform.position = pos[3];
                    pos[3] = MyPos;
                    teleporting = false;
                }
                else {
                    GameObject.Find("CoinNumber").GetComponent<soundclips>().SwitchSound();
                    PlayerSwitchLayer.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0.0f);
                    gameObject.GetComponent<Health>().CurrentHealth = allhealth[3];
                    gameObject.GetComponent<Health>().UpdateHearts();
                    GetComponent<Animator>().SetInteger("Player", 4);
                    AvatarBackground.GetComponent<Image>().sprite = P4;
                    GravityZone.transform.position = pos[4];
                    playerselected = new bool[] { false, false, false, true };
                    GetComponent<CharacterHorizontalMovement>().MovementSpeed = 6.5f;
                    GetComponent<CharacterHorizontalMovement>().WalkSpeed = 6.5f;
                    GetComponent<CharacterJump>().NumberOfJumps = 1;
                    GetComponent<CharacterJump>().ResetNumberOfJumps();
                    GetComponent<CharacterDash>().AbilityPermitted = false;
                    GetComponent<CharacterWalljump>().AbilityPermitted = false;
                    GetComponent<CharacterWallClinging>().AbilityPermitted = false;
                    gameObject.GetComponent<Health>().CurrentLives = alllives[3];
                }
            }
        }

        /// <summary>
        /// Runs the selected slot's ability. Nothing happens after the level is complete or while
        /// playerlocked is set.
        /// </summary>
        public void PlayerAction() {
            print("Player Action");
            if (RetroLevelEnd.GetComponent<FinishLevel>().levelcomplete == true || playerlocked == true) { return; }
            // canupsidedown is raised when the character is grounded and not showing the jump
            // sprite; this class does not read it.
            if (GetComponent<CorgiController>().State.IsGrounded == true && GetComponent<SpriteRenderer>().sprite != spritejump) { canupsidedown = true; }
            
            if (playerselected[0]) {
                // In mode 1, slot 1 attacks. A press while the window is open queues the next
                // round, and a press while no combo runs starts round 1 from count 0. AttackLoop
                // then advances the combo each FixedUpdate; in other modes the press is a jump.
                if (gametype == 1) {
                    if (nextattackallowed) { nextattack = true; }
                    if (attacking == false) {
                        attackpause = 0;
                        attackcount = 0;
                        attackround = 1;
                        nextattack = false;
                        nextattackallowed = false;
                        attacking = true;
                    }
                }
                else {
                    GetComponent<CharacterJump>().JumpStart2();
                }
            }
            if (playerselected[1]) {
                GetComponent<CharacterDash>().StartDash();
            }
            if (playerselected[2]) {
                // No flip happens while the CharacterJump double-jump flag is set.
                if (GetComponent<CharacterJump>()._doubleJumping == true) { return; }
                GetComponent<CharacterJump>().JumpStart2();
                // Each accepted press toggles the flip. When it turns on, GravityZone goes to
                // pos[2] (the character's position as of the last FixedUpdate) and player3 is
                // flipped vertically; when it turns off, the zone returns to the parking point.
                upsidedown = !upsidedown;
                if (upsidedown == true) {
                    GravityZone.transform.position = pos[2];
                    player3.GetComponent<SpriteRenderer>().flipY = true;
                }
                else {
                    GravityZone.transform.position = pos[4];
                    player3.GetComponent<SpriteRenderer>().flipY = false;
                }
                EnableTrail();
            }
            // Slot 4's action only shows the trail.
            if (playerselected[3]) {
                EnableTrail();
            }
        }


        //Attack Stuff

        void AttackLoop() {
            // Called from FixedUpdate only while attacking and with health above zero, so
            // attackcount rises by one per physics step and the first step of a combo sees 1.
            if (attacking) {
                attackcount++;
                GetComponent<Animator>().SetBool("Attacking", true);
            }
            //bullets
            if (attackcount == 11 || attackcount == 36 || attackcount == 46 || attackcount == 56 || attackcount == 70 || attackcount == 76) {
                // Bullets spawn on counts 11, 36, 46, 56, 70 and 76, 0.6 units to the side the
                // sprite faces (left when flipX is set), with the character's rotation and scale.
                // Counts past 26 are reached only if the combo continued into round 2.
                if (GetComponent<SpriteRenderer>().flipX == true) {
                    GameObject BulletInst1 = Instantiate(RetroLargeBullet, transform.position + new Vector3(-0.6f, 0.0f, 0.0f), transform.rotation);
                    BulletInst1.transform.localScale = transform.localScale;
                }
                else {
                    GameObject BulletInst1 = Instantiate(RetroLargeBullet, transform.position + new Vector3(0.6f, 0.0f, 0.0f), transform.rotation);
                    BulletInst1.transform.localScale = transform.localScale;
                }
            }

            //attacks
            if (attackround == 1) {
                // Round 1: counts 1-10 play Attack1, 11-15 play Attack2 with a horizontal force of
                // 3 toward the facing side, and 16-25 play Attack3 with the window open. At 26, a
                // queued press moves on to round 2, whose branch runs from the next step (count
                // 27); otherwise the combo ends.
                if (attackcount < 11 && attacking) {
                    nextattackallowed = false;
                    GetComponent<Animator>().Play("Attack1");
                }
                else if (attackcount < 16 && attacking) {
                    GetComponent<Animator>().Play("Attack2");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-3); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(3); }
                }
                else if (attackcount < 26 && attacking) {
                    GetComponent<Animator>().Play("Attack3");
                    nextattackallowed = true;
                }
                else if (nextattack == true) { attackround = 2; }
                else { BreakCombo(); }
            }
            else if (attackround == 2) {
                // Round 2: 27-35 play Attack4 with force 5 and the window closed, 36-45 play
                // Attack5 with upward force 4, 46-55 play Attack6, and 56-69 play Attack4 with the
                // window open. At 70, a queued press leads to round 3; otherwise BreakCombo runs.
                if (attackcount < 36 && attacking) {
                    nextattackallowed = false;
                    nextattack = false;
                    GetComponent<Animator>().Play("Attack4");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-5); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(5); }

                }
                else if (attackcount < 46 && attacking) {
                    GetComponent<Animator>().Play("Attack5");
                    GetComponent<CorgiController>().SetVerticalForce(4);
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 56 && attacking) {
                    GetComponent<Animator>().Play("Attack6");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 70 && attacking) {
                    GetComponent<Animator>().Play("Attack4");
                    nextattackallowed = true;
                }
                else if (nextattack == true) { attackround = 3; }
                else { BreakCombo(); }
            }
            else if (attackround == 3) {
                // Round 3: up to 77 plays Attack7 with a small upward force, 78-84 continue
                // Attack7, then Attack8, 9 and 10 play in turn for two counts each up to 115, with
                // force 2 toward the facing side. The window opens at 110 and stays open until
                // 116, where a queued press leads to round 4.
                if (attackcount < 78 && attacking) {
                    nextattackallowed = false;
                    nextattack = false;
                    GetComponent<Animator>().Play("Attack7");
                    GetComponent<CorgiController>().SetVerticalForce(1);
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 85 && attacking) {
                    GetComponent<Animator>().Play("Attack7");
                }
                else if (attackcount < 88 && attacking) {
                    GetComponent<Animator>().Play("Attack8");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 90 && attacking) {
                    GetComponent<Animator>().Play("Attack9");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 92 && attacking) {
                    GetComponent<Animator>().Play("Attack10");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 94 && attacking) {
                    GetComponent<Animator>().Play("Attack8");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 96 && attacking) {
                    GetComponent<Animator>().Play("Attack9");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 98 && attacking) {
                    GetComponent<Animator>().Play("Attack10");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 100 && attacking) {
                    GetComponent<Animator>().Play("Attack8");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 102 && attacking) {
                    GetComponent<Animator>().Play("Attack9");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 104 && attacking) {
                    GetComponent<Animator>().Play("Attack10");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 106 && attacking) {
                    GetComponent<Animator>().Play("Attack8");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 108 && attacking) {
                    GetComponent<Animator>().Play("Attack9");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 110 && attacking) {
                    GetComponent<Animator>().Play("Attack10");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 112 && attacking) {
                    GetComponent<Animator>().Play("Attack8");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                    nextattackallowed = true;
                }
                else if (attackcount < 114 && attacking) {
                    GetComponent<Animator>().Play("Attack9");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (attackcount < 116 && attacking) {
                    GetComponent<Animator>().Play("Attack10");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(2); }
                }
                else if (nextattack == true) { attackround = 4; }
                else { BreakCombo(); }
            }
            else if (attackround == 4) {
                // Round 4: 117-119 play Attack11 with upward force 6 and horizontal force 5,
                // 120-124 play Attack12, 125-130 play Attack13, and the combo ends at 131.
                // attackround is left at 4; PlayerAction resets it to 1 when a new combo starts.
                if (attackcount < 120 && attacking) {
                    nextattackallowed = false;
                    nextattack = false;
                    GetComponent<Animator>().Play("Attack11");
                    GetComponent<CorgiController>().SetVerticalForce(6);
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-5); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(5); }
                }
                else if (attackcount < 125 && attacking) {
                    GetComponent<Animator>().Play("Attack12");
                    if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-5); }
                    else { GetComponent<CorgiController>().SetHorizontalForce(5); }
                }
                else if (attackcount <= 130 && attacking) {
                    GetComponent<Animator>().Play("Attack13");
                }
                else if (attackcount > 130 && attacking) {
                    BreakCombo();
                }
            }
            // These run after the round logic, so for counts 17-29 the horizontal force of 3, and
            // for counts 37-49 the upward force of 3 and horizontal force of 2, are the last
            // values set in that step.
            if (attackcount > 16 && attackcount < 30) {
                if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-3); }
                else { GetComponent<CorgiController>().SetHorizontalForce(3); }
            }
            if (attackcount > 36 && attackcount < 50) {
                GetComponent<CorgiController>().SetVerticalForce(3);
                if (GetComponent<SpriteRenderer>().flipX == true) { GetComponent<CorgiController>().SetHorizontalForce(-2); }
                else { GetComponent<CorgiController>().SetHorizontalForce(2); }
            }
        }

        /// <summary>
        /// Stops the combo and clears the animator flags. attackround and the next-attack flags are
        /// left as they are; PlayerAction resets them when a new combo starts.
        /// </summary>
        public void BreakCombo() {
            GetComponent<Animator>().SetBool("Attacking", false);
            GetComponent<Animator>().SetInteger("AttackingCount", 0);
            attacking = false;
            attackcount = 0;
        }

        /// <summary>
        /// While the level is complete, every step the selected slot's ghost takes the character's
        /// place, the character's sprite is hidden, and movement and jumping are turned off.
        /// </summary>
        private void FixedUpdate() {
            if (RetroLevelEnd.GetComponent<FinishLevel>().levelcomplete == true) {
                if (playerselected[0]) { ghostplayer[0].transform.position = transform.position; }
                else if (playerselected[1]) { ghostplayer[1].transform.position = transform.position; }
                else if (playerselected[2]) { ghostplayer[2].transform.position = transform.position; }
                else if (playerselected[3]) { ghostplayer[3].transform.position = transform.position; }
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<Animator>().SetBool("LevelComplete", true);
                GetComponent<CharacterHorizontalMovement>().MovementSpeed = 0.0f;
                GetComponent<CharacterHorizontalMovement>().WalkSpeed = 0.0f;
                GetComponent<CharacterJump>().AbilityPermitted = false;
                GetComponent<CharacterHorizontalMovement>().MovementSpeed = 0f;
                GetComponent<CharacterHorizontalMovement>().WalkSpeed = 0f;
            }
            else {
            // While Health reports the character as invulnerable, the combo is ended every step.
            if (GetComponent<Health>().Invulnerable) {
                BreakCombo();
            }
            if (attacking && GetComponent<Health>().CurrentHealth > 0) { AttackLoop(); }
            // For each slot: a newly selected slot moves the character to that slot's stored
            // position, completing a SwitchPlayerN call. The selected slot's pos then follows the
            // character, the other ghosts stand on their slot's pos, and the selected slot's ghost
            // is parked at pos[4]. For example, switching from slot 1 to slot 2 leaves pos[0] at
            // the character's last position, where ghost 1 now appears, and puts the character
            // where ghost 2 stood.
            for (int i = 0; i < 4; i++) {
                if (playerselected[i] && playerInt != i) {
                    transform.position = pos[i];
                    playerInt = i;
                }
                if (playerInt == i) {
                    pos[i] = transform.position;
                }
                if (playerselected[i] == false) {
                    ghostplayer[i].transform.position = pos[i];
                }
                else ghostplayer[i].transform.position = pos[4];
            }
            // The CameraController is reconfigured only on a step where supersize maps to a value
            // different from supersizecount, and level bounds are recomputed after the new pixel
            // density is applied. Values outside 1 to 5 leave the camera unchanged.
            if (supersize == 1) {
                if (supersizecount != 64) {
                    supersizecount = 64;
                    Camera.main.GetComponent<CameraController>().ReferencePixelsPerUnit = supersizecount;
                    Camera.main.GetComponent<CameraController>().MakeCameraPixelPerfect();
                    Camera.main.GetComponent<CameraController>().GetLevelBounds();
                }
            }
            else if (supersize == 2) {
                if (supersizecount != 48) {
                    supersizecount = 48;
                    Camera.main.GetComponent<CameraController>().ReferencePixelsPerUnit = supersizecount;
                    Camera.main.GetComponent<CameraController>().MakeCameraPixelPerfect();
                    Camera.main.GetComponent<CameraController>().GetLevelBounds();
                }
            }
            else if (supersize == 3) {
                if (supersizecount != 32) {
                    supersizecount = 32;
                    Camera.main.GetComponent<CameraController>().ReferencePixelsPerUnit = supersizecount;
                    Camera.main.GetComponent<CameraController>().MakeCameraPixelPerfect();
                    Camera.main.GetComponent<CameraController>().GetLevelBounds();
                }
            }
            if (supersize == 4) {
                if (supersizecount != 24) {
                    supersizecount = 24;
                    Camera.main.GetComponent<CameraController>().ReferencePixelsPerUnit = supersizecount;
                    Camera.main.GetComponent<CameraController>().MakeCameraPixelPerfect();
                    Camera.main.GetComponent<CameraController>().GetLevelBounds();
                }
            }
            else if (supersize == 5) {
                if (supersizecount != 16) {
                    supersizecount = 16;
                    Camera.main.GetComponent<CameraController>().ReferencePixelsPerUnit = supersizecount;
                    Camera.main.GetComponent<CameraController>().MakeCameraPixelPerfect();
                    Camera.main.GetComponent<CameraController>().GetLevelBounds();
                }
            }
        }
    }
}
}
