/*
 * Shows the players in one game room as a padded list. SetGameUser(true, room) sizes the pad,
 * hides every row, then fills and centres one row per user. SetGameUser(false) hides everything.
 */
using UnityEngine;

public class cPanelGameUser : MonoBehaviour
{
    public static cPanelGameUser Instance;

    public lvGameUserItem[] lvGameItem;
    public UISprite		sprPad;

    public int nRoomNo;
    public GameObject objUser;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// When enabling, roomDetail must be non-null and its user count must not exceed
    /// lvGameItem.Length.
    /// </summary>
    public void SetGameUser(bool bEnable, stROOM_DETAIL roomDetail = null)
    {
        if (bEnable)
        {
            objUser.SetActive(true);
            // The pad is 80 high for one user plus 65 for each extra user. For example, three
            // users give 210.
            sprPad.height = 80 + 65 * (roomDetail.lUSERS.Count -1);
            nRoomNo = roomDetail.nROOMNO;
            for (int i = 0; i < lvGameItem.Length; i++)
            {
                lvGameItem[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < roomDetail.lUSERS.Count; i++)
            {
                lvGameItem[i].gameObject.SetActive(true);
                // Centres the rows 60 apart. With three users, the y positions are 60, 0 and -60.
                lvGameItem[i].gameObject.transform.localPosition = new Vector3(0, (roomDetail.lUSERS.Count -1)*30f + i * -60f);
                // Money arrives split into high and low parts, which are combined into one 64-bit
                // value.
                lvGameItem[i].SetInfo(roomDetail.lUSERS[i].szID, gPTBuffer.__INT64(roomDetail.lUSERS[i].nMONEY_H, roomDetail.lUSERS[i].nMONEY_L));
            }
        }
        else
        {
            for (int i = 0; i < lvGameItem.Length; i++)
            {
                lvGameItem[i].gameObject.SetActive(false);
            }
            objUser.SetActive(false);
        }
    }
}
