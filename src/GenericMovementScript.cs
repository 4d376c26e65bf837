/*
 * Flies an enemy aircraft toward the player along one of several paths, chosen by Movement when
 * startMovement runs. The straight, weaving and banking paths move along the forward axis every
 * frame, while distanceCoroutine runs beside them, watches the z gap to the player and fires the
 * cannon once that gap is within fireDistance. The helicopter path closes to copterStopDistance,
 * fires once, then orbits the player. The plane-rotate path closes to fireDistance, fires, circles
 * the player for spinTime seconds, stops firing and flies off. Awake must run first so player and
 * center are set, and the reset methods clear the shared per-run state (currentDistance,
 * hasRotated, rotationTimer).
 */
using System.Collections;
using System;
using UnityEngine;

public class GenericMovementScript : MonoBehaviour
{

    /// <summary>
    /// Bounds in seconds for the random spinTime drawn in startMovement; the float Random.Range can
    /// return either end.
    /// </summary>
    private const float MIN_SPIN_TIME = 5;
    private const float MAX_SPIN_TIME = 8;

    /// <summary>
    /// Each value selects the coroutine that startMovement starts by name.
    /// </summary>
    public enum MovementType
    {
        Straight = 0,
        StraightToLeft = 1,
        StraightToRight = 2,
        Helicopter_Circle = 3,
        UpDown = 4,
        LeftRight = 5,
        PlaneRotate = 6
    }

    public GenericCannonScript cannon;

    public bool isCopter;
    public GameObject jetBody;


    public MovementType Movement;
    public float movementSpeed;
    public float circleSpeed;
    /// <summary>
    /// 3D distance at which the helicopter stops approaching and starts circling.
    /// </summary>
    public float copterStopDistance;
    /// <summary>
    /// Kept from the inspector only for PlaneRotate or when isCopter is true; every other case
    /// overwrites it with 80 in startMovement.
    /// </summary>
    public float fireDistance;
    public float upDownOffset;
    public float upDownTime;
    public float leftRightOffset;
    public float leftRightTime;

    GameObject player;
    int movementId;
    /// <summary>
    /// Shared between distanceCoroutine, which writes it, and the banking paths, which read it.
    /// 9999 is a start value above any fire distance, so nothing banks before the first real
    /// measurement.
    /// </summary>
    float currentDistance;
    /// <summary>
    /// Makes the banking tween start at most once per run.
    /// </summary>
    bool hasRotated;

    int startShots;

    public static event System.Action<MovementType> OnStartFiring;

    /// <summary>
    /// The player's transform, cached in Awake, and the pivot of the plane-rotate orbit.
    /// </summary>
    Transform center;

    public Vector3 axis = Vector3.up;
    public Vector3 desiredPosition;
    /// <summary>
    /// Target distance from center during the orbit; radiusSpeed caps how far per second the plane
    /// is pulled onto that circle.
    /// </summary>
    public float radius = 2.0f;
    public float radiusSpeed = 0.5f;
    public float rotationSpeed = 30.0f;

    float spinTime;
    /// <summary>
    /// Seconds spent orbiting so far; only the reset methods set it back to 0.
    /// </summary>
    float rotationTimer;

    #region Unity Callbacks

    void Awake()
    {
        // Later code reads player.transform, so a player must exist by the time Awake runs.
        player = Methods.getPlayer();
        center = player.transform;
    }

    #endregion

    public void startMovement()
    {
        // A new orbit length is drawn on every start, so two runs can circle for different times.
        spinTime = UnityEngine.Random.Range(MIN_SPIN_TIME, MAX_SPIN_TIME);

        currentDistance = 9999;

        if (Movement != MovementType.PlaneRotate && !isCopter)
        {
            fireDistance = 80;
        }

        // Coroutines are started by string name, so StopCoroutine with the same name, as in
        // resetWrapSettings, can end them.
        switch (Movement)
        {
            case MovementType.Straight:
                StartCoroutine("straightCoroutine");

                break;
            case MovementType.StraightToLeft:
                StartCoroutine("straightToLeftCoroutine");
                break;
            case MovementType.StraightToRight:
                StartCoroutine("straightToRightCoroutine");
                break;
            case MovementType.Helicopter_Circle:
                
                StartCoroutine("circleCoroutine");
                break;
            case MovementType.UpDown:
                StartCoroutine("upDownCoroutine");
                break;
            case MovementType.LeftRight:
                StartCoroutine("leftRightCoroutine");
                break;
            case MovementType.PlaneRotate:
                StartCoroutine("planeCircleCoroutine");
                break;

        }
    }

    /// <summary>
    /// Random.Range with ints excludes 10, so i is 0 to 9: PlaneRotate has a 6 in 10 chance and
    /// each of the four other listed types has 1 in 10. No value in that range reaches default.
    /// </summary>
    MovementType getRandomMovement()
    {
        int i = UnityEngine.Random.Range(0, 10);

        switch (i)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                return MovementType.PlaneRotate;
            case 6:
                return MovementType.LeftRight;
            case 7:
                return MovementType.StraightToLeft;
            case 8:
                return MovementType.UpDown;
            case 9:
                return MovementType.StraightToRight;
            default:
                return MovementType.Straight;

        }
    }

    /// <summary>
    /// Measures only the z-axis gap and ignores sideways offset. With the player at z 0 and the
    /// plane at z 120, 120 &gt; 80 keeps it waiting. It fires once, then ends.
    /// </summary>
    IEnumerator distanceCoroutine()
    {
        currentDistance = Mathf.Abs(player.transform.position.z - this.transform.position.z);

        while (currentDistance > fireDistance)
        {
            yield return new WaitForEndOfFrame();
            currentDistance = Mathf.Abs(player.transform.position.z - this.transform.position.z);
            yield return Methods._sync(this);

        }

        cannon.planeFire(Movement);

        yield break;

    }

    /// <summary>
    /// Aims once with yaw only, then moves forward forever at movementSpeed units per second,
    /// because the step is scaled by deltaTime.
    /// </summary>
    IEnumerator straightCoroutine()
    {
        customLookAt();

        StartCoroutine("distanceCoroutine");
        for (; ; )
        {
            yield return new WaitForEndOfFrame();
            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;

            yield return Methods._sync(this);

        }
    }

    IEnumerator upDownCoroutine()
    {
        StartCoroutine("distanceCoroutine");
        customLookAt();

        // The tween moves jetBody's local y back and forth by upDownOffset, while the root keeps
        // its forward motion, so the two add together.
        LeanTween.moveLocalY(jetBody, jetBody.transform.localPosition.y + upDownOffset, upDownTime).setLoopPingPong().setEase(LeanTweenType.easeInBack);

        for (; ; )
        {

            yield return new WaitForEndOfFrame();
            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;

            yield return Methods._sync(this);
        }
    }

    IEnumerator leftRightCoroutine()
    {

        StartCoroutine("distanceCoroutine");
        customLookAt();

        // Same as the up-down path, but on jetBody's local x by leftRightOffset.
        LeanTween.moveLocalX(jetBody, jetBody.transform.localPosition.x + leftRightOffset, leftRightTime).setLoopPingPong().setEase(LeanTweenType.easeInBack);

        for (; ; )
        {

            yield return new WaitForEndOfFrame();
            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;

            yield return Methods._sync(this);

        }
    }

    IEnumerator straightToLeftCoroutine()
    {

        StartCoroutine("distanceCoroutine");
        customLookAt();

        for (; ; )
        {
            yield return new WaitForEndOfFrame();

            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;

            // currentDistance is updated by the distanceCoroutine running in parallel; once in
            // range, the plane rotates to (0, 15, 15) over one second.
            if (!hasRotated && currentDistance < fireDistance)
            {
                hasRotated = true;

                LeanTween.rotate(this.gameObject, new Vector3(0, 15, 15), 1);
            }

            yield return Methods._sync(this);
        }
    }

    IEnumerator straightToRightCoroutine()
    {

        StartCoroutine("distanceCoroutine");
        customLookAt();

        for (; ; )
        {
            yield return new WaitForEndOfFrame();

            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;

            if (!hasRotated && currentDistance < fireDistance)
            {
                hasRotated = true;

                // Mirror of the left bank, with negative yaw and roll.
                LeanTween.rotate(this.gameObject, new Vector3(0, -15, -15), 1);
            }


            yield return Methods._sync(this);

        }
    }

    /// <summary>
    /// Uses full 3D distance, unlike distanceCoroutine, and customLookAtCopter keeps pitch so the
    /// helicopter can climb or descend toward the player.
    /// </summary>
    IEnumerator circleCoroutine()
    {
        // Go to Player
        // Fire
        // Circle around player

        customLookAtCopter();

        currentDistance = Vector3.Distance(player.transform.position, this.transform.position);



        while (currentDistance > copterStopDistance)
        {
            yield return new WaitForEndOfFrame();

            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;
            currentDistance = Vector3.Distance(player.transform.position, this.transform.position);

            yield return Methods._sync(this);
        }
        // Fires once on arrival, then re-aims before the orbit starts.
        cannon.hcFire();
        customLookAtCopter();
        for (; ; )
        {
            yield return new WaitForEndOfFrame();
            // Orbits the player's current position about world up at circleSpeed degrees per
            // second, so the orbit follows the player as it moves.
            this.transform.RotateAround(player.transform.position, Vector3.up, circleSpeed * Time.deltaTime);

            yield return Methods._sync(this);
        }
    }

    IEnumerator planeCircleCoroutine()
    {
        // Go to Player
        currentDistance = Vector3.Distance(player.transform.position, this.transform.position);


        // The 10 degree yaw offset sends the plane slightly beside the player instead of straight
        // at it.
        customLookAt(10);
        while (currentDistance > fireDistance)
        {
            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;
            currentDistance = Vector3.Distance(player.transform.position, this.transform.position);
            yield return new WaitForEndOfFrame();

            yield return Methods._sync(this);
        }
        cannon.planeFire(Movement);


        // Runs until rotationTimer reaches spinTime; for a spinTime of 6, that is about 6 seconds
        // of frames.
        while (rotationTimer < spinTime) //planecircle
        {
            yield return new WaitForEndOfFrame();
            rotationTimer += Time.deltaTime;

            this.transform.RotateAround(center.position, axis, -rotationSpeed * Time.deltaTime);

            float rotationAngle = Mathf.Atan2(this.transform.position.z, this.transform.position.x) * Mathf.Rad2Deg; //получени угла между осями плоскости 0.0

            this.transform.localEulerAngles = new Vector3(0, -rotationAngle, 0); //перпендикулярно к полукргу оптимально

            // The point at radius from center along the plane's current direction. If the plane is
            // 6 units out and radius is 2, the target is 2 units out, and MoveTowards closes at
            // most radiusSpeed times deltaTime of that gap each frame.
            desiredPosition = (this.transform.position - center.position).normalized * radius + center.position;

            this.transform.position = Vector3.MoveTowards(this.transform.position, desiredPosition, Time.deltaTime * radiusSpeed); // moving from circle
            yield return Methods._sync(this);
        }

        // Ends firing after the orbit, then flies forward with no end condition.
        cannon.stopFire();
        for (; ; )
        {
            yield return new WaitForEndOfFrame();
            this.transform.position += this.transform.forward * movementSpeed * Time.deltaTime;
            yield return Methods._sync(this);
        }
    }

    /// <summary>
    /// Flattens to yaw only so the aircraft stays level.
    /// </summary>
    void customLookAt()
    {
        transform.LookAt(player.transform.position);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }
    /// <summary>
    /// Adds offset degrees to the yaw after aiming.
    /// </summary>
    void customLookAt(float offset)
    {
        transform.LookAt(player.transform.position);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y+offset, 0);
    }
    /// <summary>
    /// Keeps the pitch toward the player but clears roll.
    /// </summary>
    void customLookAtCopter()
    {
        transform.LookAt(player.transform.position);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
    }

    /// <summary>
    /// Resets per-run state and re-aims. Setting copterStopDistance to 9999 means a later circle
    /// approach stops at once for any distance under 9999.
    /// </summary>
    public void resetMovement()
    {
        rotationTimer = 0;
        hasRotated = false;
        customLookAt();
        currentDistance = 9999;
        copterStopDistance = 9999;
    }

    /// <summary>
    /// Straight and weave types get a new distance watch. PlaneRotate restarts its whole coroutine
    /// from the approach, and other types are only re-aimed, with their running coroutine left as
    /// is.
    /// </summary>
    public void resetWrapSettings()
    {
        rotationTimer = 0;
        hasRotated = false;
        currentDistance = 9999;
        copterStopDistance = 9999;

        if (Movement != MovementType.Helicopter_Circle && Movement != MovementType.PlaneRotate)
        {
            StartCoroutine("distanceCoroutine");
        }

        if (Movement == MovementType.PlaneRotate)
        {
            StopCoroutine("planeCircleCoroutine");
            StartCoroutine("planeCircleCoroutine");
        }
        else
        {
            customLookAt();
        }

    }
}
