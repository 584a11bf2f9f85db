using System.Collections.Generic;

/// <summary>
/// 简单的有限状态机：每个状态可注册一个回调，Update时执行当前状态的回调
/// </summary>
public class FSM<T>
{
    /// <summary>
    /// 当前状态
    /// </summary>
    public T currentState;

    private Dictionary<T, BaseDelegate> callBacks = new Dictionary<T, BaseDelegate>();

    public FSM(T state)
    {
        currentState = state;
    }

    /// <summary>
    /// 注册状态回调
    /// </summary>
    public void AddCallBack(T state, BaseDelegate callBack)
    {
        // Assigning through the indexer replaces an earlier callback for the same state instead of
        // throwing as Add would.
        callBacks[state] = callBack;
    }

    /// <summary>
    /// 执行当前状态的回调（没有注册则什么都不做）
    /// </summary>
    public void Update()
    {
        BaseDelegate callBack;
        // A state without a callback is skipped silently, so Update costs only the lookup.
        if (callBacks.TryGetValue(currentState, out callBack))
        {
            callBack();
        }
    }
}
