/*
 * Moves the player's tank over a 26 by 26 grid of 32-unit cells from joystick or axis input, and
 * keeps the shared Map.map and weightMapPlayer in step with its position. The tank covers four
 * cells: (playerY, playerX), the row below it and the column to its right, and the cell updates
 * only step playerY within 1..25 and playerX within 0..24. Each frame, Update runs AxisControl on
 * last frame's cell and weights, then re-derives the cell, rebuilds the weights and restamps the
 * footprint. On a cell where Map.mapFPlayer holds 8, input locks while CheckMovement and
 * MoveEscalator alternate to slide the tank up to six cells.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private GameObject player;
    public Transform playerSprite;
    /// <summary>
    /// Grid size in cells, used to allocate and sweep weightMapPlayer.
    /// </summary>
    private int mapHeight = 26;
    private int mapWidth = 26;
    private WeaponController weapon;
    public bool invul = false;
    /// <summary>
    /// Static cell indices of the footprint's upper-left cell, used directly as Map.map indices in
    /// [row, column] order.
    /// </summary>
    public static int playerX;
    public static int playerY;
    private float pV;
    private float pH;
    /// <summary>
    /// Static switch that gates both AxisControl and firing; a slide clears it and the end of the
    /// slide sets it again.
    /// </summary>
    public static bool permissionActions;
    /// <summary>
    /// Per-cell passability, rebuilt every frame: -2 for blocking Map.map codes and -1 for
    /// everything else.
    /// </summary>
    public static int[,] weightMapPlayer;
    public AudioSource playerMoveSound;
    private bool playing = false;
    /// <summary>
    /// True while a slide chain is running, so AxisControl does not start a second one.
    /// </summary>
    public bool escalator = false;
    Joystick joystickController;
    /// <summary>
    /// Cells still to slide: Random.Range rolls it as 1 to 6 because the int upper bound is
    /// exclusive, and it is decremented once for each step that starts.
    /// </summary>
    private int randomEscalator = 0;
    /// <summary>
    /// Slide direction that CheckMovement reads; AxisControl sets it to up, down, right or left.
    /// </summary>
    string direction = "";

    private void Awake()
    {
        // Awake allocates the static weight grid and opens input, so both exist before this
        // object's Update reads them.
        weightMapPlayer = new int[mapHeight, mapWidth];
        weapon = GetComponent<WeaponController>();
        permissionActions = true;
    }

    private void OnEnable()
    {
        // Subscribing on enable and removing on disable stops fire input from reaching a disabled
        // tank.
        PlayerInput.OnPlayerInput += PlayerInputReaction;
    }

    private void OnDisable()
    {
        PlayerInput.OnPlayerInput -= PlayerInputReaction;
    }

    void PlayerInputReaction(string inputButton)
    {
        // Both fire buttons call the same weapon.Fire, and neither works while permissionActions
        // is off, for example during a slide.
        if (permissionActions)
        {
            if (inputButton.Equals("Fire1")) weapon.Fire();
            if (inputButton.Equals("Fire2")) weapon.Fire();
        }
    }
    void Start()
    {
        
        player = gameObject;
        // The Inspector value of playerSprite is overwritten here with the first child.
        playerSprite = transform.GetChild(0);
        // Truncating division turns the position into a cell index, e.g. x = 170 gives column 5.
        playerX = (int)(player.transform.position.x / 32);
        playerY = (int)(player.transform.position.y / 32);

        // Turns the level-1 flag off before setting the flag named after
        // GameLevelProgress.playerTankLevel; at level 1 the second call turns isLevel1 back on.
        player.GetComponent<Animator>().SetBool("isLevel1", false);
        string currentBoolLvl = "isLevel" + GameLevelProgress.playerTankLevel.ToString();
        player.GetComponent<Animator>().SetBool(currentBoolLvl, true);
        // Needs an object tagged Joystick that carries a Joystick component, because the search
        // result is used without a check.
        joystickController = GameObject.FindGameObjectWithTag("Joystick").GetComponent<Joystick>();
    }
    
    void Update()
    {
        // Nothing runs while timeScale is 0, so the grid is left untouched during a pause.
        if (Time.timeScale != 0)
        {
            if (permissionActions)
            {
                // AxisControl runs before this frame's cell update, so its movement checks use
                // last frame's playerX, playerY and weights.
                AxisControl();
            }
            // Clearing the old footprint first stops a cell the tank has left from keeping its 4
            // after playerX or playerY changes.
            Map.map[playerY, playerX] = 0;
            Map.map[playerY - 1, playerX] = 0;
            Map.map[playerY, playerX + 1] = 0;
            Map.map[playerY - 1, playerX + 1] = 0;
            // The cell changes with hysteresis: moving right from column 5 (x 160), x must pass
            // 177 to become 6, and from 6 it drops back to 5 only once x falls below 175, so small
            // jitter near a border does not flip the cell.
            if (playerX < 24)
            {
                if (player.transform.position.x - playerX * 32 > 17) playerX++;
            }
            if ((int)(player.transform.position.x / 32) < playerX && playerX > 0)
            {
                if (player.transform.position.x % 32 < 15) playerX--;
            }

            // The y axis uses the same 17 and 15 thresholds, but playerY never steps below 1,
            // because row playerY - 1 belongs to the footprint.
            if (playerY < 25)
            {
                if (player.transform.position.y - playerY * 32 > 17) playerY++;
            }

            if ((int)(player.transform.position.y / 32) < playerY && playerY > 1)
            {
                if (player.transform.position.y % 32 < 15) playerY--;
            }
            for (int i = 0; i < mapHeight; i++)//Вес кирпича
            {
                for (int j = 0; j < mapWidth; j++)
                {
                    // These Map.map codes count as blocking and get weight -2; every other code,
                    // including 0, 4 and 8, is passable at -1.
                    if (Map.map[i, j] == 1 || Map.map[i, j] == 2 || Map.map[i, j] == 7 || Map.map[i, j] == 5 || Map.map[i, j] == 9 || Map.map[i, j] == 3 || Map.map[i, j] == 11)
                    {
                        weightMapPlayer[i, j] = -2;
                    }
                    else
                    {
                        weightMapPlayer[i, j] = -1;
                    }

                    // Both the row and the column must differ, so a 4 in the player's current row
                    // or column is left in place.
                    if (Map.map[i, j] == 4 && (i != playerY && j != playerX))
                    {
                        Map.map[i, j] = 0;
                    }
                   
                }
            }
            // Restamping after the sweep marks the four cells with the new indices; done earlier,
            // the sweep would clear the diagonal cell (playerY - 1, playerX + 1), which shares
            // neither the player's row nor column.
            Map.map[playerY, playerX] = 4;
            Map.map[playerY - 1, playerX] = 4;
            Map.map[playerY, playerX + 1] = 4;
            Map.map[playerY - 1, playerX + 1] = 4;
        }
        



    }
    
    /// <summary>
    /// Picks at most one dominant direction with a 0.2 dead zone. For example, horizontal 0.5 and
    /// vertical 0.3 fail both vertical tests and pass the right test, since 0.5 exceeds 0.2, 0.3
    /// and -0.3. Exact diagonals such as 0.7 and 0.7 match no branch.
    /// </summary>
    void AxisControl()
    {
        float horizontal = joystickController.Horizontal();
        float vertical = joystickController.Vertical();
        if (vertical > 0.2f && vertical > horizontal && vertical > (-1 * horizontal))
        {
            // A vertical move first snaps x to its column, and a horizontal move first snaps y to
            // its row, so the tank turns on grid lines.
            MoveLeftUnpress();
            MoveUP();
            joystickController.UpClick();
            // Map.mapFPlayer is checked only at the upper-left footprint cell; a value of 8 locks
            // input and starts a slide of 1 to 6 cells in the pressed direction.
            if(Map.mapFPlayer[playerY, playerX] == 8)
            {
                direction = "up";
                randomEscalator = Random.Range(1, 7);
                permissionActions = false;
                if(!escalator) StartCoroutine(CheckMovement());
            }
        }
        else if (vertical < -0.2f && (vertical*-1) > horizontal && (vertical * -1) > (horizontal * -1))
        {
            MoveLeftUnpress();
            MoveDown();
            joystickController.DownClick();
            if (Map.mapFPlayer[playerY, playerX] == 8)
            {
                randomEscalator = Random.Range(1, 7);
                direction = "down";
                permissionActions = false;
                if (!escalator) StartCoroutine(CheckMovement());
            }
        }
        else if (horizontal > 0.2f && horizontal > vertical && horizontal > (-1*vertical))
        {
            MoveUPUnpress();
            MoveRight();
            joystickController.RightClick();
            if (Map.mapFPlayer[playerY, playerX] == 8)
            {
                direction = "right";
                randomEscalator = Random.Range(1, 7);
                permissionActions = false;
                if (!escalator) StartCoroutine(CheckMovement());
            }
        }
        else if(horizontal < -0.2f && (horizontal*-1) > vertical && (horizontal * -1) > (vertical * -1))
        {
            MoveUPUnpress();
            MoveLeft();
            joystickController.LeftClick();
            if (Map.mapFPlayer[playerY, playerX] == 8)
            {
                direction = "left";
                randomEscalator = Random.Range(1, 7);
                permissionActions = false;
                if (!escalator) StartCoroutine(CheckMovement());
            }
        }
        // Only a fully centred stick stops the sound and the animation; input that is inside the
        // dead zone but not zero keeps the previous state.
        if (horizontal == 0 && vertical == 0)
        {
            StopPlaySound();
            gameObject.GetComponent<Animator>().SetBool("isMoving", false);
            joystickController.UnClickAll();
        }
    }
    /// <summary>
    /// Runs one slide step. It checks that the two cells the footprint would enter lie inside the
    /// grid and have weight -1, then starts MoveEscalator toward the next cell and spends one from
    /// randomEscalator. Otherwise it ends the slide by clearing the count and escalator and
    /// restoring permissionActions. It finishes within one frame, and MoveEscalator calls it again
    /// for the next step.
    /// </summary>
    IEnumerator CheckMovement()
    {
        escalator = true;
        Debug.Log(direction);
        if(direction == "up")
        {
            // Moving up enters row playerY + 1 at columns playerX and playerX + 1; at playerY 25
            // the bound fails and the slide ends.
            if (playerY + 1 <= 25 && playerX + 1 <= 25)
            {
                if (weightMapPlayer[playerY + 1, playerX] == -1 && weightMapPlayer[playerY + 1, playerX + 1] == -1)
                {
                    // The target is the next cell's origin, e.g. from cell row 10, column 5 the
                    // tank moves to (160, 352).
                    Vector3 coordDirection = new Vector3(playerX * 32, (playerY + 1) * 32, 0);
                    StartCoroutine(MoveEscalator(coordDirection));
                    randomEscalator -= 1;
                }
                else
                {
                    randomEscalator = 0;
                    escalator = false;
                    permissionActions = true;
                }
            }
            else
            {
                randomEscalator = 0;
                escalator = false;
                permissionActions = true;
            }
        }
        if(direction == "down")
        {
            // Moving down enters row playerY-2, which must stay at least 0 for the lower footprint
            // row.
            if(playerY - 2 >= 0 && playerX + 1 <= 25)
            {
                if(weightMapPlayer[playerY - 2, playerX] == -1 && weightMapPlayer[playerY - 2, playerX + 1] == -1)
                {
                    // Target y is (playerY - 1) * 32, one cell lower; e.g. from playerY 10 the
                    // tank slides to y 288.
                    Vector3 coordDirection = new Vector3(playerX * 32, (playerY - 1) * 32, 0);
                    StartCoroutine(MoveEscalator(coordDirection));
                    randomEscalator -= 1;
                }
                else
                {
                    randomEscalator = 0;
                    escalator = false;
                    permissionActions = true;
                }
            }
            else
            {
                randomEscalator = 0;
                escalator = false;
                permissionActions = true;
            }
        }
        if(direction == "right")
        {
            // Moving right enters column playerX+2, so it must be at most 25 here.
            if(playerY - 1 >= 0 && playerX + 2 <= 25)
            {
                if(weightMapPlayer[playerY, playerX + 2] == -1 && weightMapPlayer[playerY - 1, playerX + 2] == -1)
                {
                    Vector3 coordDirection = new Vector3((playerX + 1) * 32, playerY * 32, 0);
                    StartCoroutine(MoveEscalator(coordDirection));
                    randomEscalator -= 1;
                }
                else
                {
                    randomEscalator = 0;
                    escalator = false;
                    permissionActions = true;
                }
            }
            else
            {
                randomEscalator = 0;
                escalator = false;
                permissionActions = true;
            }
        }
        if(direction == "left")
        {
            // Moving left enters column playerX - 1 in rows playerY and playerY - 1, so both
            // indices must be at least 0.
            if (playerX - 1 >= 0 && playerY - 1 >= 0)
            {
                if(weightMapPlayer[playerY,playerX - 1] == -1 && weightMapPlayer[playerY - 1,playerX - 1] == -1)
                {
                    Vector3 coordDirection = new Vector3((playerX - 1) * 32, (playerY) * 32, 0);
                    StartCoroutine(MoveEscalator(coordDirection));
                    randomEscalator -= 1;
                }
                else
                {
                    randomEscalator = 0;
                    escalator = false;
                    permissionActions = true;
                }
            }
            else
            {
                randomEscalator = 0;
                escalator = false;
                permissionActions = true;
            }
        }
        yield return null;
    }
    /// <summary>
    /// Slides at 128 units, or four cells, per second. MoveTowards never overshoots, so the
    /// position ends exactly on the target and the loop stops. The tank then chains another
    /// CheckMovement while randomEscalator is positive, or else reopens input; e.g. a roll of 3
    /// makes three steps if none is blocked.
    /// </summary>
    IEnumerator MoveEscalator(Vector3 coordDirection)
    {
        while(player.transform.position != coordDirection){
            player.transform.position = Vector3.MoveTowards(player.transform.position, coordDirection, Time.deltaTime * 4 * 32);
            yield return true;
        }
        yield return null;
        // CheckMovement reads playerX and playerY, which Update has moved onto the new cell by now
        // because a full 32-unit step passes the 17-unit threshold.
        if (randomEscalator > 0) StartCoroutine(CheckMovement());
        else
        {
            escalator = false;
            permissionActions = true;
        }
    }
    /// <summary>
    /// Rotates only the sprite child. It moves up if neither cell of row playerY + 1 is blocking;
    /// otherwise it keeps moving while y is below playerY * 32. For example, y 338 already counts
    /// as row 11, so with row 12 blocked the tank keeps rising until it reaches 352.
    /// </summary>
    public void MoveUP()
    {
        playerSprite.transform.rotation = Quaternion.Euler(0, 0, 0);
        if (playerY < 25 && (weightMapPlayer[playerY + 1, playerX + 1] != -2 && weightMapPlayer[playerY + 1, playerX] != -2))
        {
            MoveUPForCode();
        }
        else if (playerY * 32 > gameObject.transform.position.y)
        {
            MoveUPForCode();
        }
    }
    void MoveUPForCode()
    {
        MoveRightUnpress();
        // Moves 128 units, or four cells, per second of frame time.
        player.transform.Translate(Vector3.up * Time.deltaTime * 32 * 4);
        playSoundMove();
        gameObject.GetComponent<Animator>().SetBool("isMoving", true);
    }
    /// <summary>
    /// Snaps y onto the current row's origin when it lies between rows, and stops the sound and the
    /// moving animation; it does nothing when y is already a multiple of 32.
    /// </summary>
    public void MoveUPUnpress()
    {
        if (player.transform.position.y % 32 != 0)
        {
            player.transform.position = new Vector3(player.transform.position.x, playerY * 32, 0);
            StopPlaySound();
            gameObject.GetComponent<Animator>().SetBool("isMoving", false);
        }
    }
    public void MoveRight()
    {
        playerSprite.transform.rotation = Quaternion.Euler(0, 0, 270);
        // Moving right needs column playerX + 2, the first column past the footprint, so playerX
        // must be below 24.
        if (playerX < 24 && (weightMapPlayer[playerY, playerX + 2] != -2 && weightMapPlayer[playerY - 1, playerX + 2] != -2))
        {
            MoveRightForCode();
        }
        else if (playerX * 32 > gameObject.transform.position.x)
        {
            MoveRightForCode();
        }
    }
    void MoveRightForCode()
    {
        MoveUPUnpress();
        player.transform.Translate(Vector3.right * Time.deltaTime * 32 * 4);
        playSoundMove();
        gameObject.GetComponent<Animator>().SetBool("isMoving", true);
    }
    /// <summary>
    /// Snaps x onto the current column in the same way that MoveUPUnpress snaps y.
    /// </summary>
    public void MoveRightUnpress()
    {
        if (player.transform.position.x % 32 != 0)
        {
            player.transform.position = new Vector3(playerX * 32, player.transform.position.y, 0);
            StopPlaySound();
            gameObject.GetComponent<Animator>().SetBool("isMoving", false);
        }
    }
    public void MoveDown()
    {
        playerSprite.transform.rotation = Quaternion.Euler(0, 0, 180);
        // Moving down needs row playerY - 2, below the footprint's lower row, so playerY must
        // exceed 1; the fallback keeps moving while y is still above playerY * 32.
        if (playerY > 1 && (weightMapPlayer[playerY - 2, playerX] != -2 && weightMapPlayer[playerY - 2, playerX + 1] != -2))
        {
            MoveDownForCode();
        }
        else if (playerY * 32 < gameObject.transform.position.y)
        {
            MoveDownForCode();
        }
    }
    void MoveDownForCode()
    {
        MoveRightUnpress();
        player.transform.Translate(-Vector3.up * Time.deltaTime * 32 * 4);
        playSoundMove();
        gameObject.GetComponent<Animator>().SetBool("isMoving", true);
    }
    public void MoveDownUnpress()
    {
        if (player.transform.position.y % 32 != 0)
        {
            player.transform.position = new Vector3(player.transform.position.x, playerY * 32, 0);
            StopPlaySound();
            gameObject.GetComponent<Animator>().SetBool("isMoving", false);
        }
    }
    public void MoveLeft()
    {
        playerSprite.transform.rotation = Quaternion.Euler(0, 0, 90);
        // Moving left checks column playerX - 1 in both footprint rows; at column 0 only the
        // fallback can move the tank, and only while x is greater than 0.
        if (playerX > 0 && (weightMapPlayer[playerY, playerX - 1] != -2 && weightMapPlayer[playerY - 1, playerX - 1] != -2))
        {
            MoveLeftForCode();
        }
        else if (playerX * 32 < gameObject.transform.position.x)
        {
            MoveLeftForCode();
        }
    }
    void MoveLeftForCode()
    {
        MoveDownUnpress();
        player.transform.Translate(-Vector3.right * Time.deltaTime * 32 * 4);
        playSoundMove();
        gameObject.GetComponent<Animator>().SetBool("isMoving", true);
    }
    public void MoveLeftUnpress()
    {
        // Unlike MoveRightUnpress, it leaves x alone while playerX is 0.
        if (player.transform.position.x % 32 != 0 && playerX != 0)
        {
            player.transform.position = new Vector3(playerX * 32, player.transform.position.y, 0);
            StopPlaySound();
            gameObject.GetComponent<Animator>().SetBool("isMoving", false);
        }
    }
    private void playSoundMove()
    {
        // The playing flag makes the calls repeated each frame start the clip only once, until
        // StopPlaySound pauses it.
        if (playing == false)
        {
            playerMoveSound.Play();
            playing = true;
        }
    }
    private void StopPlaySound()
    {
        if(playing)
        {
            playing = false;
            playerMoveSound.Pause();
        }
        
    }

}
