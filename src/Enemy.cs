/*
 * Each frame the enemy first decides whether a Role- or Home-tagged object on the Player layer
 * lies in its view cone, then acts by state: 0 patrols sideways, 1 sways and glides around its
 * start, and 2 rocks in place, with 1 and 2 chasing whatever is in view. canTrack gates both sight
 * and chasing; leaving the range or touching a Role or Home clears it, and returnStart pulls the
 * enemy home until it sets it again. Trigger callbacks deal damage through SendMessage.
 */
using UnityEngine;
using UnityEngine.Animations;
using GGJ19;

//敌人行为测试代码
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Holds the last Role or Home found; JudgeView only overwrites it, and only returnStart sets
    /// it back to null.
    /// </summary>
    GameObject Target;
    //敌人视角
    public float ViewAngle = 60;
    //敌人知觉范围
    public float PerceiveRadius = 10f;
    //敌人活动范围中心
    public Vector3 activityCenter = Vector3.zero;
    //敌人活动范围
    public float activityRange = 5;

    //视线中是否有玩家
    bool isInView = false;
    /// <summary>
    /// Static, so every Enemy shares one swing step and its sign; any enemy reversing it reverses
    /// the swing for all.
    /// </summary>
    static float addangle = 0.5f;//随机运动旋转角度
    private float TargetAngle;
    private float SelfAngle;
    private float AngleDiff;
    static bool flag2 = true;


    /// <summary>
    /// Cleared when this enemy hits the player or leaves its range: it goes back to its start, and
    /// is blind until it gets within 1 unit of it.
    /// </summary>
    bool canTrack = true; //判断是否在活动范围内或在基地
    /// <summary>
    /// Also static, so Home contact from all enemies adds to one counter.
    /// </summary>
    private static int count = 0; //设置掉血频率

    private Vector3 startPositon; //获取初始位置
    private Vector3 center; //活动区域中心点
    private float speed = 0.01f; //移动速度
    public float Trackingspeed = 0.05f; //追踪移动
    public float GoBackSpeed = 0.1f; //返回速度
    private float MinAngle = 3;//角度偏差阈值
    /// <summary>
    /// 0 patrol, 1 search, 2 track; with any other value Update only runs JudgeView.
    /// </summary>
    public int state = 0;

    private GameObject m_Light; //灯光效果

    // Use this for initialization
    void Start()
    {
        startPositon = this.transform.position;

        // Vector3.zero counts as unset, so the world origin cannot be chosen as centre; and since
        // WarningMove, RandomMove, TrackingMove and returnStart reset center to startPositon, a
        // custom centre lasts only until one of them runs.
        if (activityCenter.Equals(Vector3.zero))
        {
            //活动中心设置为初始位置
            center = startPositon;
        }
        else
        {
            //设置成指定的区域
            center = activityCenter;
        }
    }

    // Update is called once per frame
    void Update()
    {
        JudgeView();
        float fDistance = (this.transform.position - center).magnitude; //当前点和中心点的距离
        //状态机切换
        switch (state)
        {
            // 警戒状态
            case 0:
                WarningMove();
                break;
            // 搜查状态
            case 1:
                if (!isInView)
                {
                    // Example: with activityRange 5, an unseen enemy 3 units out keeps wandering,
                    // while one 6 units out, or any enemy with canTrack cleared, heads home.
                    if (canTrack && fDistance < activityRange)
                    {
                        RandomMove();
                    }
                    else
                    {
                        returnStart();
                    }
                }
                else
                {
                    TrackingMove();
                }
                break;
            // 追踪状态
            case 2:
                if (!isInView)
                {
                    if (canTrack && fDistance < activityRange)
                    {
                        NotMove();
                    }
                    else
                    {
                        returnStart();
                    }
                }
                else
                {
                    TrackingMove();
                }
                break;
        }
    }

    //判断是否在视线内
    private void JudgeView()
    {//参数分别为敌人位置，敌人知觉范围，需要探知的物体所在层

        // The mask admits only colliders on the Player layer; the tag test below then takes the
        // first one tagged Role or Home.
        Collider2D[] cols = Physics2D.OverlapCircleAll(this.transform.position, PerceiveRadius, 1 << LayerMask.NameToLayer("Player")); //获取范围内的碰撞体
        for (int i = 0, len = cols.Length; i < len; i++)   //从0开始
        {
            if (cols[i].gameObject.tag == "Role" || cols[i].gameObject.tag == "Home") //判断是否碰撞到
            {
                Target = cols[i].gameObject;
                break;
            }
        }
        // While canTrack is false the enemy cannot see, so it keeps returning instead of chasing.
        if (Target != null && canTrack)
        {
            //视线
            Vector3 viewDirection = this.transform.right;

            Vector3 targetDirection = Target.transform.position - this.transform.position;
            float fDistance = (this.transform.position - Target.transform.position).magnitude; //两点之间的距离绝对值
            float angle = Vector3.Angle(viewDirection, targetDirection);

            // The cone is centred on transform.right, so a ViewAngle of 60 allows 30° either side.
            if (angle < ViewAngle * 0.5f && fDistance < PerceiveRadius)
            {
                isInView = true;
            }
            else
            {
                isInView = false;
            }
        }
        else
        {
            isInView = false;
        }

    }

    //待机运动
    private void NotMove()
    {
        Vector3 myUp = this.transform.up;
        Vector3 DownDire = Vector3.down;
        float angle = Vector3.Angle(myUp, DownDire);

        // Unless up is within 10° of world down, the shared swing sign flips and a tenfold step is
        // added before the normal one; with addangle 0.5 that is 5° then 0.5°.
        if (angle < 170)
        {
            addangle *= -1;
            this.transform.localEulerAngles += new Vector3(0, 0, addangle * 10);
        }

        this.transform.localEulerAngles += new Vector3(0, 0, addangle);

    }

    //警戒
    private void WarningMove()
    {
        center = startPositon;
        float fDistance = (this.transform.position - center).magnitude;
        //不要超出活动范围

        if (fDistance > activityRange)
        {
            this.transform.localEulerAngles += new Vector3(0, 180, 0);
        }
        this.transform.position += this.transform.right * speed;

    }

    //待机运动
    private void RandomMove()
    {
        center = startPositon;
        float fDistance = (this.transform.position - center).magnitude;
        Vector3 myUp = this.transform.up;
        Vector3 Direction = center - this.transform.position;
        float angle = Vector3.Angle(myUp, Direction);

        //上下摆动行为
        if (Vector3.Angle(myUp, Vector3.down) > 90)
        {
            // Once up is more than 90° from world down, a 180° flip about X reverses it and the
            // enemy is lifted one speed step.
            this.transform.eulerAngles += new Vector3(180, 0, 0);
            this.transform.position += Vector3.up * speed;
        }
        if (Vector3.Angle(myUp, Vector3.down) > 60)
        {
            addangle *= -1;
            this.transform.localEulerAngles += new Vector3(0, 0, addangle * 10);
        }
        this.transform.localEulerAngles += new Vector3(0, 0, addangle);

        //左右滑翔
        //自身到活动区距离过近
        if (fDistance > activityRange / 2 && fDistance < activityRange)
        {
            // angle is between up and the way home, so (180 - angle) / 60 runs from 3 when facing
            // home to 0 when facing away; Direction is not normalised, so the step also grows with
            // distance. Example: 4 units out, facing home, speed 0.01 moves 0.12 units.
            this.transform.position += Direction * speed * (180 - angle) / 60;
        }
        //到活动区不远
        else if (fDistance < activityRange / 2)
        {
            this.transform.position += myUp * speed * (180 - angle) / 60;
        }
        //距离起始点太远
        else if (fDistance > activityRange)
        {
            // Beyond the range tracking stops, so the next Update sends it home; a distance
            // exactly equal to activityRange or half of it takes no branch.
            canTrack = false;
        }

        if (startPositon.y < this.transform.position.y)
        {
            this.transform.position += Vector3.down * speed;
        }
    }

    private void TrackingMove()
    {
        center = startPositon;
        float fDistance = (this.transform.position - center).magnitude;
        if (Target != null && isInView)
        {
            Vector3 Direction = Target.transform.position - this.transform.position;

            // Direction is not normalised, so each frame covers Trackingspeed of the gap: 0.05 of
            // a 10-unit gap is 0.5 units.
            this.transform.position += Direction * Trackingspeed;

            // fDistance was taken from the start before this move; once it exceeds activityRange,
            // JudgeView reports nothing in view next frame and Update calls returnStart.
            if (fDistance > activityRange)
            {
                canTrack = false;
            }

        }
    }
    //攻击玩家或基地
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Role")
        {
            collision.gameObject.SendMessage("GetHurt", 15);
            canTrack = false;
        }
        if (collision.gameObject.tag == "Home")
        {
            collision.gameObject.SendMessage("HomeGetHurt", 15);
            canTrack = false;
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Home")
        {
            count++;
            Debug.Log(count);
            // Example: after 50 stay callbacks, counted across all enemies, the home takes another
            // 15 and the counter restarts; the first hit came from OnTriggerEnter2D.
            if (count == 50)
            {
                collision.gameObject.SendMessage("HomeGetHurt", 15);
                count = 0;
            }
            canTrack = false;
        }
    }
    //返回出生点
    private void returnStart()
    {
        center = startPositon;
        float fDistance = (this.transform.position - center).sqrMagnitude;

        // From 10 units out the gap shrinks 9, 8.1 and so on, first under 1 after 22 moves;
        // fDistance is taken before the move, so canTrack returns on the 23rd call.
        Vector3 Direction = center - this.transform.position;

        // Each frame covers 10% of the remaining gap; canTrack returns to true only once the
        // squared distance drops below 1.
        this.transform.position += Direction * GoBackSpeed;



        Target = null;
        isInView = false;
        if (fDistance < 1)
        {
            canTrack = true;
        }
    }

    //被击中时敌人死亡
    private void IsAttacked(bool b)
    {
        if (b == true)//可以对接数值系统接口
        {
            // Destroys the whole GameObject, not just this component, when b is true; false does
            // nothing.
            Destroy(this.gameObject);
        }
    }
}
