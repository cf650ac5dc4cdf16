/*
 * Drives a simpler opponent than Opponent_AI, with no health, sound or link to GameControl, so it
 * keeps running whatever the game state. Update calls AI every timer_AI seconds to choose a lane
 * from side raycasts, eases toward that lane in LineChange, and powers the driven wheels below 120
 * km/h. Unlike Opponent_AI, LineChange picks a left, right or straight steering pose from how far
 * the car is from its target.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Opponent_AI_Main : MonoBehaviour
{
    public WheelCollider[] wheels_;
    public Transform w_l;
    public Transform w_r;
    public bool game_over;
    public float m_torq;

    public float timer_AI;
    /// <summary>
    /// Because this field is public, an inspector value delays the first AI decision by that many
    /// seconds; at 0, AI runs on the first frame.
    /// </summary>
    public float timer_;
    public bool Ai_;

    float cur_x;
    float des_x;

    #region Unity Methods
    public virtual void Awake()
    {

    }

    public virtual void Start()
    {
        cur_x = gameObject.transform.position.x;
        des_x = gameObject.transform.position.x;
    }

    public virtual void Update()
    {
        float Speed = rigidbody.velocity.magnitude * 3.6f;

        if (Ai_)
        {
            if (timer_ > 0)
                timer_ -= Time.deltaTime;
            else
            {
                timer_ = timer_AI;
                AI();
            }

        }
        LineChange();

        // Wheels 0 and 1 are driven up to 120 km/h and coast above it, so this opponent holds a
        // much higher speed than Opponent_AI's 40.
        if (Speed < 120)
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

    public virtual void AI()
    {
        RaycastHit hitRight;
        RaycastHit hitLeft;
        // A ray that hits nothing leaves distance at 0, so that side is treated as blocked.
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

        // Lanes sit at -3.5, 0 and 3.5; an off-centre car heads back to 0 first, otherwise a
        // random open side is chosen.
        if (cur_x > 0.75f && Left == true)
            des_x = 0;
        else if (cur_x < -0.75f && Right == true)
            des_x = 0;
        else
        {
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
        // Each frame closes deltaTime*0.2 of the remaining gap, so the approach slows as the car
        // nears des_x.
        position.x = Mathf.Lerp(gameObject.transform.position.x, des_x, Time.deltaTime * 0.2f);
        gameObject.transform.position = position;
        cur_x = gameObject.transform.position.x;
        // A car more than 0.75 right of its target steers left, one more than 0.75 left of it
        // steers right, and within that band it straightens. For example, x = 2 with a target of
        // 3.5 is 1.5 short, so LineChangeright runs.
        if (cur_x > des_x + 0.75f)
            LineChangeleft();
        else if (cur_x < des_x - 0.75f)
            LineChangeright();
        else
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
        // Right turns ease at plain deltaTime, half the rate used for left turns, toward a wheel
        // yaw of 30 and a body yaw of -80.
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

        if (obj.gameObject.tag.Equals("Player"))
        {

            // Contact with the player stops the car dead, and one second later Hit_Brake sets
            // game_over.
            gameObject.rigidbody.velocity = Vector3.zero;
            gameObject.rigidbody.angularVelocity = Vector3.zero;

            StartCoroutine(Hit_Brake());
        }

    }

    public virtual IEnumerator Hit_Brake()
    {
        yield return new WaitForSeconds(1);
        game_over = true;
    }

    #endregion
}
