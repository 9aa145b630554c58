/*
 * Write-only Num property that shows the number as the flag's label text.
 */
using UnityEngine;

public class WarSelectionFlag : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TxtNum;

    public int Num
    {
        set { this.m_TxtNum.text = value.ToString(); }
    }
}
