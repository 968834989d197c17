/*
 * Popup listing all connected users, with sortable columns. Each user is a prefab row under a
 * grid. The sort handlers rename every row's GameObject with a key encoding the chosen column and
 * direction, then ask the grid to reposition. EnablePanel always clears the rows, so callers must
 * add rows again after opening.
 */
using UnityEngine;
using System.Collections.Generic;

public class cPanelAllUser : MonoBehaviour
{
    public static cPanelAllUser Instance = null;

    List<IvUserItem>	_listUsers = new List<IvUserItem>();
    public	GameObject	pfIvUser;
    public	GameObject	objGrid;
    public	UILabel		ulTitle;
    public	UILabel		ulID;
    public	UILabel		ulLevel;
    public	UILabel		ulWhere;
    public	UILabel		ulBtnCancel;
    public	UIPanel		mPanel;
    public	UIPanel		m_ListPanel;
    public	UIGrid		userGrid;
    public	UIScrollBar	m_scroll;
    /// <summary>
    /// Row objects in creation order. Row names are overwritten by the sort handlers.
    /// </summary>
    List<GameObject>	IvUsers;

    bool bUpLevel;
    bool bUpName;
    bool bUpNo;
    void Awake()
    {
        Instance = this;
        IvUsers = new List<GameObject>();
    }
    // Use this for initialization
    void Start()
    {
        SetUIText();
        mPanel.gameObject.SetActive(false);
        mPanel.depth = -100;
        m_ListPanel.depth = -100;
    }


    // Update is called once per frame
    void Update()
    {
        // Scrolling is enabled only with six or more rows.
        if (IvUsers.Count < 6)
        {
            m_ListPanel.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            m_ListPanel.GetComponent<UIScrollView>().enabled = true;
        }
    }

    void SetUIText()
    {
        ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.LOBBY_ALLUSER_TITLE);
        ulID.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_T_ID);
        ulLevel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_LEVEL);
        ulWhere.text	= LTEXTUI.get(LTEXTUIIDX.LOBBY_WHERE);
        ulBtnCancel.text= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
    }

    public void OnCancel()
    {
        EnablePanel(false);
    }
    public void CreateListUser(string id, int nLevel, string strWhere)
    {
        GameObject go	= NGUITools.AddChild(objGrid.gameObject, pfIvUser);
        go.name			= "User" + IvUsers.Count;
        IvUserItem item	= go.GetComponent<IvUserItem>();
        item.SetInfo(id, nLevel, strWhere);
        IvUsers.Add(go);
    }


    public void DeleteListUser(string id)
    {
    }

    public void ResetContents()
    {
        for(int i=0; i<IvUsers.Count; ++i)
        {
            var ivuser = IvUsers[i];
            // Destroys immediately so the grid's next Reposition does not see the removed rows.
            DestroyImmediate(ivuser.gameObject);
        }
        IvUsers.Clear();
        IvUsers = new List<GameObject>();
    }
    public void EnablePanel(bool onOff)
    {
        // Resets the scroll and removes all rows on both open and close.
        m_scroll.value = 0;
        ResetContents();
        mPanel.gameObject.SetActive(onOff);
        if (onOff)
        {
            mPanel.depth = 100;
            m_ListPanel.depth = 101;
        }
        else
        {
            mPanel.depth = -100;
            m_ListPanel.depth = -100;
        }
        userGrid.Reposition();

    }

    public void OnName()
    {
        // Each call flips the direction. The ascending pass uses the raw id, and the descending
        // pass uses ConvertASCII.
        bUpName = !bUpName;
        for (int i = 0; i < IvUsers.Count; i++)
        {
            if(bUpName)
            {
            IvUsers[i].name = IvUsers[i].GetComponent<IvUserItem>().ulID.text;
            }
            else
            {
            IvUsers[i].name = ConvertASCII(IvUsers[i].GetComponent<IvUserItem>().ulID.text);
            }
        }
        userGrid.Reposition();
    }

    private string ConvertASCII(string strValue)
    {
        string strText = string.Empty;

        for (int i = 0; i < strValue.Length; i++)
        {
            // Each upper-cased character becomes 10000 minus its code as four digits, reversing
            // alphabetical order. For example, 'A' (65) gives 9935 and 'B' (66) gives 9934.
            strText += (10000 - char.ToUpper(strValue[i])).ToString("0000");
        }
        return strText;
    } 


    public void OnLevel()
    {
        bUpLevel = !bUpLevel;
        for (int i = 0; i < IvUsers.Count; i++)
        {
            if(bUpLevel)
            {
            // The level label must parse as an integer. Level 5 becomes "user005" ascending and
            // "user995" descending (1000 minus 5).
            IvUsers[i].name = "user" + System.Convert.ToInt64(IvUsers[i].GetComponent<IvUserItem>().ulLevel.text).ToString("000");
            }
            else
            {
                IvUsers[i].name = "user" + (1000 - System.Convert.ToInt64(IvUsers[i].GetComponent<IvUserItem>().ulLevel.text)).ToString("000");
            }
        }
        userGrid.Reposition();
    }

    public void OnNo()
    {
        bUpNo = !bUpNo;
        for (int i = 0; i < IvUsers.Count; i++)
        {
            if(bUpNo)
            {
                // Lobby users get "user0000", so an alphabetical sort puts them before any room.
                // In the descending pass, "userA999" puts them after all digit names. Room numbers
                // descend as 10000 minus the number, e.g. room 12 gives "user9988".
                if (IvUsers[i].GetComponent<IvUserItem>().ulWhere.text.Equals(LTEXTUI.get(LTEXTUIIDX.LOBBY_ALLUSERITEMLOBBY)))
                {
                    IvUsers[i].name = "user0000";
                }
                else
                {
                    IvUsers[i].name = "user" + System.Convert.ToInt64(IvUsers[i].GetComponent<IvUserItem>().ulWhere.text).ToString("0000");
                }
            }
            else
            {
                if (IvUsers[i].GetComponent<IvUserItem>().ulWhere.text.Equals(LTEXTUI.get(LTEXTUIIDX.LOBBY_ALLUSERITEMLOBBY)))
                {
                    IvUsers[i].name = "userA999";
                }
                else
                {
                    IvUsers[i].name = "user" + (10000 - System.Convert.ToInt64(IvUsers[i].GetComponent<IvUserItem>().ulWhere.text)).ToString("0000");
                }
            }
        }
        userGrid.Reposition();
    }
}
