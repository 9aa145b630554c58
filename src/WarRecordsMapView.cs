/*
 * Runs the map screen's controls. It wires the field-switch and back buttons, reports the screen
 * size from two corner markers, and draws a stacked bar showing how many areas each of four nation
 * ids holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarRecordsMapView : MonoBehaviour
{
    #region Member
    [SerializeField]
    private UILabel m_ToOtherFieldLabel;
    [SerializeField]
    private UIEventListener m_ToOtherFieldButtonEventListener;
    [SerializeField]
    private UIEventListener m_BackButtonEventListener;
    [SerializeField]
    private Transform m_TopRight;
    [SerializeField]
    private Transform m_BottomLeft;
    [SerializeField]
    private AreaSiege m_AreaSiege;

    [Serializable]
    private class AreaSiege
    {
        [SerializeField]
        private Transform m_RootTransform;
        [SerializeField]
        private UISprite[] m_GaugeSpriteArray;
        [SerializeField]
        private UISprite m_LineSprite;

        public Transform rootTransform { get { return m_RootTransform; } }
        public UISprite[] gaugeSpriteArray { get { return m_GaugeSpriteArray; } }
        public UISprite lineSprite { get { return m_LineSprite; } }
    }
    #endregion

    public Vector2 screenSize
    {
        get
        {
            // Width and height between the corners. For example, top right (480, 320) and bottom
            // left (-480, -320) give (960, 640).
            return new Vector2(m_TopRight.localPosition.x - m_BottomLeft.localPosition.x, m_TopRight.localPosition.y - m_BottomLeft.localPosition.y);
        }
    }

    public void Initialize(UIEventListener.VoidDelegate toOtherFieldButtonAction, UIEventListener.VoidDelegate backButtonAction)
    {
        // Assignment replaces any earlier handler rather than adding one.
        m_ToOtherFieldButtonEventListener.onClick = toOtherFieldButtonAction;
        m_BackButtonEventListener.onClick = backButtonAction;
    }

    public void SetSeasonInfo(WarRecordsDataModel dataModel)
    {
        int[] num = new int[4];

        // Sums the area lists at index 0 and 1 from the data model. Entries with any other nation
        // id are not counted.
        for(int i=0;i<2;++i)
        {
            SSvWarSelectionAreaSiegeList[] areaSiegeArray = dataModel.GetAreaInfo(i);
            if(areaSiegeArray != null)
            {
                foreach(SSvWarSelectionAreaSiegeList info in areaSiegeArray)
                {
                    switch(info.nation_id)
                    {
                        case 1010:
                            num[0] ++;
                            break;
                        case 1020:
                            num[1] ++;
                            break;
                        case 1030:
                            num[2] ++;
                            break;
                        case 1040:
                            num[3] ++;
                            break;
                    }
                }
            }
        }


        // Sorting a copy moves each nation's sprite along with its count, while the serialized
        // array keeps its order for the next call. Indexes 0 to 3 are used, so at least four gauge
        // sprites are needed.
        UISprite[] gaugeList = new UISprite[m_AreaSiege.gaugeSpriteArray.Length];
        Array.Copy(m_AreaSiege.gaugeSpriteArray, gaugeList, m_AreaSiege.gaugeSpriteArray.Length);

        // Sorted largest first, so zero counts end up last and every active gauge follows another
        // active one.
        Array.Sort(num, gaugeList, new ReverseComparer());

        int totalAreaCount = 0;
        for(int i=0, j=num.Length;i<j;++i)
        {
            int areaCount = num[i];
            totalAreaCount += areaCount;

            if(areaCount > 0)
            {
                gaugeList[i].gameObject.SetActive(true);

                Vector3 localScale = m_AreaSiege.rootTransform.localScale;
                // Each gauge's width is the root's x scale times its count, and each gauge starts
                // where the previous one ends. For example, counts 3, 0, 5, 1 with root x scale 10
                // sort to 5, 3, 1, 0, giving widths 50, 30 and 10 at offsets 0, 50 and 80.
                localScale.x *= areaCount;

                gaugeList[i].transform.localScale = localScale;

                Vector3 localPosition = m_AreaSiege.rootTransform.localPosition;
                if(i > 0)
                {
                    Transform t = gaugeList[i-1].transform;
                    localPosition.x = t.localPosition.x + t.localScale.x;
                }

                gaugeList[i].transform.localPosition = localPosition;
            }
            else
            {
                gaugeList[i].gameObject.SetActive(false);
            }
        }
        
        if(totalAreaCount > 0)
        {
            m_AreaSiege.lineSprite.gameObject.SetActive(true);

            // The line spans the whole bar (90 in the example above), with its y scale fixed at 1.
            Vector3 localScale = m_AreaSiege.rootTransform.localScale;
            localScale.x *= totalAreaCount;
            localScale.y = 1;
            m_AreaSiege.lineSprite.transform.localScale = localScale;
        }
        else
        {
            m_AreaSiege.lineSprite.gameObject.SetActive(false);
        }
    }

    public void SetFieldInfo(string name)
    {
        m_ToOtherFieldLabel.text = name;
    }

    private class ReverseComparer : IComparer<int>
    {
        public int Compare(int x, int y)
        {
            // Returns a positive value when y is larger, which gives descending order.
            return y - x;
        }
    }
}
