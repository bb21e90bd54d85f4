/*
 * Subclasses override Success, which runs on every click that leaves the wheels matching, not only
 * the first.
 */
using UnityEngine;

/// <summary>
/// 数字轮密码锁：每个轮子按m_ChooseNum循环，轮子的序号依次组成的密码等于m_CorrectKey时成功
/// </summary>
public class SPMBase : BagPopBase
{
    //按指定顺序排列
    public string m_CorrectKey;
    public int[] m_myKey;
    public string[] m_ChooseNum;

    protected virtual void Success()
    {
    }

    #region NGUI-Event
    public virtual void Btn_ItemClick(int index)
    {
        // With three choices, a wheel at 2 wraps to 0; wheels 1, 0, 2 join as "102".
        m_myKey[index] = ++m_myKey[index] % m_ChooseNum.Length;

        string temp = string.Empty; for (int i = 0; i < m_myKey.Length; i++) temp += m_myKey[i];
        if (temp.Equals(m_CorrectKey)) Success();
    }
    #endregion
}
