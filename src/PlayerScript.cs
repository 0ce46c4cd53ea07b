/*
 * Moves the player with a CharacterController while the game is playing: steady forward speed,
 * jumps and gravity, jetpack lift, a slide that can force a fast drop, and smooth moves between
 * three lanes. The swipe handlers only change state; Update turns that state into motion every
 * frame.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {


    public static PlayerScript instance;

    Transform myTransform;


    public GameObject playerFBX;
    public GameObject magnetObject;
    public GameObject jetPackObject;

    public CharacterController controller = null;
    

    float speed;
    private Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// The lane index, 0 to 2, into GameManager.lanePositions; the player starts in the middle
    /// lane.
    /// </summary>
    internal int currentLane = 1;


    
    public bool isGrounded;

    internal int previousLane;

    internal float baseHeight;

    internal int isJetPackActive;

    internal bool isRolling;

    internal float speedBoostDueToJetPack = 1;

    public Animator anim;

    public float yPos;

    float gravity;

    internal bool hasJumpedFromGround;

    bool jumpJustPressed;


    void Awake()
    {
        instance = this;
        myTransform = transform;
    }

	// Use this for initialization
	void Start () {



        magnetObject.SetActive(false);
        jetPackObject.SetActive(false);
        previousLane = currentLane;

        gravity = GameManager.instance.gravity;
        speed = GameManager.instance.playerStartSpeed;
    }


    private void Update()
    {
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }

        isGrounded = controller.isGrounded;

        if(controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled) {
            baseHeight = myTransform.position.y;
        }



        // Forward speed and lift are recalculated only on the ground, so a jump keeps its launch
        // momentum. The frame a jump is pressed is skipped, so the new upward speed survives that
        // frame.
        if (controller.isGrounded && !jumpJustPressed) {
            // We are grounded, so recalculate
            // the move direction
            moveDirection = new Vector3(0, isJetPackActive * 0.4f * speedBoostDueToJetPack, 1 * speedBoostDueToJetPack);


            moveDirection = myTransform.TransformDirection(moveDirection);
            moveDirection *= speed;
          



        }
        jumpJustPressed = false;

        if (!PlayerPowerManager.instance.isJetpackEnabled) {
            // Without the jetpack, vertical speed falls by gravity each second; with it, the lift
            // value holds.
            moveDirection.y -= gravity * Time.deltaTime;

        }




        // This caps falling speed at 80 units per second, including the drop caused by the 1000
        // gravity of a mid-air down-swipe.
        moveDirection.y = Mathf.Max(-80, moveDirection.y);
        yPos = moveDirection.y;

        // Move the controller
        controller.Move(moveDirection * Time.deltaTime);

        // The lane move is applied after the controller move, at playerLeftRightSpeed, so the
        // player slides toward the lane center instead of snapping to it.
        myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(GameManager.instance.lanePositions[currentLane], myTransform.position.y, myTransform.position.z), GameManager.instance.playerLeftRightSpeed * Time.deltaTime);

        // Clamp the top position to jetpack height
        myTransform.position = new Vector3(myTransform.position.x, Mathf.Clamp(myTransform.position.y, 0, GameManager.instance.jetPackHeight), myTransform.position.z);



        // reset the gravity to actual gravity when player touch the ground
        if (hasJumpedFromGround && controller.isGrounded) {
            hasJumpedFromGround = false;

            // Only a landing with normal gravity clears the just-turned-off flag; gravity is
            // restored in either case.
            if (gravity == GameManager.instance.gravity) {
                PlayerPowerManager.instance.isJetPackJustTurnedOff = false;
            }
            gravity = GameManager.instance.gravity;
        }
    }

    internal void UpSwiped() {

        if (!controller.isGrounded)
        {
            return;
        }
        SoundFxManager.instance.jumpSound.Play();
        jumpJustPressed = true;
        // This sets the upward speed directly; jumpJustPressed stops the next Update from
        // overwriting it.
        moveDirection.y = GameManager.instance.jumpHeight;
        hasJumpedFromGround = true;
    }

    internal void DownSwiped() {
        if (PlayerPowerManager.instance.isJetPackJustTurnedOff) {
            return;
        }

        SoundFxManager.instance.jumpSound.Play();

        if (!controller.isGrounded) {
            // A down-swipe in the air raises gravity so the player drops quickly.
            gravity = 1000;
        }

        isRolling = true;
        anim.SetTrigger("Slide");
    }

    internal void RightSwiped() {




        if (currentLane == 2)
        {
            return;
        }



        SoundFxManager.instance.jumpSound.Play();

        previousLane = currentLane;
        currentLane++;

    }

    internal void LeftSwiped() {




        if (currentLane == 0)
        {
            return;
        }

        SoundFxManager.instance.jumpSound.Play();
        previousLane = currentLane;
        currentLane--;

    }
}
