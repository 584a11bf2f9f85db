/*
 * Drives a PlayableDirector by hand: a chain of coroutines moves pd.time forward or backward once
 * per frame and calls Evaluate each step. A run starts when a Role-tagged collider enters the
 * trigger or when switchonce is called. ended blocks a new run until the current one finishes, and
 * switchpos records which end was reached last to choose the direction. switchmode 0 toggles
 * between the two ends, 1 plays forward once only, and any other value ignores triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

//伪2D操作的timeline播放器   在播放动画时有迟疑感    建议使用控制timeline速率进行补正
//脚本使用方法 ： 首先创建我们场景里需要的timeline，然后将该脚本挂载在任意物体上，并将timeline挂载到pd
public class Timelinecontrol : MonoBehaviour
{
    public PlayableDirector pd;

    /* 
     *switch
     * 
     *0 正向播放与倒放来回切换
     *
     *1 只正向播放一次
     *
     *其他 不响应触发
     *
     */
    public int switchmode;

    /*
     * swithpos  true表示做最后一次动作  false表示还原动作
     */
    public bool switchpos;

    //开关状态图片变换
    public Sprite[] pics;

    //动画播放速度系数
    public double playspeed = 1;

    //动画是否已播放结束   不能在播放中继续开始播放
    public bool ended = true;

	private void OnTriggerEnter2D(Collider2D collision)
	{
        if (collision.tag == "Role")
        {
            if (this.ended == true)
            {
                if (this.switchmode == 0)
                {
                    if (this.switchpos == false)
                    {
                        StartCoroutine("Twind");
                    }
                    else
                    {
                        StartCoroutine("TRewind");
                    }
                }
                else if(this.switchmode == 1)
                {
                    if (this.switchpos == false)
                    {
                        StartCoroutine("Twind");
                    }
                }
            }
        }
    }

    //将时间轴还原到0秒位置的时间线   tag ： 1
    public IEnumerator TRewind()
    {
        // The sprite switches to pics[0] when rewinding and to pics[1] when playing forward, so
        // pics needs at least two entries and this object needs a SpriteRenderer.
        ended = false;
        this.GetComponent<SpriteRenderer>().sprite = pics[0];
        // The tiny wait resumes on a later frame. Each step moves time back by playspeed ×
        // deltaTime, for example 1 × 0.0167 at 60 fps, so a 2-second timeline rewinds in about 120
        // steps, each started as a new coroutine.
        yield return new WaitForSeconds(0.001f * Time.deltaTime);
        pd.time -= playspeed * Time.deltaTime;
        pd.Evaluate();
        // Overshooting below 0 is clamped and evaluated once more, so the timeline's first frame
        // is shown exactly before ended is released.
        if (pd.time < 0)
        {
            pd.time = 0;
            pd.Evaluate();
            switchpos = false;
            ended = true;
        }
        else
        {
            StartCoroutine("TRewind");
        }
    }

    //将时间轴向後播放的時間線  tag ： 1
    public IEnumerator Twind()
    {
        ended = false;
        this.GetComponent<SpriteRenderer>().sprite = pics[1];
        yield return new WaitForSeconds(0.001f * Time.deltaTime);
        pd.time += playspeed * Time.deltaTime;
        pd.Evaluate();
        // Clamped at duration in the same way. switchpos becomes true, so a mode-1 switch never
        // starts again and a mode-0 switch rewinds next time.
        if (pd.time > pd.duration)
        {
            pd.time = pd.duration;
            pd.Evaluate();
            switchpos = true;
            ended = true;
        }
        else
        {
            StartCoroutine("Twind");
        }
    }
    
    //公共控制函数 供其他脚本调用
    public void switchonce()
    {
        if (this.ended == true)
        {
            if (this.switchmode == 0)
            {
                if (this.switchpos == false)
                {
                    StartCoroutine("Twind");
                }
                else
                {
                    StartCoroutine("TRewind");
                }
            }
            else if (this.switchmode == 1)
            {
                if (this.switchpos == false)
                {
                    StartCoroutine("Twind");
                }
            }
        }
    }
}
