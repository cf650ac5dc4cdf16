/*
 * Drives an opponent vehicle that holds its speed, drifts between lanes at x = -3.5, 0 and 3.5,
 * and is destroyed after enough hits. Update counts down a timer that calls AI to pick a target x
 * from side raycasts. LineChange then eases the body toward that x and straightens the wheels and
 * body each frame. Collisions and triggers tagged Bullet call GetHit, which decrements power_ and
 * starts explodeSelf on the last hit; once dest_ is set, Update stops. When the shared GameControl
 * reports game over, the vehicle brakes and its sound stops.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Opponent_AI : MonoBehaviour
{
    public WheelCollider[] wheels_;
    public Transform w_l;
    public Transform w_r;
    public bool game_over;
    public float m_torq;

    public float timer_AI;
    float timer_;

    public GameControl game_control;
    public bool Ai_;
    public bool dummy;
    public bool dest_;  // died 
    public int power_ = 3;  // opponent health
    float cur_x;
    float des_x;
    public GameObject explode;

    #region Unity Methods
    public virtual void Awake()
    {
        // Needs an object tagged GameController that carries GameControl, because Update reads its
        // gameOver every frame.
        game_control = (GameControl)GameObject.FindGameObjectWithTag("GameController").GetComponent("GameControl");
    }

    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
            audio.Play();
        // Both values start at the spawn x, so the car keeps its lane until AI first picks a new
        // target.
        cur_x = gameObject.transform.position.x;
        des_x = gameObject.transform.position.x;
    }

    public virtual void Update()
    {
        if (dest_) return;

        // Velocity is in metres per second, and multiplying by 3.6 gives km/h.
        float Speed = rigidbody.velocity.magnitude * 3.6f;
        if (!game_control.gameOver)
        {
            if (Ai_)
            {
                // Counts down in scaled time. Each time it runs out it is reloaded with timer_AI
                // and AI picks a new lane, so timer_AI is the number of seconds between decisions.
                if (timer_ > 0)
                    timer_ -= Time.deltaTime;
                else
                {
                    timer_ = timer_AI;
                    AI();
                }

            }
            LineChange();

            // Only wheels 0 and 1 are driven. Below 40 km/h they get m_torq and above it they
            // coast, which holds the speed near 40.
            if (Speed < 40)
            {
                wheels_[0].motorTorque = m_torq;
                wheels_[1].motorTorque = m_torq;
            }
            else
            {
                wheels_[0].motorTorque = 0;
                wheels_[1].motorTorque = 0;
            }
        }
        else
        {
            wheels_[0].motorTorque = 0;
            wheels_[1].motorTorque = 0;
            // All four wheels are braked, so wheels_ needs at least four entries.
            wheels_[0].brakeTorque = 100;
            wheels_[1].brakeTorque = 100;
            wheels_[2].brakeTorque = 100;
            wheels_[3].brakeTorque = 100;
            if (PlayerPrefs.GetInt("Sound", 0) == 0)
                if (audio.isPlaying)
                    audio.Stop();
        }
    }

    public virtual void AI()
    {
        RaycastHit hitRight;
        RaycastHit hitLeft;
        // Both rays start one unit above the car and reach 100 units. A miss leaves distance at 0,
        // so a side counts as open only when something is hit more than 4.5 units away.
        Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Vector3.left, out hitLeft, 100);
        Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Vector3.right, out hitRight, 100);
        bool Right = false;
        bool Left = false;
        if (hitRight.distance > 4.5f)
        {
            Right = true;
        }
        if (hitLeft.distance > 4.5f)
        {
            Left = true;
        }

        // A car more than 0.75 off centre returns to lane 0 if the side toward the centre is open.
        if (cur_x > 0.75f && Left == true)
            des_x = 0;
        else if (cur_x < -0.75f && Right == true)
            des_x = 0;
        else
        {
            // Random.Range with ints excludes the upper bound, so i is 0 or 1. With i = 1 and the
            // right open, the target is 3.5; otherwise an open left gives -3.5, and with both
            // sides blocked the target stays as it was.
            int i = Random.Range(0, 2);
            if (i > 0 && Right == true)
                des_x = 3.5f;
            else if (Left == true)
                des_x = -3.5f;
        }
    }

    public virtual void LineChange()
    {
        Vector3 position = gameObject.transform.position;
        // Each frame closes deltaTime*0.2 of the remaining gap, about 0.33% at 60 fps. Going from
        // 0 toward 3.5, the car moves about 0.012 on the first frame and slows as it nears the
        // target.
        position.x = Mathf.Lerp(gameObject.transform.position.x, des_x, Time.deltaTime * 0.2f);
        gameObject.transform.position = position;
        cur_x = gameObject.transform.position.x;
        StraightLine();
    }

    public virtual void StraightLine()
    {
        Vector3 left_angles = w_l.localEulerAngles;
        left_angles.y = Mathf.LerpAngle(w_l.localEulerAngles.y, 0, Time.deltaTime * 4);
        w_l.localEulerAngles = left_angles;

        Vector3 right_angles = w_r.localEulerAngles;
        right_angles.y = Mathf.LerpAngle(w_r.localEulerAngles.y, 0, Time.deltaTime * 4);
        w_r.localEulerAngles = right_angles;

        Vector3 body_angles = gameObject.transform.localEulerAngles;
        // -90 is the body's straight-ahead yaw. Pitch and roll are then zeroed in world space so
        // the car stays upright.
        body_angles.y = Mathf.LerpAngle(gameObject.transform.localEulerAngles.y, -90, Time.deltaTime * 2);
        gameObject.transform.localEulerAngles = body_angles;

        Vector3 pitch_angles = gameObject.transform.eulerAngles;
        pitch_angles.x = 0;
        gameObject.transform.eulerAngles = pitch_angles;

        Vector3 roll_angles = gameObject.transform.eulerAngles;
        roll_angles.z = 0;
        gameObject.transform.eulerAngles = roll_angles;
    }

    public virtual void LineChangeleft()
    {
        Vector3 left_angles = w_l.localEulerAngles;
        // Turns the front wheels toward -30 degrees and the body toward -100, ten degrees past
        // straight ahead.
        left_angles.y = Mathf.LerpAngle(w_l.localEulerAngles.y, -30, Time.deltaTime * 2);
        w_l.localEulerAngles = left_angles;

        Vector3 right_angles = w_r.localEulerAngles;
        right_angles.y = Mathf.LerpAngle(w_r.localEulerAngles.y, -30, Time.deltaTime * 2);
        w_r.localEulerAngles = right_angles;

        Vector3 body_angles = gameObject.transform.localEulerAngles;
        body_angles.y = Mathf.LerpAngle(gameObject.transform.localEulerAngles.y, -100, Time.deltaTime);
        gameObject.transform.localEulerAngles = body_angles;
    }

    public virtual void LineChangeright()
    {
        Vector3 left_angles = w_l.localEulerAngles;
        left_angles.y = Mathf.LerpAngle(w_l.localEulerAngles.y, 30, Time.deltaTime);
        w_l.localEulerAngles = left_angles;

        Vector3 right_angles = w_r.localEulerAngles;
        right_angles.y = Mathf.LerpAngle(w_r.localEulerAngles.y, 30, Time.deltaTime);
        w_r.localEulerAngles = right_angles;

        Vector3 body_angles = gameObject.transform.localEulerAngles;
        body_angles.y = Mathf.LerpAngle(gameObject.transform.localEulerAngles.y, -80, Time.deltaTime);
        gameObject.transform.localEulerAngles = body_angles;
    }

    public virtual void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag.Equals("Player")) // When enemy hits player car
        {
            // On contact with the player the car stops dead, and one second later Hit_Brake sets
            // this component's own game_over, not GameControl's.
            gameObject.rigidbody.velocity = Vector3.zero;
            gameObject.rigidbody.angularVelocity = Vector3.zero;

            StartCoroutine(Hit_Brake());
        }

        if (obj.gameObject.tag.Equals("Bullet")) // when enemy hits player bullet
            GetHit();

    }

    public virtual void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag.Equals("Bullet"))
            GetHit();
    }

    /// <summary>
    /// A bullet, punch or kick (BikeControl sends GetHit) takes one of power_.
    /// </summary>
    public virtual void GetHit()
    {
        if (!dest_)
        {
            // With power_ starting at 3, the first two hits take it to 1 and the third starts
            // explodeSelf; dest_ blocks any further hits.
            if (power_ > 1)
                power_--;
            else
                StartCoroutine(explodeSelf());
        }
    }

    public virtual IEnumerator explodeSelf()
    {
        gameObject.rigidbody.mass = 50;
        dest_ = true;
        // Update returns early from now on, so the torque it last gave is taken off here.
        wheels_[0].motorTorque = 0;
        wheels_[1].motorTorque = 0;
        Instantiate(explode, gameObject.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.8f);
        // The tag changes 0.8 seconds after the explosion is spawned, so anything looking for
        // CarDestroy sees this car only after that delay.
        gameObject.tag = "CarDestroy";
    }

    public virtual IEnumerator Hit_Brake()
    {
        yield return new WaitForSeconds(1);
        game_over = true;
    }

    #endregion
}
