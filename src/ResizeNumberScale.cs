/*
 * Shrinks a label's x and y scale as its text gets longer, so longer numbers take about the same
 * space. The length is read once in Start, so later text changes are not rescaled, and the z scale
 * is kept as it was.
 */
using UnityEngine;

public class ResizeNumberScale : MonoBehaviour {

    public UILabel m_ResizeLabel;

    void Start() {
        if(m_ResizeLabel != null)
        {
            // Skipped when no label is assigned, because SetRankingNumber reads m_ResizeLabel
            // without a check.
            SetRankingNumber(m_ResizeLabel.text.Length);
        }
    }

    void SetRankingNumber(int length)
    {
        Vector3 tempScale = m_ResizeLabel.transform.localScale;
        // Lengths 3 and 4 share 24. For example, "12345" has 5 characters and gets 22, while a
        // length of 0 or of 9 and up falls to the default of 14.
        switch (length)
        {
            case 1:
                tempScale.x = 32.0f;
                tempScale.y = 32.0f;
                break;
            case 2:
                tempScale.x = 28.0f;
                tempScale.y = 28.0f;
                break;
            case 3:
                tempScale.x = 24.0f;
                tempScale.y = 24.0f;
                break;
            case 4:
                tempScale.x = 24.0f;
                tempScale.y = 24.0f;
                break;
            case 5:
                tempScale.x = 22.0f;
                tempScale.y = 22.0f;
                break;
            case 6:
                tempScale.x = 18.0f;
                tempScale.y = 18.0f;
                break;
            case 7:
                tempScale.x = 16.0f;
                tempScale.y = 16.0f;
                break;
            case 8:
                tempScale.x = 15.0f;
                tempScale.y = 15.0f;
                break;
            default:
                tempScale.x = 14.0f;
                tempScale.y = 14.0f;
                break;
        }
        m_ResizeLabel.transform.localScale = tempScale;
    }

}
