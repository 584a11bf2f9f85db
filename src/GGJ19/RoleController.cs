/*
 * Moves and animates the player character and tracks both its own HP and its shell's HP. Each
 * Update refreshes the wall and ground probe flags, then ticks three state machines (shell/home,
 * jump animation, rain). The per-state callbacks for these are registered once in InitializeFSM;
 * they read keys to drop or retrieve the shell, jump, attack or hide, and they raise or lower HP
 * over time. Update then sets horizontal velocity from input and picks the walk animation and
 * collider shape. Trigger callbacks set goHome, switch rain, apply enemy damage and show hints
 * through Form_Test. Form_Test reads the HP fields, and respawn calls relive.
 */
using UnityEngine;
using SampleUIFramework;
using DG.Tweening;
using Debug = UnityEngine.Debug;

namespace GGJ19
{
    /// <summary>
    /// FSM状态
    /// </summary>
    public enum HomeState
    {
        Home,
        OutHome,
        HideInShell,
        Dead
    }

    public enum AnimState
    {
        Normal,
        JumpUp,
        JumpMid,
        JumpDown,
        JumpOver
    }

    public enum RainState
    {
        Normal,
        RainStorm
    }

    /// <summary>
    /// 角色控制器
    /// </summary>
    public class RoleController : MonoBehaviour
    {
        private Rigidbody2D rigidbody2D = null;
        /// <summary>
        /// 移动速度
        /// </summary>
        public float moveSpeed = 2;
        /// <summary>
        /// 跳跃力量
        /// </summary>
        public float jumpForce = 0.1f;
        /// <summary>
        /// 最小移动速度  常量
        /// </summary>
        private const float MIN_SPEED = 1.5f;
        /// <summary>
        /// 最大移动速度  常量
        /// </summary>
        private const float MAX_SPEED = 4f;
        /// <summary>
        /// 是否跳跃标记
        /// </summary>
        public bool isJump;
        /// <summary>
        /// 是否碰到右墙
        /// </summary>
        public bool isWallright;
        /// <summary>
        /// 是否碰到左墙
        /// </summary>
        public bool isWallleft;
        /// <summary>
        /// 角色的最大血量
        /// </summary>
        internal float roleMaxHP = 100f;
        /// <summary>
        /// 角色的当前血量
        /// </summary>
        internal float roleCurrentHP = 100f;
        /// <summary>
        /// 硬壳的最大血量
        /// </summary>
        internal float homeMaxHP = 100f;
        /// <summary>
        /// 硬壳的当前血量
        /// </summary>
        internal float homeCurrentHP = 100f;
        /// <summary>
        /// 是否跑到屋子里啦
        /// </summary>
        private bool goHome;
        /// <summary>
        /// 角色动画挂点
        /// </summary>
        private Animator roleAnimator;
        /// <summary>
        /// 精灵渲染对象
        /// </summary>
        private SpriteRenderer spriteRenderer;
        /// <summary>
        /// 盒子碰撞器对象
        /// </summary>
        private BoxCollider2D boxCollider2D;
        /// <summary>
        /// HMAS状态机
        /// </summary>
        private FSM<HomeState> fsmHomeState = new FSM<HomeState>(HomeState.Home);
        /// <summary>
        /// 角色动画状态机
        /// </summary>
        private FSM<AnimState> fsmAnimState = new FSM<AnimState>(AnimState.Normal);
        /// <summary>
        /// 下雨状态机
        /// </summary>
        private FSM<RainState> fsmRainState = new FSM<RainState>(RainState.Normal);
        /// <summary>
        /// 角色在出壳时的生命值下降速度
        /// </summary>
        public float roleHpLoseSpeed = 5f;
        /// <summary>
        /// 角色在壳里时的生命值增长速度
        /// </summary>
        public float roleHpRaiseSpeed = 5f;

        /// <summary>
        /// Collider shape for walking inside the shell: set A is applied when moving right and set
        /// B when moving left. Only the x offset differs between the two sets.
        /// </summary>
        private Vector2 ShellBoxColliderOffSetA = new Vector2(-4.4f, -2.1f);
        private Vector2 ShellBoxColliderSizeA = new Vector2(15.6f, 13.5f);
        private Vector2 ShellBoxColliderOffSetB = new Vector2(3.6f, -2.1f);
        private Vector2 ShellBoxColliderSizeB = new Vector2(15.6f, 13.5f);
        /// <summary>
        /// Collider shape for walking out of the shell, with A for moving right and B for moving
        /// left. Update applies these sets, like the shell sets, only while the role is grounded.
        /// </summary>
        private Vector2 BoxColliderOffsetA = new Vector2(0.5f, -1f);
        private Vector2 BoxColliderSizeA = new Vector2(6.3f, 15.7f);
        private Vector2 BoxColliderOffsetB = new Vector2(-1f, -1.1f);
        private Vector2 BoxColliderSizeB = new Vector2(6.3f, 15.7f);
        /// <summary>
        /// 角色朝向
        /// </summary>
        private bool isRight = true;



        private void Awake()
        {
            // Update, the state callbacks and the probes use these cached references directly, so
            // all four components must sit on this object.
            rigidbody2D = GetComponent<Rigidbody2D>();
            roleAnimator = GetComponent<Animator>();
            spriteRenderer = GetComponent<SpriteRenderer>();
            boxCollider2D = GetComponent<BoxCollider2D>();

            // Callbacks are registered here, before the first Update ticks the state machines.
            InitializeFSM();
        }

        private void Update()
        {
            // The probes run before the state machines are ticked, so anything those ticks run
            // sees this frame's isJump and wall flags. Jumping and shell pickup both depend on
            // isJump.
            updatewallstate();
            updatejumpstate();
            fsmHomeState.Update();
            fsmAnimState.Update();
            fsmRainState.Update();
            // GetAxis returns -1 to 1, so half tilt with moveSpeed 4 gives a speed of 2. moveSpeed
            // starts at its inspector value and is then switched between MIN_SPEED 1.5 (in the
            // shell) and MAX_SPEED 4 (out of it).
            float speed = Input.GetAxis("Horizontal") * moveSpeed;
            if (fsmHomeState.currentState == HomeState.Dead || fsmHomeState.currentState == HomeState.HideInShell)
            {
                speed = 0;
            }
            // Only motion into a touching wall is cancelled, so the role can still walk away from
            // it. With a wall on the right, speed 2 becomes 0 while speed -2 is kept.
            if (isWallright)
            {
                if (speed > 0)
                {
                    speed = 0;
                }
            }
            else if (isWallleft)
            {
                if (speed < 0)
                {
                    speed = 0;
                }
            }
            // Only x is replaced; keeping velocity.y leaves gravity and jump impulses untouched.
            rigidbody2D.velocity = new Vector2(speed, rigidbody2D.velocity.y);

            //调整人物左右朝向
            if (rigidbody2D.velocity.x > 0)
            {
                // The ray starts at the bottom of the renderer bounds and goes 0.01 down, hitting
                // only layer 9. The walk flag and collider swap therefore happen only on the
                // ground, while flipX and isRight update even in the air. velocity.x here is the
                // speed just assigned, so the facing follows the clamped input.
                Vector2 position2D = transform.position - new Vector3(0, GetComponent<Renderer>().bounds.size.y / 2, 0);
                if (Physics2D.Raycast(position2D, new Vector2(0, -1), 0.01f, 1 << 9))
                {
                    if (fsmHomeState.currentState == HomeState.Home)
                    {
                        roleAnimator.SetBool("WalkShell", true);
                        boxCollider2D.offset = ShellBoxColliderOffSetA;
                        boxCollider2D.size = ShellBoxColliderSizeA;
                    }
                    else if (fsmHomeState.currentState == HomeState.OutHome)
                    {
                        roleAnimator.SetBool("Walk", true);
                        boxCollider2D.offset = BoxColliderOffsetA;
                        boxCollider2D.size = BoxColliderSizeA;
                    }
                }
                // flipX true means facing right; the dropped shell in HomeState_Home copies the
                // same mapping from isRight.
                spriteRenderer.flipX = true;
                isRight = true;
            }
            else if (rigidbody2D.velocity.x < 0)
            {
                Vector2 position2D = transform.position - new Vector3(0, GetComponent<Renderer>().bounds.size.y / 2, 0);
                if (Physics2D.Raycast(position2D, new Vector2(0, -1), 0.01f, 1 << 9))
                {
                    if (fsmHomeState.currentState == HomeState.Home)
                    {
                        roleAnimator.SetBool("WalkShell", true);
                        boxCollider2D.offset = ShellBoxColliderOffSetB;
                        boxCollider2D.size = ShellBoxColliderSizeB;
                    }
                    else if (fsmHomeState.currentState == HomeState.OutHome)
                    {
                        roleAnimator.SetBool("Walk", true);
                        boxCollider2D.offset = BoxColliderOffsetB;
                        boxCollider2D.size = BoxColliderSizeB;
                    }
                }
                spriteRenderer.flipX = false;
                isRight = false;
            }
            else
            {
                // At zero horizontal speed, the walk flag for the current form is cleared; in
                // HideInShell or Dead, neither flag is touched.
                if (fsmHomeState.currentState == HomeState.Home)
                {
                    roleAnimator.SetBool("WalkShell", false);
                }
                else if (fsmHomeState.currentState == HomeState.OutHome)
                {
                    roleAnimator.SetBool("Walk", false);
                }
            }
            //硬编码的提示UI的测试
            if (Input.GetKeyDown(KeyCode.P))
            {
                // Find needs the instantiated form, whose name Unity suffixes with (Clone). If no
                // such object exists, Find returns null and the GetComponent call throws.
                Form_Test form_Test = GameObject.Find("Form_Test(Clone)").GetComponent<Form_Test>();
                form_Test.ShowHint1();
            }

        }

        /// <summary>
        /// 初始化状态机
        /// </summary>
        private void InitializeFSM()
        {
            //状态机回调方法注册开始
            fsmHomeState.AddCallBack(HomeState.Home, HomeState_Home);
            // HomeState.Dead, AnimState.Normal and RainState.Normal get no callback. Of the
            // methods here, only relive moves the role out of Dead.
            fsmHomeState.AddCallBack(HomeState.OutHome, HomeState_OutHome);
            fsmHomeState.AddCallBack(HomeState.HideInShell, HomeState_HideInShell);
            fsmAnimState.AddCallBack(AnimState.JumpUp, AnimState_JumpUp);
            fsmAnimState.AddCallBack(AnimState.JumpMid, AnimState_JumpMid);
            fsmAnimState.AddCallBack(AnimState.JumpDown, AnimState_JumpDown);
            fsmAnimState.AddCallBack(AnimState.JumpOver, AnimState_JumpOver);
            fsmRainState.AddCallBack(RainState.RainStorm, RainState_RainStorm);
        }

        /// <summary>
        /// 状态机状态为带壳
        /// </summary>
        private void HomeState_Home()
        {

            //键盘J按下,出壳
            if (Input.GetKeyDown(KeyCode.J))
            {
                // Loads the shell prefab through ResourcesMgr and leaves a copy where the role
                // stands, facing the same way. The role then becomes OutHome at MAX_SPEED 4.
                GameObject shellGo = GameObject.Instantiate(ResourcesMgr.GetInstance().LoadResource<GameObject>("Prefabs/TestPrefabs/Shell", true));
                shellGo.transform.position = transform.position;
                if (isRight)
                {
                    shellGo.GetComponent<SpriteRenderer>().flipX = true;
                }
                else
                {
                    shellGo.GetComponent<SpriteRenderer>().flipX = false;
                }
                roleAnimator.SetBool("RemoveShell", true);
                roleAnimator.SetBool("PutOnShell", false);
                moveSpeed = MAX_SPEED;
                fsmHomeState.currentState = HomeState.OutHome;
            }
            //键盘空格按下，空中出壳
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Space in the shell is a jump that also drops the shell; it only fires while
                // grounded, because isJump follows the ground probe.
                if (isJump)
                {
                    GameObject shellGo = GameObject.Instantiate(ResourcesMgr.GetInstance().LoadResource<GameObject>("Prefabs/TestPrefabs/Shell", true));
                    shellGo.transform.position = transform.position;
                    if (isRight)
                    {
                        shellGo.GetComponent<SpriteRenderer>().flipX = true;
                    }
                    else
                    {
                        shellGo.GetComponent<SpriteRenderer>().flipX = false;
                    }
                    moveSpeed = MAX_SPEED;
                    fsmHomeState.currentState = HomeState.OutHome;

                    // Applies an upward impulse of jumpForce. Clearing isJump at once makes the
                    // rest of this frame treat the role as airborne until the next ground probe.
                    rigidbody2D.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                    isJump = false;

                    roleAnimator.SetBool("RemoveShell", true);
                    roleAnimator.SetBool("PutOnShell", false);
                    roleAnimator.SetBool("JumpUp", true);
                    roleAnimator.SetBool("JumpToStandby", false);
                    // Hands the jump to the animation state machine. Its callbacks step JumpUp,
                    // JumpMid, JumpDown, JumpOver and back to Normal as the role rises, peaks and
                    // lands.
                    fsmAnimState.currentState = AnimState.JumpUp;
                }
            }
            //键盘K按下,隐藏
            if (Input.GetKeyDown(KeyCode.K))
            {
                // Hiding plays the HideInShell clip with HideInSpeed 1. Releasing K in
                // HomeState_HideInShell plays the same clip with HideInSpeed -1.
                roleAnimator.Play("HideInShell");
                roleAnimator.SetFloat("HideInSpeed", 1);
                roleAnimator.SetBool("HideToStand", false);
                fsmHomeState.currentState = HomeState.HideInShell;
            }
            //当前生命值不是最大生命值时，生命值在房子保护下逐渐恢复
            if (roleCurrentHP < roleMaxHP)
            {
                // HP is regained at roleHpRaiseSpeed per second (5 by default), so 90 HP reaches
                // 100 in 2 seconds. A frame that overshoots, such as 99.9 + 0.2, is set back to
                // max on the next frame by the else branch.
                roleCurrentHP += Time.deltaTime * roleHpRaiseSpeed;
            }
            else
            {
                roleCurrentHP = roleMaxHP;
            }
        }

        /// <summary>
        /// 状态机状态为出壳
        /// </summary>
        private void HomeState_OutHome()
        {
            //键盘空格按下，跳起状态
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Same grounded jump as in the shell, without dropping anything.
                if (isJump)
                {
                    rigidbody2D.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                    isJump = false;

                    roleAnimator.SetBool("JumpUp", true);
                    roleAnimator.SetBool("JumpToStandby", false);
                    fsmAnimState.currentState = AnimState.JumpUp;
                }
            }
            //键盘J按下且进入房子，收回硬壳状态
            if (Input.GetKeyDown(KeyCode.J))
            {
                //监测位置
                if (goHome)
                {
                    // Retrieving the shell needs both goHome (the role is inside a Home-tagged
                    // trigger) and ground contact. FindGameObjectWithTag returns a single
                    // Home-tagged object; it is destroyed, and then speed drops to MIN_SPEED 1.5.
                    if (isJump)
                    {
                        //销毁场景中的硬壳
                        GameObject destoryShell = GameObject.FindGameObjectWithTag("Home");
                        if (destoryShell != null)
                        {
                            Destroy(destoryShell);
                        }

                        roleAnimator.SetBool("PutOnShell", true);
                        roleAnimator.SetBool("RemoveShell", false);
                        moveSpeed = MIN_SPEED;
                        fsmHomeState.currentState = HomeState.Home;
                    }
                }
                
            }
            //当前生命值大于0时，生命值在野外逐渐下降
            if (roleCurrentHP > 0)
            {

                // Out of the shell, HP falls by roleHpLoseSpeed per second, so from 100 at 5 per
                // second it reaches 0 after 20 seconds. The value can dip below 0 for one frame;
                // the next frame sets it to 0, switches to Dead and plays the Dead clip.
                roleCurrentHP -= Time.deltaTime * roleHpLoseSpeed;
            }
            else
            {
                roleCurrentHP = 0;
                fsmHomeState.currentState = HomeState.Dead;
                roleAnimator.Play("Dead");
            }
           
            //攻击
            if (Input.GetKeyDown(KeyCode.K))
            {
                // Attacking keeps the state OutHome, and the hit object appears 0.2 seconds later.
                roleAnimator.Play("Attack");

                //出壳状态后的攻击判定
                //应该是做动作的某个时间点作为攻击发动点，但未找到动作序列帧

                //利用tween在某个时间对象生成一个判定范围物体来实现
                int temp = 10;
                // temp is a throwaway; tweening it to 0 over 0.2 seconds only delays the
                // OnComplete. The effect is parented to the role at its local origin, so it moves
                // with the role. The Reverse prefab is used when the role faces left.
                DOTween.To(() => { return temp; }, x => temp = x, 0, 0.2f).OnComplete(() =>
                {
                    if (isRight)
                    {
                        GameObject effectAttactGo = GameObject.Instantiate(ResourcesMgr.GetInstance().LoadResource<GameObject>("Effects/effect_attact", true));
                        effectAttactGo.transform.SetParent(transform);
                        effectAttactGo.transform.localPosition = Vector3.zero;
                    }
                    else
                    {
                        GameObject effectAttactGo = GameObject.Instantiate(ResourcesMgr.GetInstance().LoadResource<GameObject>("Effects/effect_attact_Reverse", true));
                        effectAttactGo.transform.SetParent(transform);
                        effectAttactGo.transform.localPosition = Vector3.zero;
                    }
                }
                );
            }
        }

        /// <summary>
        /// 状态机为冬伏
        /// </summary>
        private void HomeState_HideInShell()
        {
            //键盘K抬起，结束状态
            if (Input.GetKeyUp(KeyCode.K))
            {
                // Releasing K runs the hide clip backward. After 0.5 seconds the state returns to
                // Home; until then the role stays in HideInShell.
                roleAnimator.Play("HideInShell");
                roleAnimator.SetFloat("HideInSpeed", -1);
                //此处用DoTween来做延时
                int temp = 10;
                DOTween.To(() => { return temp; }, x => temp = x, 0, 0.5f).OnComplete(() =>
                {
                    roleAnimator.SetBool("HideToStand", true);
                    fsmHomeState.currentState = HomeState.Home;
                }
                );
            }
            //当前生命值不是最大生命值时，生命值在房子保护下逐渐恢复
            if (roleCurrentHP < roleMaxHP)
            {
                // Regain while hidden is four times the shell rate, 20 HP per second by default,
                // so 50 HP refills in 2.5 seconds. No HP is lost in this state, because GetHurt
                // and RainState_RainStorm act only on Home and OutHome.
                roleCurrentHP += Time.deltaTime * roleHpRaiseSpeed * 4;
            }
            else
            {
                roleCurrentHP = roleMaxHP;
            }
        }

        /// <summary>
        /// 动画状态机，为上升态
        /// </summary>
        private void AnimState_JumpUp()
        {
            Debug.Log("1");
            // Vertical velocity at 0 or below marks the top of the jump.
            if (rigidbody2D.velocity.y <= 0)
            {
                fsmAnimState.currentState = AnimState.JumpMid;
                Debug.Log("2");
            }
        }

        /// <summary>
        /// 动画状态机，为最高点态
        /// </summary>
        private void AnimState_JumpMid()
        {
            // JumpMid only swaps animator flags and then moves straight on to JumpDown.
            roleAnimator.SetBool("JumpDown", true);
            roleAnimator.SetBool("JumpUp", false);
            fsmAnimState.currentState = AnimState.JumpDown;
        }

        /// <summary>
        /// 动画状态机，为下降态
        /// </summary>
        private void AnimState_JumpDown()
        {
            // Uses the same 0.01 downward ray from the renderer's bottom as the walk check; a hit
            // on layer 9 counts as landed.
            Vector2 position2D = transform.position - new Vector3(0, GetComponent<Renderer>().bounds.size.y / 2, 0);
            if (Physics2D.Raycast(position2D, new Vector2(0, -1), 0.01f, 1 << 9))
            {
                fsmAnimState.currentState = AnimState.JumpOver;
            }
        }

        /// <summary>
        /// 动画状态机，为落地态
        /// </summary>
        private void AnimState_JumpOver()
        {
            // Landing returns to Normal, which has no callback, until the next jump sets JumpUp
            // again.
            roleAnimator.SetBool("JumpToStandby", true);
            roleAnimator.SetBool("JumpDown", false);
            fsmAnimState.currentState = AnimState.Normal;
        }

        /// <summary>
        /// 下雨状态机，为下雨态
        /// </summary>
        private void RainState_RainStorm()
        {
            // Rain drains roleCurrentHP by 2.5 × 5 = 12.5 per second in Home and by 3 × 5 = 15 per
            // second out of the shell. If the home-state callback also runs in the same frame, the
            // net change is 12.5 − 5 = 7.5 down in Home and 15 + 5 = 20 down out of it.
            // HideInShell is exempt.
            if (fsmHomeState.currentState == HomeState.Home)
            {
                if (roleCurrentHP > 0)
                {
                    roleCurrentHP -= Time.deltaTime * roleHpLoseSpeed * 2.5f;
                }
                else
                {
                    roleCurrentHP = 0;
                    fsmHomeState.currentState = HomeState.Dead;
                    roleAnimator.Play("Dead");
                }
            }
            else if (fsmHomeState.currentState == HomeState.OutHome)
            {
                if (roleCurrentHP > 0)
                {
                    roleCurrentHP -= Time.deltaTime * roleHpLoseSpeed * 3;
                }
                else
                {
                    roleCurrentHP = 0;
                    fsmHomeState.currentState = HomeState.Dead;
                    roleAnimator.Play("Dead");
                }
            }
        }

        /// <summary>
        /// 更新墙壁状态
        /// </summary>
        private void updatewallstate()
        {
            // Each side box is 0.1 wide and 0.2 shorter than the collider. This way, floor or
            // ceiling contact at the collider's top and bottom edges is not read as a wall. The
            // bounds come from the current BoxCollider2D, so the probes follow the shape Update
            // last applied.
            Vector2 leftcenter = GetComponent<Collider2D>().bounds.center - new Vector3(GetComponent<Collider2D>().bounds.size.x / 2 + 0.01f, 0, 0);
            if (Physics2D.OverlapBox(leftcenter, new Vector2(0.1f, GetComponent<Collider2D>().bounds.size.y - 0.2f),0, 1 << 9))
            {
                isWallleft = true;
            }
            else
            {
                isWallleft = false;
            }
            Vector2 rightcenter = GetComponent<Collider2D>().bounds.center + new Vector3(GetComponent<Collider2D>().bounds.size.x / 2 - 0.01f, 0, 0);
            if (Physics2D.OverlapBox(rightcenter, new Vector2(0.1f, GetComponent<Collider2D>().bounds.size.y - 0.2f), 0, 1 << 9))
            {
                isWallright = true;
            }
            else
            {
                isWallright = false;
            }

        }

        /// <summary>
        /// 更新跳跃状态
        /// </summary>
        private void updatejumpstate()
        {
            // The box is as wide as the collider and 0.05 tall, centred 0.01 below its bottom
            // edge. It therefore reaches from 0.035 below that edge to 0.015 inside the collider.
            Vector2 downcenter = GetComponent<Collider2D>().bounds.center - new Vector3(0, GetComponent<Collider2D>().bounds.size.y / 2 + 0.01f, 0);
            // isJump follows the ground under the role; the jump code also clears it at once.
            if (Physics2D.OverlapBox(downcenter, new Vector2(GetComponent<Collider2D>().bounds.size.x, 0.05f), 0, 1 << 9))
            {
                isJump = true;
            }
            else
            {
                isJump = false;
            }
        }

        /// <summary>
        /// goHome stays true while the role overlaps a Home-tagged trigger. Stay reasserts it and
        /// Exit clears it.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.tag == "Home")
            {
                goHome = true;
            }
        }

        private void OnTriggerStay2D(Collider2D collision)
        {
            if (collision.gameObject.tag == "Home")
            {
                goHome = true;
            }
            // The enemy deals 50 once through GetHurt (to the role out of the shell, to the shell in
            // it), because its collider is destroyed after the hit.
            if (collision.gameObject.tag == "Enemy")
            {
                GetHurt(50f);
                Destroy(collision);
                Debug.Log("有碰撞");
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.gameObject.tag == "Home")
            {
                goHome = false;
            }
            // Rain starts when the role leaves the object named raineffectswitch and stops when it
            // leaves rainstopswitch, whichever side it exits on.
            if (collision.gameObject.name == "raineffectswitch")
            {
                fsmRainState.currentState = RainState.RainStorm;
            }
            if (collision.gameObject.name == "rainstopswitch")
            {
                fsmRainState.currentState = RainState.Normal;
            }
            /*离开提示触发点时显示对应的提示UI*/
            if (collision.gameObject.name == "Hint1")
            {
                // Each hint shows when the role leaves its trigger. As with the P key, the lookup
                // throws if no Form_Test(Clone) object exists.
                Form_Test form_Test = GameObject.Find("Form_Test(Clone)").GetComponent<Form_Test>();
                form_Test.ShowHint1();
            }
            if (collision.gameObject.name == "Hint2")
            {
                Form_Test form_Test = GameObject.Find("Form_Test(Clone)").GetComponent<Form_Test>();
                form_Test.ShowHint2();
            }
            if (collision.gameObject.name == "Hint3")
            {
                Form_Test form_Test = GameObject.Find("Form_Test(Clone)").GetComponent<Form_Test>();
                form_Test.ShowHint3();
            }
            if (collision.gameObject.name == "Hint4")
            {
                Form_Test form_Test = GameObject.Find("Form_Test(Clone)").GetComponent<Form_Test>();
                form_Test.ShowHint4();
            }
        }

        /// <summary>
        /// 重生时角色复原
        /// </summary>
        public void relive()
        {
            // Restores the in-shell start: Home state, both HP values full, MIN_SPEED and the
            // Standby_Shell clip. respawn calls this and then moves the role to the checkpoint.
            fsmHomeState.currentState = HomeState.Home;

            homeCurrentHP = homeMaxHP;
            roleCurrentHP = roleMaxHP;
            moveSpeed = MIN_SPEED;

            roleAnimator.SetBool("RemoveShell", false);
            roleAnimator.Play("Standby_Shell");
        }

        /// <summary>
        /// 判断是不是在屋子里
        /// </summary>
        /// <returns></returns>
        public bool intact()
        {
            // True only in Home; OutHome, HideInShell and Dead all return false.
            if (fsmHomeState.currentState == HomeState.Home)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 受到伤害
        /// </summary>
        /// <param name="f"></param>
        private void GetHurt(float f)
        {
            // Damage goes to the HP the state exposes: the role's HP out of the shell and the
            // shell's HP inside it. HideInShell and Dead take none. homeCurrentHP is not clamped
            // here, so three 50-point hits take a full shell from 100 to -50.
            if (fsmHomeState.currentState == HomeState.OutHome)
            {
                roleCurrentHP -= f;
            }
            if (fsmHomeState.currentState == HomeState.Home)
            {
                homeCurrentHP -= f;
            }
        }
    }
}
